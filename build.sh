#!/usr/bin/env bash
# Builds, tests and starts the suite.
#   ./build.sh test                build the whole solution and run the tests under Mono and Xvfb
#   ./build.sh build               build only
#   ./build.sh run NAME [ARGS...]  start a program: designer | console | emulator | cmdline | server
set -e
cd "$(dirname "$0")"
export MONO_IOMAP=all
RUNNER="$HOME/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"

build() {
	# Native stand-ins for the Windows calls that stop a job under Mono.
	mkdir -p out
	gcc -shared -fPIC -O2 -o out/libstgkernel32.so stubs/native/kernel32.c
	gcc -shared -fPIC -O2 -o out/libstguser32.so stubs/native/user32.c
	dotnet build SurveyToGo.sln -nologo -v q -clp:ErrorsOnly
}

case "$1" in
	build)
		build
		;;
	test)
		build
		# Each run gets its own registry, so tests share no state with the user's settings
		# (Mono keeps HKCU under $HOME/.mono/registry; MONO_REGISTRY_PATH moves only HKLM).
		export MONO_REGISTRY_PATH="$(mktemp -d)"
		export HOME="$(mktemp -d)"
		export TMPDIR="${TMPDIR:-/tmp}"
		# -noappdomain: the tests run in the runner's own domain; Mono 6.8 now and then aborted (free(): invalid
		# next size, in mono_domain_free) as it unloaded the tests' domain after every test had passed.
		xvfb-run -a mono "$RUNNER" out/SurveyToGo.Tests.dll -noshadow -noappdomain -parallel none
		;;
	run)
		name="$2"; shift 2 || true
		case "$name" in
			server)
				# The stand-in for the remote server, on 127.0.0.1 only (stubs/Server).
				mkdir -p out/server/tmp out/server/data
				TMPDIR="$PWD/out/server/tmp" exec mono out/server/STGServerHost.exe --port "${STG_SERVER_PORT:-8090}" --site out/server/site --data out/server/data "$@"
				;;
			cmdline)
				# e.g. ./build.sh run cmdline Export User=admin Pass=admin Org=STG Url=http://127.0.0.1:8090/ SurveyID=<guid> Provider=Excel OutputPath=/tmp/results.xls
				exec mono out/STGCmdLine.exe "$@"
				;;
			designer)
				# The survey designer; it starts with the registration check (no key: it refuses).
				cd out
				if [ -z "$DISPLAY" ]; then exec xvfb-run -a mono SurveyToGo.Builder.exe "$@"; fi
				exec mono SurveyToGo.Builder.exe "$@"
				;;
			emulator)
				# The field client's PC emulator. Arguments: ORGANIZATION USER PASSWORD [SURVEY_FILE [INSTANCE_ID]].
				# Its data folder (the client's fixed c:\Lorbenix\SurveyToGo\Data) lives under out/emulator.
				[ $# -ge 4 ] && set -- "$1" "$2" "$3" "$(realpath "$4")" "${@:5}"
				mkdir -p "out/emulator/c:/Lorbenix/SurveyToGo/Data/DataBase"
				cd out/emulator
				if [ -z "$DISPLAY" ]; then exec xvfb-run -a mono ../EmulatorShell.exe "$@"; fi
				exec mono ../EmulatorShell.exe "$@"
				;;
			console)
				# The management console. Arguments: --url URL --org ORGANIZATION --user NAME --password PASSWORD.
				cd out
				if [ -z "$DISPLAY" ]; then exec xvfb-run -a mono EVVAVEL.OperatorConsole.exe "$@"; fi
				exec mono EVVAVEL.OperatorConsole.exe "$@"
				;;
			*)
				echo "usage: ./build.sh run designer|console|emulator|cmdline|server [ARGS...]" >&2
				exit 2
				;;
		esac
		;;
	*)
		echo "usage: ./build.sh test | build | run NAME [ARGS...]" >&2
		exit 2
		;;
esac

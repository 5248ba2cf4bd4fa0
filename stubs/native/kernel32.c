/*
 * Stand-in for the Windows kernel32 calls that the suite makes, for running under Mono on Linux.
 * Mono's <dllmap> in an assembly's .dll.config points "kernel32.dll" here.
 * Only the calls that stop a job are here, each doing the plain thing.
 */
#include <string.h>

/* Linux paths have no 8.3 short form: the short path is the path itself. Returns the length
   copied, or the size needed when the buffer is too small, as the Windows call does. */
int GetShortPathName(const char *path, char *shortPath, int shortPathLength)
{
	int len;
	if (path == NULL)
		return 0;
	len = (int)strlen(path);
	if (shortPath == NULL || len + 1 > shortPathLength)
		return len + 1;
	memcpy(shortPath, path, len + 1);
	return len;
}

/* No speaker to sound: the beep is silent and reports success, as the Windows call does. */
int Beep(unsigned int freq, unsigned int duration)
{
	return 1;
}

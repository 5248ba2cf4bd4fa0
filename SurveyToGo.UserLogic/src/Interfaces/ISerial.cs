/*
 * Serial port access. Open takes an init string, with an optional file name and start flags. The
 * port and the file can be paused and resumed separately. Writes take text, hex text, bytes, a
 * byte range or a file. Reads are limited by a byte count and a time in milliseconds and can take
 * a sync byte.
 */
namespace SurveyToGo.UserLogic.Interfaces
{
	public interface ISerial
	{
		bool IsOpen { get;}
		bool IsPaused { get;}
		bool IsFilePaused { get;}
		string Port { get;}

		bool Open(string inInitString, string inFileName, eSerialStartFlags inFlags);
		bool Open(string inInitString, string inFileName);
		bool Open(string inInitString, eSerialStartFlags inFlags);
		bool Open(string inInitString);

		int FilePosition { get;}
		bool PauseFile();
		bool ResumeFile();
		bool Resume();
		bool Pause();
		bool ClearFile();
		bool Close();

		bool WriteString(string inString);
		bool WriteHexString(string inHexString);
		bool WriteBytes(byte[] inData);
		bool WriteBytes(byte[] inData, int inStart, int inLenght);
		bool WriteFile(string inFileName);

		byte[] ReadBytes(int inMaxBytes, int inMaxTimeMS);
		byte[] ReadBytes(byte inSyncBye, int inMaxBytes, int inMaxTimeMS);
		string ReadHexString(int inMaxBytes, int inMaxTimeMS);
		string ReadHexString(byte inSyncBye, int inMaxBytes, int inMaxTimeMS);
	}
}

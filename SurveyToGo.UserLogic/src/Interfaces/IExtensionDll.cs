/*
 * Contract for an extension module: a load mode, Init and Shutdown, and functions chosen by an int
 * code that return one DVar or an array.
 */
namespace SurveyToGo.UserLogic.Interfaces
{
	public interface IExtensionDll
	{
		eLoadMode LoadMode { get;}
		bool Init();
		bool Shutdown();
		DVar DoFunction(IUserAccessiable inUL,int inFunctionCode,DVar[] inParams);
		DVar[] DoFunctionArray(IUserAccessiable inUL, int inFunctionCode, DVar[] inParams);
	}
}

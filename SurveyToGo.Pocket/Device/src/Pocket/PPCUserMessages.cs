/*
 * Declares enum keys for results-upload error messages, and a device-setting enum whose only
 * member is SID.
 */
using System.Data.SqlServerCe;
using System.Resources;

using SurveyToGo.Logic;

using SurveyToGo.Pocket.ClientCommon;

namespace SurveyToGo.Pocket
{
    public enum eResStringsResultsDal
    {
        err_ResultsDal_UploadResults_ServerVersion,
        err_ResultsDal_UploadResults
    }
    public enum eDeviceSetting
    {
        SID
    }
}

using SurveyToGo.Pocket.ClientCommon;
using SurveyToGo.Pocket.ExtraTools.General.Serialization;

namespace SurveyToGo.Pocket.ExtraTools.ResultsPackager
{
}

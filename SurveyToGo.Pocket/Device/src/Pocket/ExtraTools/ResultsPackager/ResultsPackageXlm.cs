using SurveyToGo.Pocket.ClientCommon;

namespace SurveyToGo.Pocket.ExtraTools.ResultsPackager
{
}

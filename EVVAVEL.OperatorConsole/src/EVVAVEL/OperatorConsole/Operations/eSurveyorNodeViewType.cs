/*
 * Two ways to show surveyor nodes: TestProd (value 0) and All (value 1).
 */
namespace EVVAVEL.OperatorConsole.Operations
{
    public enum eSurveyorNodeViewType { TestProd, All }
}

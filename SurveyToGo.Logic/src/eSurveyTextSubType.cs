/*
 * Text variant codes: 0 to 8, then a second range 21 to 25, with 9 to 20 unused.
 */
namespace SurveyToGo.Logic
{
    public enum eSurveyTextSubType : int
    {
        Unknown=0,
        HTML= 1,
        Rtf= 2,
        PlainText =3,
        Perf=4,
        Report=5,
        Review=6,
        Name =7,
        Description=8,
       
        LowerText=21,
        UpperText=22,
        IrrelevantColumn=23,
        TotalText=24,
        RemainText=25,
    }
}

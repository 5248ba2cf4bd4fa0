/*
 * Declares eWebInstancePropFlags: single bits 1 to 64 written in decimal, combined by OR, with no
 * zero member.
 */
using System;

namespace SurveyToGo.Logic
{
    [Flags]
    public enum eWebInstancePropFlags : int
    {
        UseDefaultPages=1,
        UseMyFinishHtml=2,
        UseMyCancelHtml=4,
        UseMyFilterHtml=8,
        UseMyNonActiveHtml=16,
        UseMyErrorHtml=32,
        UseMyAlreadyConductedHtml=64,
    }
}

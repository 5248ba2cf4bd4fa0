/*
 * The banner's colours (as ARGB ints or System.Drawing.Color), text, font and visibility, plus
 * formatted text built from DVar arguments.
 */
namespace SurveyToGo.UserLogic.Interfaces
{
	public interface ITopBanner
	{
		int ARGBColor { get;set;}
		int ARGBBackColor { get;set;}
		System.Drawing.Color Color { get;set;}
		System.Drawing.Color BackColor { get;set;}
		string Text { get; set;}
		void SetTextFormat(string inFormat, params DVar[] inParams);
		string FontName { get; set;}
		int FontSize { get; set;}
		System.Drawing.FontStyle FontStyle { get; set;}
		bool Visible { get; set;}
	}
}

// Stand-in for Crownwood DotNetMagic's VisualStyle, written from its caller (009 ChapterEditControl).
namespace Crownwood.DotNetMagic.Common
{
	/// <summary>
	/// The look a control draws itself in; the stand-in's controls draw as WinForms does.
	/// </summary>
	public enum VisualStyle
	{
		Office2003
	}
}

using System;
using System.IO;

namespace CommonControls
{
	/// <summary>
	/// Finds the help page of a help topic among the pages shipped with the console: the "Help" folder beside the
	/// program, one page a topic, named after the topic (eHelpCommands' member name, or the help item), .htm or .html.
	/// A topic whose page is not there is not anchored, and its url is empty.
	/// </summary>
	public static class HelpHelper
	{
		private const string kHelpFolder = "Help";
		private static readonly string[] kPageExtensions = new string[] { ".htm", ".html" };

		public static string GetHelp(eHelpCommands inHelpCmd, out bool outAnchored)
		{
			outAnchored = false;
			if (inHelpCmd == eHelpCommands.None)
			{
				return string.Empty;
			}
			return GetHelp(inHelpCmd.ToString(), out outAnchored);
		}

		public static string GetHelp(string inHelpItem, out bool outAnchored)
		{
			outAnchored = false;
			if (string.IsNullOrEmpty(inHelpItem) || inHelpItem.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
			{
				return string.Empty;
			}
			string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, kHelpFolder);
			string[] names = Path.HasExtension(inHelpItem) ? new string[] { inHelpItem } : new string[] { inHelpItem + kPageExtensions[0], inHelpItem + kPageExtensions[1] };
			foreach (string name in names)
			{
				string page = Path.Combine(folder, name);
				if (File.Exists(page))
				{
					outAnchored = true;
					return new Uri(page).AbsoluteUri;
				}
			}
			return string.Empty;
		}
	}
}

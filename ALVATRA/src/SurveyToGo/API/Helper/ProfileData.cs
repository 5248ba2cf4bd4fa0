/*
 * Holds an array of profile item definitions and converts it to and from XML. The array can come
 * from an embedded resource of this assembly, from a UTF-16 file or from a string, and every
 * loader ends in LoadFromString. SaveToFile and SaveToString write it back the same way. SColor
 * stores a Color as its name and its ARGB integer joined by a semicolon, so colors with no known
 * name can be rebuilt.
 */
using System;
using System.Xml.Serialization;
using System.IO;
using System.Text;

using System.Drawing;
using System.Reflection;

using Lorbenix.GenericLib;
using SurveyToGo.ClientAPI.Helper;

namespace SurveyToGo.API.Helper
{
	public class ProfileData
	{

		private ProfileItemData[] mProfileItemData;

		#region Initialization

		/// <summary>
		/// Create an empty instance
		/// </summary>
		/// <returns></returns>
		public static ProfileData CreateEmpty()
		{
			ProfileData _ret = new ProfileData();
			// A zero-length array rather than null, so callers that loop over ProfileItems see no
			// items instead of a null reference.
			_ret.mProfileItemData = new ProfileItemData[0];
			return _ret;
		}

		/// <summary>
		/// Instantiate from Profile structure
		/// </summary>
		/// <param name="inResource"></param>
		/// <returns></returns>
		public static ProfileData LoadFromProfile(string inResource)
		{
			// The name is looked up among the manifest resources of the assembly that contains
			// this class. An unknown name gives a null stream, and the StreamReader constructor
			// then throws ArgumentNullException.
			StreamReader sr = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream(inResource));
			return LoadFromString(sr.ReadToEnd());
		}
		#endregion

		#region Properties

		public ProfileItemData[] ProfileItems
		{
			get
			{
				return mProfileItemData;
			}
			set
			{
				mProfileItemData = value;
			}
		}

		#endregion

		#region Serialization

		/// <summary>
		/// Instantiate from an xml file
		/// </summary>
		/// <param name="inFileName"></param>
		/// <returns></returns>
		public static ProfileData LoadFromFile(string inFileName)
		{
			// Read as UTF-16 (Encoding.Unicode), the same encoding SaveToFile writes.
			string _xml = ReadAllText(inFileName, Encoding.Unicode);
			return LoadFromString(_xml);
		}

		/// <summary>
		/// Load from XML
		/// </summary>
		/// <param name="inXML"></param>
		/// <returns></returns>
		public static ProfileData LoadFromString(string inXML)
		{
			ProfileItemData[] _data;
			ProfileData _ret = null;

			// When GenSerializer reports failure, _ret stays null, so callers of every loader must
			// check the result for null.
			if (GenSerializer.DeSerializeObjectFromString<ProfileItemData[]>(inXML, out _data))
			{
				_ret = new ProfileData();
				_ret.mProfileItemData = _data;
			}
			return _ret;
		}

		/// <summary>
		/// Save the current profile to an xml file
		/// </summary>
		/// <param name="inFileName"></param>
		public void SaveToFile(string inFileName)
		{
			// Replaces any existing file, since WriteAllText opens it with append set to false.
			WriteAllText(inFileName, SaveToString(), Encoding.Unicode);
		}

		static private string ReadAllText(string path, Encoding encoding)
		{
			using (StreamReader _stream = new StreamReader(path, encoding))
				return _stream.ReadToEnd();
		}

		static private void WriteAllText(string path, string contents, Encoding encoding)
		{
			using (StreamWriter _stream = new StreamWriter(path, false, encoding))
				_stream.Write(contents);
		}

		/// <summary>
		/// Save to xml string
		/// </summary>
		/// <returns></returns>
		public string SaveToString()
		{
			string _xml;
			GenSerializer.SerializeObjectToString<ProfileItemData[]>(mProfileItemData, out _xml);

			return _xml;
		}

		#endregion
	}

    public struct SColor
    {
        string mColorString;
		public string ColorString
		{
			get { return mColorString; }
			set
			{
				mColorString = value;
			}
		}

		public SColor(Color color)
		{
			mColorString = GetColorString(color);
		}

        public static SColor FromColor(Color color)
        {
            return new SColor(color);
        }


    	#region Helpers
		public static string GetColorString(Color inColor)
		{
			// Example: Color.Red gives "Red;-65536". A color built from ARGB values has its hex
			// digits as its name, so Color.FromArgb(255, 0, 0) gives "ffff0000;-65536".
			return inColor.Name + ";" + inColor.ToArgb().ToString();
		}

		public Color ToColor()
		{
			return ToColor(mColorString);
		}
		public static Color ToColor(string inColorString)
		{
			Color _ret;
			if (!string.IsNullOrEmpty(inColorString))
			{
				string[] _colorString = inColorString.Split(';');
				_ret = Color.FromName(_colorString[0]);
                // An unknown color name gives a named but unknown color;
                // such a color is restored from the stored ARGB value:
                if (!_ret.IsEmpty && _ret.IsNamedColor && !_ret.IsKnownColor)
                {
                    try
                    {
                        // A string with no semicolon, or a second part that is not an integer,
                        // throws here and ends as Color.Empty. A known name such as "Red" never
                        // reaches this code, so its ARGB part is ignored.
                        int _argb = int.Parse(_colorString[1]);
                        _ret = Color.FromArgb(_argb);
                    }
                    catch
                    {
                        _ret = Color.Empty;
                    }
                }
			}
			else
			{
				_ret =	Color.Empty;;
			}


			return _ret;
		}

		#endregion
    }
}

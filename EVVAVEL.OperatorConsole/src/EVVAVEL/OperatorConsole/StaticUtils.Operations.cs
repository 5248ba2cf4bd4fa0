using System;
using System.Collections.Generic;
using SurveyToGo.ClientAPI.Helper;
using SurveyToGo.ClientInterface;
using SurveyToGo.ServerClientEnums;

namespace EVVAVEL.OperatorConsole
{
	/// <summary>
	/// The console's own settings profile (eTALTALORGeneralSettings: the grid columns of the operations and
	/// task views), kept per project in the signed-in user's profile on the server.
	/// </summary>
	public static partial class StaticUtils
	{
		private static ProfileItemData[] sConsoleProfileItems;

		/// <summary>The console profile's items: each setting holds an array of the grid's columns.</summary>
		private static ProfileItemData[] ConsoleProfileItems
		{
			get
			{
				if (sConsoleProfileItems == null)
				{
					List<ProfileItemData> items = new List<ProfileItemData>();
					foreach (eTALTALORGeneralSettings setting in Enum.GetValues(typeof(eTALTALORGeneralSettings)))
					{
						Type columnType = setting == eTALTALORGeneralSettings.TaskBatchGridColumns ? typeof(TaskBatchGridColumn)
							: setting == eTALTALORGeneralSettings.TaskProjectGridColumns ? null : typeof(OpGridColumn);
						if (columnType == null)
						{
							continue;
						}
						ProfileItemData item = new ProfileItemData();
						item.ID = (int)setting;
						item.Name = setting.ToString();
						item.ItemType = eProfileItemType.Class;
						item.IsArray = true;
						item.ClassName = columnType.AssemblyQualifiedName;
						items.Add(item);
					}
					sConsoleProfileItems = items.ToArray();
				}
				return sConsoleProfileItems;
			}
		}

		/// <summary>The signed-in user's console profile for the project (Guid.Empty: the organization).</summary>
		private static IProfile LoadConsoleProfile(Guid inProjectID)
		{
			return STGAPI.ProfileManager.LoadUserProfile(STGAPI.LocalUser,
				(eSTGProfileType)(int)eProfileType.TALTALORGeneralSettings, inProjectID.ToString());
		}

		/// <summary>The console settings saved for the project, to read.</summary>
		public static Profile<eTALTALORGeneralSettings> GetProfile(Guid inProjectID)
		{
			IProfile profile = LoadConsoleProfile(inProjectID);
			Dictionary<int, string> values = new Dictionary<int, string>();
			foreach (ProfileItemData item in ConsoleProfileItems)
			{
				bool inScope;
				string value = profile.GetProp(item.ID, out inScope);
				if (value != null)
				{
					values.Add(item.ID, value);
				}
			}
			return new Profile<eTALTALORGeneralSettings>(ConsoleProfileItems, values);
		}

		/// <summary>The console settings of the project, to change and save (Profile.Save).</summary>
		public static ProfileEditBase GetProfileForEdit(Guid inProjectID)
		{
			return new ProfileEditBase(false, ConsoleProfileItems, LoadConsoleProfile(inProjectID));
		}
	}
}

/*
 * Holds all texts of one survey and finds them by language, item, parent, type and subtype.
 * GetText scans the list directly while UseCache is false. Otherwise it builds a per-language hash
 * table on first use and reads from it with a composite string key. Add stamps each text with the
 * survey's ID, and the Remove helpers collect matches before removing them. GetAllTexts returns
 * matches across every language.
 */
namespace SurveyToGo.Logic
{
	using System;
	using System.Collections;
	using System.Resources;

	public class SurveyTexts : SurveyObjectCollection
	{
		public static string sTableName = "SurveyTexts";
		private Survey mSurvey;

		/// <summary>
		/// Maps LangID to a Hashtable of key to SurveyText, built on first lookup for that language
		/// and not refreshed when items are removed; Add drops the built tables and AddNew turns the
		/// cache off.
		/// </summary>
		Hashtable mTextsCache = new Hashtable ();

		bool mUseCache = true;

		public static bool IsTextStored (int inCurrLangID, eSurveyTextItemType inType)
		{
			// True when a language is set (not -1), or for Survey and BucketMessage texts in any
			// language.
			return inCurrLangID != -1 || inType == eSurveyTextItemType.Survey || inType == eSurveyTextItemType.BucketMessage;
		}

		public SurveyTexts (Survey inSurvey)
		{
			mSurvey = inSurvey;
		}

		/// <summary>
		/// Overwrites the text's SurveyID with this survey's, so a text moved from another survey
		/// is claimed here.
		/// </summary>
		public void Add (SurveyText inText)
		{
			List.Add (inText);
			inText.SurveyID = mSurvey.ID;
			mTextsCache.Clear ();
		}

		public SurveyText AddNew ()
		{
			UseCache = false;
			SurveyText text = new SurveyText (mSurvey);
			List.Add (text);
			return text;
		}

		/// <summary>
		/// Setting this back to true reuses any language tables already in mTextsCache without
		/// rebuilding them.
		/// </summary>
		public bool UseCache {
			get {
				return mUseCache;
			}

			set {
				mUseCache = value;
			}
		}

		public void Remove (SurveyText inText)
		{
			List.Remove (inText);
		}

		/// <summary>
		/// Gathers matches into a separate list first, since removing from List inside its own
		/// foreach would break the enumeration.
		/// </summary>
		public void RemoveByLangID (int inLangID)
		{
			ArrayList list = new ArrayList ();
			foreach (SurveyText lText in List) {
				if (lText.LangID == inLangID) {
					list.Add (lText);
				}
			}
			foreach (SurveyText text in list) {
				Remove (text);
			}
		}

		/// <summary>
		/// Matches on type, parent and item only, so the text is removed in every language.
		/// </summary>
		public void RemoveByLangByTypeParentID (eSurveyTextItemType inType, int inParentID, int inItemID)
		{
			ArrayList list = new ArrayList ();
			foreach (SurveyText lText in List) {
				if (lText.ItemType == inType && lText.ParentItemID == inParentID && lText.ItemID == inItemID) {
					list.Add (lText);
				}
			}
			foreach (SurveyText text in list) {
				Remove (text);
			}

		}

		protected override string GetTableName ()
		{
			return sTableName;
		}

		protected override SurveyObject CreateNewObject ()
		{
			return new SurveyText (mSurvey);
		}

		protected override string GetSelectStatment ()
		{
			return String.Format ("SurveyID = '{0}'", mSurvey.ID);
		}

		public SurveyText this [int index] {
			get {
				return (SurveyText)List[index];
			}
		}

		/// <summary>
		/// Returns null when nothing matches. With the cache off it scans and takes the first
		/// match; with the cache on, a language's first lookup builds its table and later lookups
		/// read that table.
		/// </summary>
		internal SurveyText GetText (int inLangID, int inItemID, int inItemParentID, eSurveyTextItemType inItemType, int inItemSubType)
		{
			SurveyText localText = null;
			Hashtable langHash;
			String key;

			if (!mUseCache) {
				foreach (SurveyText text in List) {
					if (text.LangID == inLangID && text.ItemID == inItemID && text.ParentItemID == inItemParentID
					&& text.ItemType == inItemType && text.SubType == inItemSubType) {
						localText = text;
						break;
					}
				}
			} else {
				if (!mTextsCache.ContainsKey (inLangID)) {
					GenerateLangCache (inLangID);
				}
				langHash = mTextsCache[inLangID] as Hashtable;
				key = GetItemKey (inLangID, inItemID, inItemParentID, inItemType, inItemSubType);
				if (langHash.Contains (key)) {
					localText = langHash[key] as SurveyText;
				}
			}
			return localText;
		}

		string GetItemKey (int inLangID, int inItemID, int inItemParentID, eSurveyTextItemType inItemType, int inItemSubType)
		{
			// Joins the five parts with underscores; language 1, item 5, parent -1, a type whose
			// value is 3 and subtype 0 give "1_5_-1_3_0".
			return inLangID.ToString () + "_" + inItemID.ToString () + "_" + inItemParentID + "_" + ((int)inItemType) + "_" + inItemSubType;
		}

		/// <summary>
		/// Replaces any existing table for the language. Hashtable.Add throws ArgumentException if
		/// two texts of that language share all five key parts.
		/// </summary>
		void GenerateLangCache (int inLangID)
		{
			if (mTextsCache.ContainsKey (inLangID)) {
				mTextsCache.Remove (inLangID);
			}

			Hashtable langHash = new Hashtable ();
			mTextsCache.Add (inLangID, langHash);
			foreach (SurveyText text in List) {
				if (text.LangID == inLangID) {
					langHash.Add (GetItemKey (text.LangID, text.ItemID, text.ParentItemID, text.ItemType, text.SubType), text);
				}
			}
		}

		internal SurveyText[] GetAllTexts (int inItemID, int inItemParentID, eSurveyTextItemType inItemType)
		{
			ArrayList list = new ArrayList ();
			foreach (SurveyText text in List) {
				if (text.ItemID == inItemID
				&& text.ParentItemID == inItemParentID
				&& text.ItemType == inItemType) {
					list.Add (text);
				}
			}

			return (SurveyText[])list.ToArray (typeof (SurveyText));
		}

		/// <summary>
		/// Ignores ItemID, so it returns every text of that type under the parent, in all
		/// languages.
		/// </summary>
		internal SurveyText[] GetAllTexts (int inItemParentID, eSurveyTextItemType inItemType)
		{
			ArrayList list = new ArrayList ();
			foreach (SurveyText text in List) {
				if (text.ParentItemID == inItemParentID
				&& text.ItemType == inItemType) {
					list.Add (text);
				}
			}

			return (SurveyText[])list.ToArray (typeof (SurveyText));
		}



	};
}

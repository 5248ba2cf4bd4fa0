/*
 * Holds the persisted generated-code state of a survey's user logic. It keeps tables of handlers
 * for each question handler type, chapter handler type and snippet type, plus survey constants,
 * init and block code, a flavor, and counters that hand out bucket, list source and custom action
 * IDs. InitNew builds an empty instance, and Serialize and Deserialize round-trip it through
 * BinaryFormatter, which calls GetObjectData and the protected constructor. After either creation
 * path the three arrays are padded so that every enum slot holds a Hashtable.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using SurveyToGo.UserLogic.Impl;

namespace SurveyToGo.UserLogic.Creator
{
	[Serializable]
    internal class AssemblyData : ISerializable
	{
		#region Members
		private Hashtable[] mTable;  // Hashtables with the QuestionHandlerType enumeration as the index into the array
        private Hashtable mSurveyConsts;
		/// <summary>
		/// Indexed by eSnippetType; the bucket, text replacement, custom action and list source
		/// properties read fixed slots of it.
		/// </summary>
		private Hashtable[] mSurveySnippets;
		private Hashtable[] mChapterTable; // Hashtables with the ChapterHandlerType enumeration as the index into the array

		private string mSurveyInitCode;
		private string mSurveyBlockCode;

        private eFlavor mFlavor;

        public eFlavor Flavor
        {
            get { return mFlavor; }
            set { mFlavor = value; }
        }

		/// <summary>
		/// Next ID to hand out for each kind; these start at 1 and are persisted, so IDs keep
		/// rising across save and load.
		/// </summary>
		private int mLastBucketID = 1;
		private int mLastListSourceID = 1;
		private int mLastCustomActionID = 1;
		#endregion Members

		
		#region Constructors

		public AssemblyData() {}

		/// <summary>
		/// Each field is read in its own try, so data missing an entry still loads with that field
		/// set to a default. The fallback arrays hold only nulls, and Deserialize fills them
		/// afterwards.
		/// </summary>
		protected AssemblyData(SerializationInfo inInfo, StreamingContext inContext)
        {
			try		{	mTable = (Hashtable[])inInfo.GetValue("mTable", typeof(Hashtable[])); }
			catch	{ mTable = new Hashtable[6]; }
		
            try		{ mSurveyConsts = (Hashtable)inInfo.GetValue("mSurveyConsts",typeof(Hashtable)); }
            catch	{ mSurveyConsts = new Hashtable(); }

			try		{	mSurveySnippets = (Hashtable[])inInfo.GetValue("mSurveySnippets", typeof(Hashtable[])); }
			catch	{ mSurveySnippets = new Hashtable[4]; }

			try		{	mChapterTable = (Hashtable[])inInfo.GetValue("mChapterTable", typeof(Hashtable[])); }
			catch	{ mChapterTable = new Hashtable[8]; }

			#region handle_new_version_change
			try		{ mLastBucketID = inInfo.GetInt32("mLastBucketID"); }	
			catch	{ mLastBucketID = 1; }
			try		{ mLastListSourceID = inInfo.GetInt32("mLastListSourceID"); }	 
			catch   { mLastListSourceID = 1; }
			try		{ mLastCustomActionID = inInfo.GetInt32("mLastCustomActionID"); }	 
			catch	{ mLastCustomActionID = 1; }
			#endregion

			try		{ mSurveyInitCode = inInfo.GetString("mSurveyInitCode"); }	 
			catch	{ mSurveyInitCode = string.Empty; }
			try		{ mSurveyBlockCode = inInfo.GetString("mSurveyBlockCode"); }	 
			catch	{ mSurveyBlockCode = string.Empty; }

            try 
            {
                #region handle_new_version_change
                eFlavor flavor = (eFlavor)inInfo.GetValue("mFlavor", typeof(eFlavor));
                // eFlavor is a flags enum, but a combined value such as 3 is not a named member,
                // so IsDefined rejects it and CSharp is used, as it is for any unknown number.
                mFlavor = (System.Enum.IsDefined(typeof(eFlavor), flavor) ? flavor : eFlavor.CSharp);
                #endregion
	        }
	        catch	{ mFlavor = eFlavor.CSharp; }
		}
		#endregion Constructors

		
		#region ISerializable Members
        /// <summary>
        /// The names written here must match the names the protected constructor reads; an entry
        /// under any other name is not found and loads as that field's default.
        /// </summary>
        public void GetObjectData(SerializationInfo inInfo, StreamingContext inContext)
		{
			inInfo.AddValue("mTable", mTable);
			inInfo.AddValue("mSurveyConsts", mSurveyConsts);
			inInfo.AddValue("mSurveySnippets", mSurveySnippets);
			inInfo.AddValue("mChapterTable", mChapterTable);
			inInfo.AddValue("mLastBucketID", mLastBucketID);

			inInfo.AddValue("mSurveyInitCode", mSurveyInitCode);
			inInfo.AddValue("mSurveyBlockCode", mSurveyBlockCode);
			inInfo.AddValue("mLastListSourceID", mLastListSourceID);
			inInfo.AddValue("mLastCustomActionID", mLastCustomActionID);
            inInfo.AddValue("mFlavor", mFlavor);
		}
		#endregion ISerializable Members
		

		#region Serialize/Deserialize

		/// <summary>
		/// BinaryFormatter calls GetObjectData to write the fields, and ToArray returns the
		/// stream's contents as a new array.
		/// </summary>
		public byte[] Serialize()
		{
			BinaryFormatter formatter = new BinaryFormatter();
			MemoryStream ms = new MemoryStream();
			formatter.Serialize(ms, this);
			byte[] data = ms.ToArray();
			ms.Close();
			return data;
		}

		#endregion Serialize/Deserialize

		
		#region Properties

		/// <summary>
		/// These getters return the stored Hashtable itself, so callers change the saved data by
		/// editing it. They assume InitNew or Deserialize has filled the arrays; otherwise a slot
		/// may be null.
		/// </summary>
		public Hashtable EntranceRules      { get { return mTable[(int)eQuestionHandlerType.eqhtEntranceRule];} }
		public Hashtable JumpRules          { get { return mTable[(int)eQuestionHandlerType.eqhtJumpingRule];} }
		public Hashtable ValidationRules    { get { return mTable[(int)eQuestionHandlerType.eqhtValidationRule];} }
		public Hashtable Expressions        { get { return mTable[(int)eQuestionHandlerType.eqhtExpression];} }
		public Hashtable QuestionStarts     { get { return mTable[(int)eQuestionHandlerType.eqhtStart];} }
		public Hashtable QuestionEnds       { get { return mTable[(int)eQuestionHandlerType.eqhtEnd];} }

		/// <summary>
		/// Set replaces the whole table for one handler type. The index comes straight from the
		/// enum value, so a value at or beyond the array length throws.
		/// </summary>
		public Hashtable GetQuestionHandlers(eQuestionHandlerType inHandlerType) { return mTable[(int)inHandlerType]; }
		public void SetQuestionHandlers(eQuestionHandlerType inHandlerType, Hashtable inTable) { mTable[(int)inHandlerType] = inTable; }

		public Hashtable GetChapterHandlers(eChapterHandlerType inHandlerType) { return mChapterTable[(int)inHandlerType]; }
		public void SetChapterHandlers(eChapterHandlerType inHandlerType, Hashtable inTable) { mChapterTable[(int)inHandlerType] = inTable; }

		public Hashtable GetSnippets(eSnippetType inHandlerType) { return mSurveySnippets[(int)inHandlerType]; }
		public void SetSnippets(eSnippetType inHandlerType, Hashtable inTable) { mSurveySnippets[(int)inHandlerType] = inTable; }

        public Hashtable SurveyConsts { get { return mSurveyConsts; } }

		public Hashtable Buckets 			{ get { return mSurveySnippets[(int)eSnippetType.estBucket];} }
		public Hashtable TextReplacements	{ get { return mSurveySnippets[(int)eSnippetType.estTextReplacement];} }
		public Hashtable CustomActions 		{ get { return mSurveySnippets[(int)eSnippetType.estCustomAction];} }
		public Hashtable ListSources 		{ get { return mSurveySnippets[(int)eSnippetType.estListSource];} }

		public Hashtable ChapterEntranceRules { get { return mChapterTable[(int)eChapterHandlerType.echtEntranceRule];} }
		public Hashtable ChapterLoopRules     { get { return mChapterTable[(int)eChapterHandlerType.echtLoopCondition];} }
		public Hashtable ChapterStarts        { get { return mChapterTable[(int)eChapterHandlerType.echtStart];} }
		public Hashtable ChapterEnds          { get { return mChapterTable[(int)eChapterHandlerType.echtEnd];} }
		public Hashtable IterationStart       { get { return mChapterTable[(int)eChapterHandlerType.echtStartIteration];} }
		public Hashtable IterationEnd         { get { return mChapterTable[(int)eChapterHandlerType.echtEndIteration];} }
		public Hashtable IterationBreak       { get { return mChapterTable[(int)eChapterHandlerType.echtBreakIteration];} }
		public Hashtable IterationEnter       { get { return mChapterTable[(int)eChapterHandlerType.echtEnterIteration];} }

		public string SurveyInitCode
		{
			get { return mSurveyInitCode; }
			set {mSurveyInitCode = value; }
		}
		public string SurveyBlockCode
		{
			get { return mSurveyBlockCode; }
			set { mSurveyBlockCode = value; }
		}
		#endregion Properties

		
		public static AssemblyData InitNew()
		{
			AssemblyData ad = new AssemblyData();

			// eQuestionHandlerType Rules.
			ad.mTable = new Hashtable[6];
			// The array length becomes eqhtLast whatever the literal size above, because
			// FillHashtableArray builds a new array of that length.
			ad.mTable = FillHashtableArray(ad.mTable, (int)eQuestionHandlerType.eqhtLast);
			// Constant values.
            ad.mSurveyConsts = new Hashtable();
			// Snippets eSnippetType.
			ad.mSurveySnippets = new Hashtable[4];
			ad.mSurveySnippets = FillHashtableArray(ad.mSurveySnippets, (int)eSnippetType.estLast);
			// eChapterHandlerType Rules.
			ad.mChapterTable = new Hashtable[8];
			ad.mChapterTable = FillHashtableArray(ad.mChapterTable, (int)eChapterHandlerType.echtLast);

			ad.mSurveyInitCode = string.Empty;
			ad.mSurveyBlockCode = string.Empty;

			return ad;
		}

		/// <summary>
		/// Filling runs after deserialization because the constructor may leave null slots, or
		/// arrays shorter than the current enum ranges. For example, a stored snippet array of 3
		/// gains a new empty table at index 3 if estLast is 4.
		/// </summary>
		public static AssemblyData Deserialize(byte[] inData)
		{
			BinaryFormatter formatter = new BinaryFormatter();
			MemoryStream	ms = new MemoryStream(inData);

			AssemblyData ad = (AssemblyData)formatter.Deserialize(ms);
			ms.Close();

			ad.mTable = FillHashtableArray(ad.mTable, (int)eQuestionHandlerType.eqhtLast);
			ad.mSurveySnippets = FillHashtableArray(ad.mSurveySnippets, (int)eSnippetType.estLast);
			ad.mChapterTable = FillHashtableArray(ad.mChapterTable, (int)eChapterHandlerType.echtLast);
			
			return ad;
		}

		/// <summary>
		/// Returns a new array of exactly inCurrLength entries. Existing non-null tables keep their
		/// index, null or missing slots get a new empty Hashtable, and entries past inCurrLength
		/// are dropped. inTable must not be null, since its Length is read.
		/// </summary>
		private static Hashtable[] FillHashtableArray(Hashtable[] inTable, int inCurrLength)
		{
			ArrayList la = new ArrayList();

			for(int index = 0; index < inCurrLength; ++index)
			{
				if (index >= inTable.Length || inTable[index] == null)
					la.Add(new Hashtable());
				else
					la.Add(inTable[index]);
			}
			return (Hashtable[])la.ToArray(typeof(Hashtable));
		}


		#region BucketID/ListSourceID/CustomActionID Methods
		/// <summary>
		/// Post-increment returns the current value and then advances it: with the counter at 1,
		/// successive calls return 1, then 2. Nothing in this class lowers a counter, so IDs are
		/// not handed out twice.
		/// </summary>
		public int GetBucketID()
		{
			return mLastBucketID++;
		}
		public int GetListSourceID()
		{
			return mLastListSourceID++;
		}
		public int GetCustomActionID()
		{
			return mLastCustomActionID++;
		}
		#endregion
	}
}

/*
 * Reads a survey definition XML file into typed objects and groups product lines by location.
 * SurveyXMLHandler.Init loads the file, then walks every eSurveyXMLParts value in numeric order.
 * For each value it gathers the elements with that exact tag name and lets SetMembers fill the
 * matching member. ProductUDF comes before every line-type part in that order, so the UDF array
 * and name-to-slot dictionary already exist when LineInfo objects are built. ChapterProducts takes
 * LineInfo objects and buckets them per location under a shared key. PointDescriptor carries
 * per-point settings and two comparers used to order them.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using System.Collections;

namespace Main
{
  /// <summary>
  /// Holds two decimal slots indexed by eUDFNetworkFields. The array is created only in Init, so
  /// Init must run before SetField or Reset; calling Init again replaces the array with a fresh one
  /// holding zeros.
  /// </summary>
  public class NetworkInfo
  {
    public void Init()
    {
      mUDFNetworkFields = new decimal[2];
    }
    public void SetField(eUDFNetworkFields inField, int inValue)
    {
      // The slot is the enum's numeric value, so only values 0 and 1 fit the two-slot array; the
      // int is widened to decimal without loss.
      mUDFNetworkFields[(int)inField] = (decimal)inValue;
    }
    public void Reset()
    {
      for (int i = 0; i < UDFNetworkFields.Length; i++)
      {
        // Reset marks every slot -1, which is distinct from the 0 that Init leaves in each slot.
        mUDFNetworkFields[i] = -1;
      }
    }
    private decimal[] mUDFNetworkFields;
    public decimal[] UDFNetworkFields { get { return mUDFNetworkFields; } }
  }

  public class LocationInfo
  {
    public string Name;
    public decimal LocationID;

    /// <summary>
    /// The element text becomes Name, and the attribute named by eLocationFields.LocationID is
    /// required. If it is absent, the indexer yields null and reading InnerText throws.
    /// Convert.ToDecimal parses with the current culture.
    /// </summary>
    public LocationInfo(XmlNode inNode)
    {
      Name = inNode.InnerText;
      LocationID = Convert.ToDecimal(inNode.Attributes[eLocationFields.LocationID.ToString()].InnerText);
    }
  }

  /// <summary>
  /// Flattens one XML element's attributes into fixed-position arrays. A value that is absent and
  /// one that is present but empty are treated the same way; each array uses its own marker for a
  /// missing value.
  /// </summary>
  public class LineInfo
  {
    public LineInfo(XmlNode inNode, ProductUDF[] inProductUDFs)
    {
      Name = inNode.InnerText;

      // The first three slots are named by eUDFProductFields values 0 to 2, followed by one slot
      // per product UDF. For example, with two UDFs the array has length 5, and the UDF at array
      // index 1 lands in slot 4.
      UDFProductFields = new decimal[3 + inProductUDFs.Length];

      for (int i = 0; i < 3; i++)
      {
        string sField = ((eUDFProductFields)i).ToString();
        if (inNode.Attributes[sField] != null && inNode.Attributes[sField].InnerText.Length > 0)
        {
          UDFProductFields[i] = Convert.ToDecimal(inNode.Attributes[sField].InnerText);
        }
        else
        {
          // decimal.MaxValue marks a missing UDF value here, while MiscDecFields uses -1, so a
          // consumer must test each array against its own marker.
          UDFProductFields[i] = decimal.MaxValue;
        }
      }

      for (int i = 0; i < inProductUDFs.Length; i++)
      {
        string sField = inProductUDFs[i].Name;
        if (inNode.Attributes[sField] != null && inNode.Attributes[sField].InnerText.Length > 0)
        {
          // The slot comes from the UDF's position in the array, whatever its ID, as
          // SurveyXMLHandler.GetProductUDFIdxByName gives it.
          UDFProductFields[3 + i] = Convert.ToDecimal(inNode.Attributes[sField].InnerText);
        }
        else
        {
          UDFProductFields[3 + i] = decimal.MaxValue;
        }
      }

      // Five slots named by eMiscDecFields values 0 to 4, parsed with the current culture like the
      // UDF slots.
      MiscDecFields = new decimal[5];
      for (int i = 0; i < 5; i++)
      {
        string sField = ((eMiscDecFields)i).ToString();
        if (inNode.Attributes[sField] != null && inNode.Attributes[sField].InnerText.Length > 0)
        {
          MiscDecFields[i] = Convert.ToDecimal(inNode.Attributes[sField].InnerText);
        }
        else
        {
          MiscDecFields[i] = -1;
        }
      }

      // Thirteen slots named by eMiscStringFields values 0 to 12. No else branch exists, so a
      // missing or empty attribute leaves the slot null rather than empty.
      MiscStringFields = new string[13];
      for (int i = 0; i < 13; i++)
      {
        string sField = ((eMiscStringFields)i).ToString();
        if (inNode.Attributes[sField] != null && inNode.Attributes[sField].InnerText.Length > 0)
        {
          MiscStringFields[i] = inNode.Attributes[sField].InnerText;
        }
      }

      // LinkedTo keeps its String.Empty initializer when the attribute is absent or empty.
      string linkedTo = eAvailablityFields.LinkedTo.ToString();
      if (inNode.Attributes[linkedTo] != null && inNode.Attributes[linkedTo].InnerText.Length > 0)
      {
        LinkedTo = inNode.Attributes[linkedTo].InnerText;
      }
    }

    public string Name;
    public decimal[] UDFProductFields;
    public decimal[] MiscDecFields;
    public string[] MiscStringFields;
    public string LinkedTo = String.Empty;
  }

  /// <summary>
  /// Parses exactly as LineInfo does; the separate type only lets availability lines be told apart
  /// from other lines.
  /// </summary>
  public class AvailabilityInfo : LineInfo
  {
    public AvailabilityInfo(XmlNode inNode, ProductUDF[] inProductUDFs)
      : base(inNode, inProductUDFs)
    {
    }
  }

  /// <summary>
  /// A named user-defined field read from an element whose text is the name. The parameterless
  /// constructor leaves ID at -1, Name empty and HasIterations false.
  /// </summary>
  public class UserUDF
  {
    public enum eAttributes
    {
      ID,
      HasIterations
    }

    public UserUDF()
    { 
    }

    public UserUDF(XmlNode inNode)
    {
      mName = inNode.InnerText;
      // The ID attribute is required: when it is missing, reading InnerText on the null attribute
      // throws, and int.Parse throws FormatException on non-numeric text.
      mID = int.Parse(inNode.Attributes[eAttributes.ID.ToString()].InnerText);
      if (inNode.Attributes[eAttributes.HasIterations.ToString()] != null) 
      {
        // bool.Parse ignores case and surrounding whitespace but throws on text such as "1" or an
        // empty string. An empty HasIterations attribute is therefore not skipped here, unlike in
        // PointDescriptor.SetAttrib.
        mHasIterations = bool.Parse(inNode.Attributes[eAttributes.HasIterations.ToString()].InnerText);
      }
    }

    private bool mHasIterations = false;
    private int mID = -1;
    private String mName = String.Empty;

    public int ID { get { return mID; } set { mID = value; } }
    /// <summary>
    /// There is no setter, so only the XML constructor can make this true.
    /// </summary>
    public bool HasIterations { get { return mHasIterations; } }
    public String Name { get { return mName; } set { mName = value; } }
  }

  /// <summary>
  /// Adds nothing to UserUDF; the type only separates point fields from product fields.
  /// </summary>
  public class PointUDF : UserUDF 
  {
    public PointUDF()
    { 
    }

    public PointUDF(XmlNode inNode)
      : base(inNode)
    {
    }
  }

  public class ProductUDF : UserUDF
  {
    public ProductUDF()
    {
    }

    public ProductUDF(XmlNode inNode)
      : base(inNode)
    {
    }
  }

  public class PointDescriptor
  {
    public enum eAttributes
    {
      Name,
      MarkTypeValue,
      DBIndex,
      DisplayOrder,
      CreateQuestion,
      ConstantName,
      DefaultValue,
      QuestionName,
      ExpressionValue,
      IsExpression
    }

    public PointDescriptor()
    {
    }

    /// <summary>
    /// Each SetAttrib call picks its overload from the field's type. An attribute that is absent or
    /// empty leaves the field initializer in place, so a sparse element still yields a usable
    /// descriptor.
    /// </summary>
    public PointDescriptor(XmlNode inNode)
    {
      SetAttrib(ref mName, inNode, eAttributes.Name);
      SetAttrib(ref mMarkTypeValue, inNode, eAttributes.MarkTypeValue);
      SetAttrib(ref mDBIndex, inNode, eAttributes.DBIndex);
      SetAttrib(ref mDisplayOrder, inNode, eAttributes.DisplayOrder);
      SetAttrib(ref mCreateQuestion, inNode, eAttributes.CreateQuestion);
      SetAttrib(ref mConstantName, inNode, eAttributes.ConstantName);
      SetAttrib(ref mDefaultValue, inNode, eAttributes.DefaultValue);
      SetAttrib(ref mQuestionName, inNode, eAttributes.QuestionName);
      SetAttrib(ref mExpressionValue, inNode, eAttributes.ExpressionValue);
      SetAttrib(ref mIsExpression, inNode, eAttributes.IsExpression);
    }

    /// <summary>
    /// Overwrites ioItem only when the attribute has text; int.Parse throws FormatException on
    /// non-numeric text.
    /// </summary>
    private void SetAttrib(ref int ioItem, XmlNode inNode, eAttributes inAttrib)
    {
      XmlAttribute attribute = inNode.Attributes[inAttrib.ToString()];
      if (attribute != null) 
      {
        string sVal = attribute.InnerText;
        if (!string.IsNullOrEmpty(sVal))
        {
          ioItem = int.Parse(sVal);
        }
      }
    }

    private void SetAttrib(ref string ioItem, XmlNode inNode, eAttributes inAttrib)
    {
      XmlAttribute attribute = inNode.Attributes[inAttrib.ToString()];
      if (attribute != null)
      {
        string sVal = attribute.InnerText;
        if (!string.IsNullOrEmpty(sVal))
        {
          ioItem = sVal;
        }
      }
    }

    /// <summary>
    /// bool.Parse here accepts only "true" or "false" in any case.
    /// </summary>
    private void SetAttrib(ref bool ioItem, XmlNode inNode, eAttributes inAttrib)
    {
      XmlAttribute attribute = inNode.Attributes[inAttrib.ToString()];
      if (attribute != null)
      {
        string sVal = attribute.InnerText;
        if (!string.IsNullOrEmpty(sVal))
        {
          ioItem = bool.Parse(sVal);
        }
      }
    }

    private string mName = string.Empty;
    /// <summary>
    /// -1 means unset for the three int fields, and both sorters rely on that value.
    /// </summary>
    private int mMarkTypeValue = -1;
    private int mDBIndex = -1;
    private int mDisplayOrder = -1;
    private bool mCreateQuestion = false;
    private string mConstantName = string.Empty;
    private string mDefaultValue = string.Empty;
    private string mQuestionName = string.Empty;
    private string mExpressionValue = string.Empty;
    private bool mIsExpression = false;

    /// <summary>
    /// Orders descriptors by ascending DisplayOrder, placing -1 after any set value and a null or
    /// non-PointDescriptor after a descriptor. For example, orders 2, -1 and 0 sort as 0, 2, -1.
    /// </summary>
    public class DisplayOrderSorter : IComparer
    {
      public int Compare(object x, object y)
      {
        int iRetVal = 0;

        PointDescriptor xPD = x as PointDescriptor;
        PointDescriptor yPD = y as PointDescriptor;
        if ((xPD != null) && (yPD != null))
        {
          // This branch compares numerically only when both values are set; equal set values
          // return 0.
          if (xPD.DisplayOrder != -1 && yPD.DisplayOrder != -1)
          {
            if (xPD.DisplayOrder < yPD.DisplayOrder)
            {
              iRetVal = -1;
            }
            else if (xPD.DisplayOrder > yPD.DisplayOrder)
            {
              iRetVal = 1;
            }
          }
          else if (xPD.DisplayOrder == -1)
          {
            iRetVal = 1;
          }
          else if (yPD.DisplayOrder == -1)
          {
            iRetVal = -1;
          }
        }
        else if (xPD == null)
        {
          iRetVal = 1;
        }
        else
        {
          iRetVal = -1;
        }

        return iRetVal;
      }
    }

    /// <summary>
    /// Applies the same rules as DisplayOrderSorter to DBIndex: -1 sorts after set values, and a
    /// non-descriptor sorts after a descriptor.
    /// </summary>
    public class DBIndexSorter : IComparer
    {
      public int Compare(object x, object y)
      {
        int iRetVal = 0;

        PointDescriptor xPD = x as PointDescriptor;
        PointDescriptor yPD = y as PointDescriptor;
        if ((xPD != null) && (yPD != null))
        {
          if (xPD.DBIndex != -1 && yPD.DBIndex != -1)
          {
            if (xPD.DBIndex < yPD.DBIndex)
            {
              iRetVal = -1;
            }
            else if (xPD.DBIndex > yPD.DBIndex)
            {
              iRetVal = 1;
            }
          }
          else if (xPD.DBIndex == -1)
          {
            iRetVal = 1;
          }
          else if (yPD.DBIndex == -1)
          {
            iRetVal = -1;
          }
        }
        else if (xPD == null)
        {
          iRetVal = 1;
        }
        else
        {
          iRetVal = -1;
        }

        return iRetVal;
      }
    }

    public string Name { get { return mName; } set { mName = value; } }
    /// <summary>
    /// Falls back to Name when no question name was given. For example, with Name "Price" and
    /// QuestionName unset, the getter returns "Price"; assigning null or "" restores this fallback.
    /// </summary>
    public string QuestionName 
    { 
      get 
      {
        if (!string.IsNullOrEmpty(mQuestionName))
        {
          return mQuestionName;
        }

        return Name;
      } 
      set 
      { 
        mQuestionName = value;
      }
    }
    
    public int MarkTypeValue { get { return mMarkTypeValue; } set { mMarkTypeValue = value; } }
    public int DBIndex { get { return mDBIndex; } set { mDBIndex = value; } }
    public int DisplayOrder { get { return mDisplayOrder; } set { mDisplayOrder = value; } }
    public bool CreateQuestion { get { return mCreateQuestion; } set { mCreateQuestion = value; } }
    public string ConstantName { get { return mConstantName; } set { mConstantName = value; } }
    /// <summary>
    /// Read-only, so only the XML attribute can set it.
    /// </summary>
    public string DefaultValue { get { return mDefaultValue; } }
    public string ExpressionValue { get { return mExpressionValue; } set { mExpressionValue = value; } }
    public bool IsExpression { get { return mIsExpression; } set { mIsExpression = value; } }
  }

  /// <summary>
  /// Collects the LineInfo objects for one location, grouping lines that share a key while
  /// remembering the order in which keys first appeared.
  /// </summary>
  public class ChapterProducts
  {
    private Dictionary<string, List<LineInfo>> mProducts;
    private List<string> mOrderedProductKeys;
    private int mQuestionCount;
    private int mLocationID;
    public ChapterProducts(int inLocationID)
    {
      mLocationID = inLocationID;
      mProducts = new Dictionary<string, List<LineInfo>>();
      mOrderedProductKeys = new List<string>();
    }

    /// <summary>
    /// Builds one empty ChapterProducts per location, in array order. outDict maps each location ID
    /// to its index in the returned array, so callers can find a location's bucket without
    /// searching.
    /// </summary>
    public static ChapterProducts[] GetChapterProducts(LocationInfo[] inLocations, out Dictionary<int, int> outDict)
    {
      ChapterProducts[] chapterProducts = new ChapterProducts[inLocations.Length];
      outDict = new Dictionary<int, int>();
      for (int i = 0; i < inLocations.Length; i++)
      {
        // The decimal ID is truncated toward zero by the int cast, so 12.7 becomes 12; a value
        // outside the int range throws OverflowException, and two locations with the same
        // truncated ID make Add throw ArgumentException.
        outDict.Add((int)inLocations[i].LocationID, i);
        chapterProducts[i] = new ChapterProducts((int)inLocations[i].LocationID);
      }
      return chapterProducts;
    }

    public Dictionary<string, List<LineInfo>> Products { get { return mProducts; } }
    public int LocationID { get { return mLocationID; } }
    /// <summary>
    /// Count is the number of distinct keys, while QuestionCount counts every line added. Three
    /// lines under one key give Count 1 and QuestionCount 3.
    /// </summary>
    public int Count { get { return mOrderedProductKeys.Count; } }
    /// <summary>
    /// Returns null for an unknown key instead of throwing KeyNotFoundException.
    /// </summary>
    public List<LineInfo> this[string index]
    {
      get
      {
        if (!mProducts.ContainsKey(index))
        {
          return null;
        }
        else
        {
          return mProducts[index];
        }
      }
    }
    /// <summary>
    /// Keys are appended on first sight, which gives the insertion order that the Dictionary itself
    /// does not promise.
    /// </summary>
    public List<string> OrderedProductKeys { get { return mOrderedProductKeys; } }
    public int QuestionCount { get { return mQuestionCount; } }
    public void Add(LineInfo inLineInfo)
    {
      // The grouping key is the string slot at index 7 of MiscStringFields, which is null when its
      // attribute was missing or empty.
      string key = inLineInfo.MiscStringFields[7];
      List<LineInfo> products = null;

      if (key == null || key == string.Empty)
      {
        // A blank key is replaced by a key built from the running line count, so each such line
        // gets its own group. For example, the first Add with a blank key uses "@_FAKE_@0@_FAKE_@"
        // and the next uses "@_FAKE_@1@_FAKE_@".
        key = string.Format("@_FAKE_@{0}@_FAKE_@", mQuestionCount);
      }

      if (!mProducts.ContainsKey(key))
      {
        products = new List<LineInfo>();
        mProducts.Add(key, products);
        mOrderedProductKeys.Add(key);
      }
      else
      {
        products = mProducts[key];
      }

      products.Add(inLineInfo);
      // The counter is incremented after every add, grouped or not, and this keeps each generated
      // key unique within the instance.
      mQuestionCount++;
    }

    /// <summary>
    /// A boxed int counts as equal when it matches LocationID, so an untyped lookup by location ID
    /// finds this bucket; any other object falls back to reference equality.
    /// </summary>
    public override bool Equals(object obj)
    {
      if (obj is int)
      {
        return ((int)obj == mLocationID);
      }
      return base.Equals(obj);
    }
  }

  /// <summary>
  /// Holds everything parsed from one survey file. Every member is filled by a single Init call,
  /// and most members keep their defaults when their element is absent.
  /// </summary>
  public class SurveyXMLHandler
  {
    /// <summary>
    /// Bit flags: 1 and 2 can combine to 3.
    /// </summary>
    [Flags]
    public enum eSurveyFlags : int
    { 
      None = 0,
      MarkWhenAnswered = 1,
      UseIterations = 2
    }

    /// <summary>
    /// Each name must match an XML tag exactly, including case, so product and location are
    /// lowercase here. The order of the values decides the order in which Init parses the parts.
    /// </summary>
    public enum eSurveyXMLParts
    {
      SurveyType,
      Attachment,
      POSRequiredForObservation,
      POSNotFoundMessage,
      CultureInfo,
      RTL,
      PointDescriptor,
      ProductUDF,
      product,
      location,
      additionalStart,
      additionalEnd,
      availability,
      locationStart,
      locationEnd,
      PointValidationRule,
      ProductListType,
      SurveyFlags,
      SurveyStartScript,
      SurveyEndScript,
      AnswerMark,
      PointStoreID,
      PointStorePKCol,
      PointStoreAttachmentName,
      CreateUsingIterations
    }

    private LineInfo[] mProducts;
    private LocationInfo[] mLocations;
    private LineInfo[] mAdditionalsStart;
    private LineInfo[] mAdditionalsEnd;
    private AvailabilityInfo[] mAvailabilities;
    private LineInfo[] mLocationsStart;
    private LineInfo[] mLocationsEnd;
    private string[] mAttachments;
    private bool mPOSRequiredForObservation;
    private ProductUDF[] mProductUDFs;
    private PointDescriptor[] mPointDescriptors;

    /// <summary>
    /// -1 for the ints and empty strings mark values that the file did not supply.
    /// </summary>
    private int mSurveyType = -1;
    private string mPOSNotFoundMessage = string.Empty;
    private string mCultureInfo = string.Empty;
    private bool mRTL;
    private bool mCreateUsingIterations;
    /// <summary>
    /// Maps a product UDF name to its slot in LineInfo.UDFProductFields and is filled while
    /// ProductUDF elements are parsed.
    /// </summary>
    private Dictionary<string, int> mProductUDFsDict = new Dictionary<string, int>();
    private string mPointValidationRule = string.Empty;
    private eProductListType mProductListType;
    private eSurveyFlags mSurveyFlags;
    private string mStartScript = string.Empty;
    private string mEndScript = string.Empty;
    private string mAnswerMark = string.Empty;
    private int mPointStoreID = -1;
    private string mPointStorePKCol = string.Empty;
    private string mPointStoreAttachmentName = string.Empty;

    public SurveyXMLHandler()
    {
    }

    public LineInfo[] Products { get { return mProducts; } }
    public LocationInfo[] Locations { get { return mLocations; } }
    public LineInfo[] AdditionalsStart { get { return mAdditionalsStart; } }
    public LineInfo[] AdditionalsEnd { get { return mAdditionalsEnd; } }
    public AvailabilityInfo[] Availabilities { get { return mAvailabilities; } }
    public LineInfo[] LocationsStart { get { return mLocationsStart; } }
    public LineInfo[] LocationsEnd { get { return mLocationsEnd; } }
    public int SurveyType { get { return mSurveyType; } }
    public String[] Attachments { get { return mAttachments; } }
    public Boolean POSRequiredForObservation { get { return mPOSRequiredForObservation; } }
    public String POSNotFoundMessage { get { return mPOSNotFoundMessage; } }
    public String CultureInfo { get { return mCultureInfo; } }
    public ProductUDF[] ProductUDFs { get { return mProductUDFs; } }
    public PointDescriptor[] PointDescriptors { get { return mPointDescriptors; } }
    public bool RTL { get { return mRTL; } }
    public bool CreateUsingIterations { get { return mCreateUsingIterations; } }
    public string PointValidationRule { get { return mPointValidationRule; } }
    public eProductListType ProductListType { get { return mProductListType; } }
    public eSurveyFlags SurveyFlags { get { return mSurveyFlags; } }
    /// <summary>
    /// Tests a single bit: flags text "MarkWhenAnswered, UseIterations" parses to 3, which makes
    /// both properties true, while "2" sets only UseIterations.
    /// </summary>
    public Boolean UseIterations { get { return ((mSurveyFlags & eSurveyFlags.UseIterations) != eSurveyFlags.None); } }
    public Boolean MarkWhenAnswered { get { return ((mSurveyFlags & eSurveyFlags.MarkWhenAnswered) != eSurveyFlags.None); } }
    public string AnswerMark { get { return mAnswerMark; } }
    public string SurveyStartScript { get { return mStartScript; } }
    public string SurveyEndScript { get { return mEndScript; } }
    public int PointStoreID { get { return mPointStoreID; } }
    public string PointStorePKCol { get { return mPointStorePKCol; } }
    public string PointStoreAttachmentName { get { return mPointStoreAttachmentName; } }

    /// <summary>
    /// Loads the file, then hands each part's element list to SetMembers.
    /// </summary>
    public void Init(string inFullFileName)
    {
      XmlDocument xmlDoc = new XmlDocument();
      try
      {
        xmlDoc.Load(inFullFileName);
      }
      catch (Exception e)
      {
        // The load error's full text, including its stack trace, is folded into the message
        // instead of being kept as InnerException.
        throw new Exception("error parsing: " + inFullFileName + " " + e.ToString());
      }
      XmlElement root = xmlDoc.DocumentElement;
      XmlNodeList myNodes = null;
      // Enum.GetValues returns the values in numeric order, so ProductUDF is parsed before
      // product, additionalStart and the other line parts. If it came later, LineInfo would
      // receive a null UDF array and throw.
      foreach (eSurveyXMLParts stuff in Enum.GetValues(typeof(eSurveyXMLParts)))
      {
        // GetElementsByTagName matches elements at any depth below the root, so a tag nested
        // anywhere in the file is picked up.
        myNodes = root.GetElementsByTagName(stuff.ToString());
        SetMembers(stuff, myNodes);
      }
    }

    /// <summary>
    /// Returns the UDFProductFields slot for a UDF name, which is its array position plus 3, or -1
    /// when the name is unknown. For example, the second ProductUDF maps to 4.
    /// </summary>
    public int GetProductUDFIdxByName(string inName)
    {
      int result = -1;

      if (!mProductUDFsDict.TryGetValue(inName, out result))
      {
        result = -1;
      }

      return result;
    }

    /// <summary>
    /// Every part in the enum has a case here. Collection parts always assign an array sized to the
    /// element count, so after Init these arrays are never null, only empty.
    /// </summary>
    private void SetMembers(eSurveyXMLParts inSurveyXMLPart, XmlNodeList inXMLNodeList)
    {
      switch (inSurveyXMLPart)
      {
        case eSurveyXMLParts.additionalEnd:
          {
            mAdditionalsEnd = new LineInfo[inXMLNodeList.Count];
            for (int i = 0; i < inXMLNodeList.Count; i++)
            {
              mAdditionalsEnd[i] = new LineInfo(inXMLNodeList[i], ProductUDFs);
            }
          }
          break;

        case eSurveyXMLParts.additionalStart:
          {
            mAdditionalsStart = new LineInfo[inXMLNodeList.Count];
            for (int i = 0; i < inXMLNodeList.Count; i++)
            {
              mAdditionalsStart[i] = new LineInfo(inXMLNodeList[i], ProductUDFs);
            }
          }
          break;

        case eSurveyXMLParts.Attachment:
          {
            mAttachments = new string[inXMLNodeList.Count];
            for (int i = 0; i < inXMLNodeList.Count; i++)
            {
              mAttachments[i] = inXMLNodeList[i].InnerText;
            }
          }
          break;

        case eSurveyXMLParts.POSRequiredForObservation:
          {
            // Single-value parts are read only when exactly one matching element exists; zero or
            // several matching elements leave the default in place.
            if (inXMLNodeList.Count == 1)
            {
              mPOSRequiredForObservation = bool.Parse(inXMLNodeList[0].InnerText);
            }
          }
          break;

        case eSurveyXMLParts.POSNotFoundMessage:
          {
            if (inXMLNodeList.Count == 1)
            {
              mPOSNotFoundMessage = inXMLNodeList[0].InnerText;
            }
          }
          break;

        case eSurveyXMLParts.availability:
          {
            mAvailabilities = new AvailabilityInfo[inXMLNodeList.Count];
            for (int i = 0; i < inXMLNodeList.Count; i++)
            {
              mAvailabilities[i] = new AvailabilityInfo(inXMLNodeList[i], ProductUDFs);
            }
          }
          break;

        case eSurveyXMLParts.CultureInfo:
          {
            if (inXMLNodeList.Count == 1)
            {
              mCultureInfo = inXMLNodeList[0].InnerText;
            }
          }
          break;

        case eSurveyXMLParts.PointDescriptor:
          {
            mPointDescriptors = new PointDescriptor[inXMLNodeList.Count];
            for (int i = 0; i < inXMLNodeList.Count; i++)
            {
              mPointDescriptors[i] = new PointDescriptor(inXMLNodeList[i]);
            }
          }
          break;

        case eSurveyXMLParts.product:
          {
            mProducts = new LineInfo[inXMLNodeList.Count];
            for (int i = 0; i < inXMLNodeList.Count; i++)
            {
              mProducts[i] = new LineInfo(inXMLNodeList[i], ProductUDFs);
            }
          }
          break;

        case eSurveyXMLParts.ProductUDF:
          {
            mProductUDFs = new ProductUDF[inXMLNodeList.Count];
            for (int i = 0; i < inXMLNodeList.Count; i++)
            {
              mProductUDFs[i] = new ProductUDF(inXMLNodeList[i]);
              // The dictionary maps a UDF name to i + 3, which is its position in UDFProductFields.
              // A duplicate UDF name makes Dictionary.Add throw ArgumentException.
              mProductUDFsDict.Add(mProductUDFs[i].Name, i + 3);
            }
          }
          break;

        case eSurveyXMLParts.RTL:
          {
            if (inXMLNodeList.Count == 1)
            {
              mRTL = bool.Parse(inXMLNodeList[0].InnerText);
            }
          }
          break;

        case eSurveyXMLParts.location:
          {
            mLocations = new LocationInfo[inXMLNodeList.Count];
            for (int i = 0; i < inXMLNodeList.Count; i++)
            {
              mLocations[i] = new LocationInfo(inXMLNodeList[i]);
            }
          }
          break;

        case eSurveyXMLParts.locationEnd:
          {
            mLocationsEnd = new LineInfo[inXMLNodeList.Count];
            for (int i = 0; i < inXMLNodeList.Count; i++)
            {
              mLocationsEnd[i] = new LineInfo(inXMLNodeList[i], ProductUDFs);
            }
          }
          break;

        case eSurveyXMLParts.locationStart:
          {
            mLocationsStart = new LineInfo[inXMLNodeList.Count];
            for (int i = 0; i < inXMLNodeList.Count; i++)
            {
              mLocationsStart[i] = new LineInfo(inXMLNodeList[i], ProductUDFs);
            }
          }
          break;

        case eSurveyXMLParts.SurveyType:
          {
            if (inXMLNodeList.Count == 1)
            {
              mSurveyType = int.Parse(inXMLNodeList[0].InnerText);
            }
          }
          break;

        case eSurveyXMLParts.PointValidationRule:
          {
            if (inXMLNodeList.Count == 1)
            {
              mPointValidationRule = inXMLNodeList[0].InnerText;
            }
          }
          break;

        case eSurveyXMLParts.ProductListType:
          {
            if (inXMLNodeList.Count == 1)
            {
              try
              {
                // Enum.Parse ignores case here. Text it cannot parse is swallowed, so
                // mProductListType keeps the enum's zero value.
                mProductListType = (eProductListType)Enum.Parse(typeof(eProductListType), inXMLNodeList[0].InnerText, true);
              }
              catch { } // can't do anything about this one, default is the best we can do.
            }
          } break;

        case eSurveyXMLParts.SurveyFlags:
          {
            if (inXMLNodeList.Count == 1)
            {
              try
              {
                // Accepts a comma-separated list of names or a number such as "3". On failure
                // mSurveyFlags stays None.
                mSurveyFlags = (eSurveyFlags)Enum.Parse(typeof(eSurveyFlags), inXMLNodeList[0].InnerText, true);
              }
              catch { } // can't do anything about this one, default is the best we can do.
            }
          } break;

        case eSurveyXMLParts.SurveyStartScript:
          {
            if (inXMLNodeList.Count == 1)
            {
              mStartScript = inXMLNodeList[0].InnerText;
            }
          }
          break;

        case eSurveyXMLParts.SurveyEndScript:
          {
            if (inXMLNodeList.Count == 1)
            {
              mEndScript = inXMLNodeList[0].InnerText;
            }
          }
          break;

        case eSurveyXMLParts.AnswerMark:
          {
            if (inXMLNodeList.Count == 1)
            {
              mAnswerMark = inXMLNodeList[0].InnerText;
            }
          }
          break;

        case eSurveyXMLParts.PointStoreID:
          {
            if (inXMLNodeList.Count == 1)
            {
              // Unlike the enum parts, a non-numeric value here throws FormatException out of
              // Init.
              mPointStoreID = Int32.Parse(inXMLNodeList[0].InnerText);
            }
          }
          break;

        case eSurveyXMLParts.PointStorePKCol:
          {
            if (inXMLNodeList.Count == 1)
            {
              mPointStorePKCol = inXMLNodeList[0].InnerText;
            }
          }
          break;

        case eSurveyXMLParts.PointStoreAttachmentName:
          {
            if (inXMLNodeList.Count == 1)
            {
              mPointStoreAttachmentName = inXMLNodeList[0].InnerText;
            }
          }
          break;

        case eSurveyXMLParts.CreateUsingIterations:
          {
            if (inXMLNodeList.Count == 1)
            {
              mCreateUsingIterations = bool.Parse(inXMLNodeList[0].InnerText);
            }
          }
          break;

        // This is reached only by an enum value that has no case above, and such a part is
        // ignored.
        default:
          return;
      }
    }
  }
}

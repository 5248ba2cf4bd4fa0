/*
 * Defines the metadata a subject store publishes about its fields, and the interface a
 * subject-store plugin implements. FieldType and NotifyType wrap enums with shared instances and
 * lookup tables, so a field type maps to a display name or CLR type and a notification mask maps
 * to channel names and bit indexes. HeaderItem describes one field; an array of them is written to
 * an Items/Item XML string by ToXML and rebuilt by ToArray, with ToElement and ToItem handling one
 * element each. ISubjectStore adds store queries on top of the notifier and trigger-handler
 * contracts.
 */
using System;
using System.Collections;
using System.Data;
using SurveyToGo.Notifier;
using SurveyToGo.ServerSideLoader;
using SurveyToGo.TriggerHandler;
using System.Xml;

namespace SurveyToGo.SubjectStore.SubjStoreInterface
{
	#region -= defines =-
	/// <summary>
	/// Wraps eFieldType so a field type can be turned into a display name or a CLR type; the static
	/// properties return shared instances, while All builds new ones.
	/// </summary>
	public class FieldType
	{
		/// <summary>
		/// Values 0 to 5 double as indexes into kFieldTypeStr and kFieldTypeType, so enum order and
		/// table order must stay aligned; efyLast is the count and has no table entry.
		/// </summary>
		public enum eFieldType
		{
			efyString	= 0,
			efyNumber	= 1,
			efyBool		= 2,
			efyDate		= 3,
			efyText		= 4,
			efyDecimal = 5,
			efyLast		= 6
		}
		private eFieldType mValue;
		//static values
		private static string[] kFieldTypeStr = {"String","Number","Bool","Date","Text","Decimal"};
		/// <summary>
		/// Number maps to int and Text to string, so Text differs from String only by its enum
		/// value and name.
		/// </summary>
		private static System.Type[] kFieldTypeType = {typeof(string),typeof(int),typeof(bool),typeof(DateTime),typeof(string),typeof(decimal)};
		private static FieldType sString = new FieldType(eFieldType.efyString);
		private static FieldType sNumber = new FieldType(eFieldType.efyNumber);
		private static FieldType sBool = new FieldType(eFieldType.efyBool);
		private static FieldType sDate = new FieldType(eFieldType.efyDate);
		private static FieldType sText = new FieldType(eFieldType.efyText);
		private static FieldType sDecimal = new FieldType(eFieldType.efyDecimal);
		
		public static FieldType String	{ get { return sString; }}
		public static FieldType Number	{ get { return sNumber; }}
		public static FieldType Decimal	{ get { return sDecimal; }}
		public static FieldType Bool	{ get { return sBool; }}
		public static FieldType Date	{ get { return sDate; }}
		public static FieldType Text	{ get { return sText; }}
		
		/// <summary>
		/// The parameterless instance holds efyLast, the count marker rather than one of the six
		/// real types.
		/// </summary>
		public FieldType()
		{
			mValue = eFieldType.efyLast;
		}
		protected FieldType(eFieldType inType)
		{
			mValue = inType;
		}					
		/// <summary>
		/// Lets a FieldType be passed wherever an eFieldType is expected, for example to GetText or
		/// GetType.
		/// </summary>
		public static implicit operator eFieldType(FieldType inObj)	{ return inObj.Value; }
		public static FieldType[] All 
		{
			get 
			{
				// Returns a new array of six new instances on each call, in enum order, so
				// All[i].Value equals i; these are not the shared instances, so compare them by
				// Value rather than by reference.
				FieldType[] Res = new FieldType[(int)eFieldType.efyLast];
				for(int i = 0; i < (int)eFieldType.efyLast; i++)
					Res[i] =  new FieldType((eFieldType)i);
				return Res;
			}
		}
		
		public static Type GetType(eFieldType inType)
		{
			return kFieldTypeType[(int)inType];
		}
		
		public static string GetText(eFieldType inType)
		{
			return kFieldTypeStr[(int)inType];
		}
		
		public eFieldType Value { get { return mValue; } }

		public override string ToString()
		{
			return kFieldTypeStr[(int)mValue];
		}
		
		public Type Type { get { return kFieldTypeType[(int)mValue]; } }
	}
	
	/// <summary>
	/// Holds a bit mask of eNotifyTag channels as a uint; one instance can combine several
	/// channels, while the static properties return shared one-bit instances.
	/// </summary>
	public class NotifyType
	{
		[Flags]
		public enum eNotifyTag
		{
			None = 0x00, 
			Mail = 0x01, 
			Phone = 0x02, 
			Wap = 0x04,  
			Cust1 = 0x08,
			Cust2 = 0x10,
			Cust3 = 0x20,
			Cust4 = 0x40,
			Cust5 = 0x80,
			/// <summary>
			/// entLast is one bit past Cust5; its base-2 log, 8, is the number of channel bits and
			/// sets the bounds in All and ToIdx.
			/// </summary>
			entLast = 0x100
		}		
		private uint mValue;
		//static values
		
		public static string[] kNotifyTypeStr = {"Mail", "Phone", "Wap","Cust1","Cust2","Cust3","Cust4","Cust5"};
		private static NotifyType sNone  = new NotifyType();
		private static NotifyType sMail  = new NotifyType(eNotifyTag.Mail);
		private static NotifyType sPhone = new NotifyType(eNotifyTag.Phone);
		private static NotifyType sWap   = new NotifyType(eNotifyTag.Wap);
		private static NotifyType sCust1   = new NotifyType(eNotifyTag.Cust1);
		private static NotifyType sCust2   = new NotifyType(eNotifyTag.Cust2);
		private static NotifyType sCust3   = new NotifyType(eNotifyTag.Cust3);
		private static NotifyType sCust4   = new NotifyType(eNotifyTag.Cust4);
		private static NotifyType sCust5   = new NotifyType(eNotifyTag.Cust5);
		
		public static NotifyType None	{ get { return sNone; }}
		public static NotifyType Mail	{ get { return sMail; }}
		public static NotifyType Phone	{ get { return sPhone; }}
		public static NotifyType Wap	{ get { return sWap; }}
		public static NotifyType Cust1	{ get { return sCust1; }}
		public static NotifyType Cust2	{ get { return sCust2; }}
		public static NotifyType Cust3	{ get { return sCust3; }}
		public static NotifyType Cust4	{ get { return sCust4; }}
		public static NotifyType Cust5	{ get { return sCust5; }}




		public NotifyType()
		{
			mValue = 0;
		}
		/// <summary>
		/// Accepts any raw mask, including combinations such as 0x03 for Mail and Phone.
		/// </summary>
		public NotifyType(uint inVal)
		{
			mValue = inVal;
		}

		protected NotifyType(eNotifyTag inType)
		{
			mValue = (uint)inType;
		}
	
		public static implicit operator uint(NotifyType inObj)	{ return inObj.Value; }
		
		public static NotifyType[] All 
		{
			get 
			{
				// Builds eight one-bit instances, 0x01 through 0x80, in bit order; like
				// FieldType.All, each call creates new objects.
				NotifyType[] Res = new NotifyType[(int)System.Math.Log((double)eNotifyTag.entLast,2)];
				for(int i = 0; i < System.Math.Log((double)eNotifyTag.entLast,2);i++)
				{
					int val = (int)System.Math.Pow(2,i);
					Res[i] =  new NotifyType((eNotifyTag)val);
				}
				return Res;
			}
		}
		
		public static string GetText(eNotifyTag inType)
		{
			// Turns a single flag into its bit position, e.g. Cust2 = 0x10 gives log2 16 = 4 and
			// so "Cust2"; only one-bit values map to a name.
			return kNotifyTypeStr[(int)System.Math.Log((double)inType,2)];
		}

		
		public uint Value { get { return mValue; } }

		public override string ToString()
		{
			// A whole-number log means a single bit is set: 0x04 gives 2 and "Wap", while 0x05
			// (Mail and Wap) gives about 2.32 and "Mixed".
			double tValLog2 = System.Math.Log(mValue,2);
			if(tValLog2 == ((int)tValLog2))
				return kNotifyTypeStr[(int)tValLog2];						
			else
				return "Mixed";
		}
		
		public bool IsOfType(NotifyType inType)
		{
			// True when the two masks share any bit, so a Mail and Phone instance is of type Mail
			// and also of type Phone.
			return !((inType.Value & mValue) == 0);
		}
		
		public int[] ToIdx()
		{
			ArrayList al = new ArrayList();
			// Collects the positions of set bits among the eight channel bits, e.g. 0x12 (Phone
			// and Cust2) yields [1, 4]; bits at or above entLast are not reported.
			for(int i = 0; i < System.Math.Log((double)eNotifyTag.entLast,2);i++)
			{
				int Inc = (int)System.Math.Pow(2,i);
				if((Inc & mValue) != 0x00)
					al.Add(i);
			}
			return (int[])al.ToArray(typeof(int));
		}
		
		/// <summary>
		/// Reverses ToIdx: [1, 4] gives 2 + 16 = 0x12. Indexes are summed rather than ORed, so a
		/// repeated index such as [1, 1] adds up to 4, which is Wap.
		/// </summary>
		public static NotifyType FromIdx(int[] inIdx)
		{
			uint Sum = 0;
			for(int i = 0; i < inIdx.Length;i++)
				Sum += (uint)System.Math.Pow(2,inIdx[i]);
			return new NotifyType(Sum);
		}
	}
	
	/// <summary>
	/// Describes one field of a substore header; each instance is stored as one Item element in the
	/// XML built by ToXML and read by ToArray.
	/// </summary>
	public class HeaderItem
	{
		[Flags]
		public enum eHeaderItemFlags 
		{
			None = 0x00,
			IsReportVisible = 0x01,
		}
		public string name;
		public string codeName;
		public string oldName;
		public uint notify;
		public FieldType type;
		public bool isTag;
		public bool isName;
		public bool isNum;
		/// <summary>
		/// -1 is the default for indexGroup and originalShadowIdx, both for a new item and when the
		/// XML lacks the attribute.
		/// </summary>
		public int indexGroup = -1;
		public bool isShadow;
		public int originalShadowIdx = -1;
		public HeaderItem.eHeaderItemFlags Flags = eHeaderItemFlags.None;
		public bool isAuxTag;
		public int PropID;

		public HeaderItem()
		{
			
		}
		/// <summary>
		/// Items are equal when their codeName values match ignoring case, and an item also equals
		/// a string holding that codeName; any other object falls back to the base comparison.
		/// </summary>
		public override bool Equals(object obj)
		{
			bool Res = base.Equals (obj);
			if(obj is HeaderItem)
				Res = String.Compare(((HeaderItem)obj).codeName,this.codeName,true) == 0;
			else if(obj is string)
				Res = String.Compare((string)obj,codeName,true) == 0;
				
			return Res;
		}
		
		private static XmlElement ToElement(HeaderItem inItem, XmlDocument inDoc)
		{
			XmlElement Item				= inDoc.CreateElement("Item");
			XmlAttribute Name			= inDoc.CreateAttribute("name");
			XmlAttribute Oldname		= inDoc.CreateAttribute("oldName");
			XmlAttribute CodeName		= inDoc.CreateAttribute("codeName");
			XmlAttribute Notify			= inDoc.CreateAttribute("notify");
			XmlAttribute Type			= inDoc.CreateAttribute("type");
			XmlAttribute Tag			= inDoc.CreateAttribute("isTag");
			XmlAttribute Name2			= inDoc.CreateAttribute("isName");
			XmlAttribute isNum			= inDoc.CreateAttribute("isNum");
			XmlAttribute IndexGroup		= inDoc.CreateAttribute("indexGroup");
			XmlAttribute isShadow		= inDoc.CreateAttribute("isShadow");
			XmlAttribute Flags			= inDoc.CreateAttribute("Flags");
			XmlAttribute isAuxTag		= inDoc.CreateAttribute("isAuxTag");
			XmlAttribute originalShadowIdx = inDoc.CreateAttribute("originalShadowIdx");
			XmlAttribute propID			= inDoc.CreateAttribute("propID");

			Item.Attributes.Append(Name);
			Item.Attributes.Append(Oldname);
			Item.Attributes.Append(CodeName);
			Item.Attributes.Append(Notify);
			Item.Attributes.Append(Type);
			Item.Attributes.Append(Tag);
			Item.Attributes.Append(Name2);
			Item.Attributes.Append(isNum);
			Item.Attributes.Append(IndexGroup);
			Item.Attributes.Append(isShadow);
			Item.Attributes.Append(Flags);
			Item.Attributes.Append(isAuxTag);
			Item.Attributes.Append(originalShadowIdx);
			Item.Attributes.Append(propID);
			
			Name.Value			= inItem.name;
			// A null or empty oldName is written as codeName, so an item read back has oldName
			// equal to codeName when none was set.
			Oldname.Value		= string.IsNullOrEmpty(inItem.oldName) ? inItem.codeName : inItem.oldName;
			CodeName.Value		= inItem.codeName;
			Notify.Value		= inItem.notify.ToString();
			// Type and Flags are written as enum integers and bools as True or False, the forms
			// ToItem parses back.
			Type.Value			= ((int)inItem.type.Value).ToString();
			Tag.Value			= inItem.isTag.ToString();
			Name2.Value			= inItem.isName.ToString();
			isNum.Value			= inItem.isNum.ToString();
			IndexGroup.Value	= inItem.indexGroup.ToString();
			isShadow.Value		= inItem.isShadow.ToString();
			Flags.Value			= ((int)inItem.Flags).ToString();
			isAuxTag.Value		= inItem.isAuxTag.ToString();
			originalShadowIdx.Value	= inItem.originalShadowIdx.ToString();
			propID.Value		= inItem.PropID.ToString();
			return Item;
		}

		private static HeaderItem ToItem(XmlElement inElement)
		{
			HeaderItem Item = new HeaderItem();

			// name, codeName, notify, type, isTag and isName are required: a missing attribute or
			// an unparsable value throws out of ToItem.
			Item.name		= inElement.Attributes["name"].Value;
			if(inElement.Attributes["oldName"] != null)Item.oldName		= inElement.Attributes["oldName"].Value;
			Item.codeName	= inElement.Attributes["codeName"].Value;
			Item.notify		= uint.Parse(inElement.Attributes["notify"].Value);
			
			string val		= inElement.Attributes["type"].Value;
			int Inx			= int.Parse(val);
			// The stored integer indexes FieldType.All, so only 0 to 5 are accepted and any other
			// value throws.
			Item.type		= FieldType.All[Inx];
			Item.isTag		= bool.Parse(inElement.Attributes["isTag"].Value);
			Item.isName		= bool.Parse(inElement.Attributes["isName"].Value);
			// Optional attributes start at their defaults and each is parsed in its own try, so an
			// absent or malformed one keeps its default without affecting the others.
			Item.isNum		= false;
			Item.indexGroup = -1;
			Item.isShadow	= false;
			Item.Flags		= HeaderItem.eHeaderItemFlags.None;
			Item.isAuxTag	= false;
			Item.originalShadowIdx = -1;
			Item.PropID		= 0;
			try { if(inElement.Attributes["isNum"] != null) Item.isNum = bool.Parse(inElement.Attributes["isNum"].Value); }
			catch {}
			try { if(inElement.Attributes["indexGroup"] != null) Item.indexGroup = int.Parse(inElement.Attributes["indexGroup"].Value); }
			catch {}
			try { if(inElement.Attributes["isShadow"] != null) Item.isShadow = bool.Parse(inElement.Attributes["isShadow"].Value); }
			catch {}
			try { if(inElement.Attributes["Flags"] != null) Item.Flags = (HeaderItem.eHeaderItemFlags)int.Parse(inElement.Attributes["Flags"].Value); }
			catch {}
			try { if(inElement.Attributes["isAuxTag"] != null) Item.isAuxTag = bool.Parse(inElement.Attributes["isAuxTag"].Value); }
			catch {}
			try { if(inElement.Attributes["originalShadowIdx"] != null) Item.originalShadowIdx = int.Parse(inElement.Attributes["originalShadowIdx"].Value); }
			catch {}
			try { if(inElement.Attributes["propID"] != null) Item.PropID = int.Parse(inElement.Attributes["propID"].Value); }
			catch {}
			return Item;
		}
		
		public static HeaderItem[] ToArray(string inXML)
		{
			XmlDocument Doc					= new XmlDocument();
			XmlNodeList Nodes				= null;
			ArrayList Col					= new ArrayList();
			// With no resolver, loading does not fetch external DTDs or entities referenced by the
			// XML.
			Doc.XmlResolver					= null;
			Doc.LoadXml(inXML);
			XmlElement Items				= (XmlElement)Doc.GetElementsByTagName("Items")[0];
			// Every Item element anywhere in the document is read, not only children of Items;
			// malformed XML makes LoadXml throw to the caller.
			Nodes							= Doc.GetElementsByTagName("Item");
			// An item that fails to parse ends the loop, and only the items parsed before it are
			// returned.
			try
			{
				for(int i = 0; i < Nodes.Count;i++)
				{
					HeaderItem hi			=  ToItem((XmlElement)Nodes[i]);
					if(hi != null)
						Col.Add(hi);
				}
			}
			catch{}
			return (HeaderItem[])Col.ToArray(typeof(HeaderItem));
		}
		
		public static string ToXML(HeaderItem[] inArray)
		{
			XmlDocument Doc = new XmlDocument();
			XmlElement Wrapper;
			
			// The output is an XML declaration (1.0, UTF-8, standalone) followed by one Items root
			// with an Item per array entry, in array order.
			XmlDeclaration Decl = Doc.CreateXmlDeclaration("1.0",null,null);
			Decl.Encoding = "UTF-8";
			Decl.Standalone = "yes";
			Doc.AppendChild(Decl);
			Wrapper			= Doc.CreateElement("","Items","");
			for(int i = 0; i < inArray.Length;i++)
				Wrapper.AppendChild(ToElement(inArray[i],Doc));
			Doc.AppendChild(Wrapper);
			return Doc.InnerXml;
		}

		/// <summary>
		/// Field-by-field copy; the FieldType reference is shared with the source, and FieldType
		/// exposes no way to change its value.
		/// </summary>
		public HeaderItem Copy()
		{
			HeaderItem ret	= new HeaderItem();
			ret.name		= this.name;
			ret.oldName		= this.oldName;
			ret.codeName	= this.codeName;
			ret.notify		= this.notify;
			ret.type		= this.type;
			ret.isTag		= this.isTag;
			ret.isName		= this.isName;
			ret.isNum		= this.isNum;
			ret.indexGroup	= this.indexGroup;
			ret.isShadow	= this.isShadow;
			ret.Flags		= this.Flags;
			ret.isAuxTag	= this.isAuxTag;
			ret.originalShadowIdx	= this.originalShadowIdx;
			ret.PropID		= this.PropID;
			return ret;
		}

		public override string ToString()
		{
			return string.Format("Name: {0} CodeName:{1} Type: {2}",name,codeName,type);
		}
	}
	#endregion

	/// <summary>
	/// SubStore info.
	/// </summary>
	public class SubStore
	{
		/// <summary>
		/// All three fields default to the same string, so a new SubStore already has matching Name
		/// and SubStoreID.
		/// </summary>
		public string Name = "STGFree";			//this is what appears on the webpage
		/// <summary>
		/// THE IMPLICATION BETWEEN THE CLIENT AND SERVER SIDES ASSUMES THAT THIS IS BE THE SAME AS SUBSTORE NAME!
		/// </summary>
		public string SubStoreID =  "STGFree";	//this is what's used to reference the substore
		public string StoreID =  "STGFree";		//this is what's used to reference the substore

		public SubStore()
		{
		}
	}
	/// <summary>
	/// Combines store queries with the INotifier and ITriggerHandler contracts, so one
	/// implementation must provide all of them plus the IServerSideDll members.
	/// </summary>
	public interface ISubjectStore : INotifier, ITriggerHandler
	{
		HeaderItem[] GetHeader(string inSubStoreID);
		DataTable GetSubjects(string inSubStoreID);//get a list of subjects.
		DataTable GetSubject(string inSubStoreID, object inUserTag);
		SubStore [] GetSubStores();
		/// <summary>
		/// Per the INotifier documentation, function code 2 returns the fields of the current logic
		/// store, the layout a notifier receives as inSubjectFields.
		/// </summary>
		object LogicStoreFunction(int inFuncCode, object[] inParams);//for substore primarily, but other store management functions can be placed here
	}
}

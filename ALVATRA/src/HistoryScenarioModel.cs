/*
 * Holds rule data per hierarchy column, plus sample data, keyed by integers, in two forms. Model
 * classes use dictionaries for use in code. Ser classes hold the same data as lists of key/value
 * items with public parameterless constructors, the shape XmlSerializer can handle. Each model
 * type has a constructor taking its Ser twin, and each Ser type has one taking its model, so
 * converting a whole tree walks HierarchyRules, HierarchyRulesItem and ObjRules (or their Ser
 * forms) top down. Abstract bases hold the scalar fields that both forms copy.
 */
using System.Collections.Generic;
using ALVATRA;
using System.Xml.Serialization;
using Lorbenix.GenericLib;

namespace ALVATRA
{
    /// <summary>
    /// Column positions shared by both forms, each defaulting to -1 until a constructor or
    /// conversion sets them.
    /// </summary>
    public abstract class HierarchyRulesItemAbs
    {
        public int HierarchyColumnIndex = -1;
        public int HierarchyColumnNameIndex = -1;
    }
    public class HierarchyRulesItem : HierarchyRulesItemAbs
    {
        /// <summary>
        /// Rules keyed by integer; both conversions carry each key over unchanged.
        /// </summary>
        public Dictionary<int, ObjRules> DicRules;
        public HierarchyRulesItem(int inHierarchyColumnIndex, int inHierarchyColumnNameIndex)
        {
            DicRules = new Dictionary<int, ObjRules>();
            HierarchyColumnIndex = inHierarchyColumnIndex;
            HierarchyColumnNameIndex = inHierarchyColumnNameIndex;
        }

        /// <summary>
        /// Converts from the Ser form: a key repeated in the list makes Dictionary.Add throw
        /// ArgumentException, and a null DicRules list, as left by the Ser parameterless
        /// constructor, throws when enumerated.
        /// </summary>
        public HierarchyRulesItem(SerHierarchyRulesItem inSerHierarchyRulesItem)
        {
            HierarchyColumnIndex = inSerHierarchyRulesItem.HierarchyColumnIndex;
            HierarchyColumnNameIndex = inSerHierarchyRulesItem.HierarchyColumnNameIndex;
            DicRules = new Dictionary<int, ObjRules>();
            foreach (RulesListItm dicRules in inSerHierarchyRulesItem.DicRules)
            {
                ObjRules objRules = new ObjRules(dicRules.Value);
                DicRules.Add(dicRules.Key, objRules);
            }
        }
    }

    /// <summary>
    /// List form of HierarchyRulesItem; the parameterless constructor leaves DicRules null until it
    /// is filled.
    /// </summary>
    public class SerHierarchyRulesItem : HierarchyRulesItemAbs
    {
        public List<RulesListItm> DicRules;

        public SerHierarchyRulesItem()
        {
        }

        /// <summary>
        /// Entries are written in dictionary enumeration order, each ObjRules becoming a
        /// SerObjRules wrapped in a RulesListItm.
        /// </summary>
        public SerHierarchyRulesItem(HierarchyRulesItem inHierarchyRulesItem)
        {
            HierarchyColumnIndex = inHierarchyRulesItem.HierarchyColumnIndex;
            HierarchyColumnNameIndex = inHierarchyRulesItem.HierarchyColumnNameIndex;
            DicRules = new List<RulesListItm>();
            foreach (var dicRules in inHierarchyRulesItem.DicRules)
            {
                SerObjRules serObjRules = new SerObjRules(dicRules.Value);
                RulesListItm rulesListItm = new RulesListItm(dicRules.Key, serObjRules);
                DicRules.Add(rulesListItm);
            }
        }
    }

    /// <summary>
    /// Counters shared by both rule forms: Used starts at 0 and the other integers at -1, which the
    /// ObjRules checks read as not set.
    /// </summary>
    public abstract class ObjRulesAbs
    {
        public int Used;
        public int Requested = -1;
        public int MaxByConstraint = -1;
        public int ConstraintID = -1;
        public int RequirementID = -1;
        public string Name = string.Empty;
    }

    public class ObjRules : ObjRulesAbs
    {
        public Dictionary<int, int> Relations = new Dictionary<int, int>();
        
        /// <summary>
        /// Keeps the caller's dictionary itself rather than a copy, so later changes through either
        /// reference are seen by both; counters keep their defaults.
        /// </summary>
        public ObjRules(Dictionary<int, int> inRelation, string inName)
        {
            Relations = inRelation;
            Name = inName;
        }

        /// <summary>
        /// Relations already holds the empty dictionary from its initializer, so entries go into a
        /// fresh dictionary; a repeated key in the list throws ArgumentException.
        /// </summary>
        public ObjRules(SerObjRules inSerObjRules)
        {
            Requested = inSerObjRules.Requested;
            MaxByConstraint = inSerObjRules.MaxByConstraint;
            Used = inSerObjRules.Used;
            ConstraintID = inSerObjRules.ConstraintID;
            RequirementID = inSerObjRules.RequirementID;
            Name = inSerObjRules.Name;
            foreach (RelationsListItm relationsListItm in inSerObjRules.Relations)
            {
                Relations.Add(relationsListItm.Key, relationsListItm.Value);
            }
        }

        /// <summary>
        /// True only when a maximum is set and reached: MaxByConstraint 5 with Used 5 gives true,
        /// while MaxByConstraint -1 gives false for any Used.
        /// </summary>
        public bool IsReachedMaxValue()
        {
            return MaxByConstraint != -1 && Used >= MaxByConstraint;
        }
        /// <summary>
        /// An unset request (-1) counts as met; otherwise Requested 3 with Used 2 gives false and
        /// Used 3 gives true.
        /// </summary>
        public bool IsReachedDesiredValue()
        {
            return Requested == -1 || Used >= Requested;
        }
    }

    public class SerObjRules : ObjRulesAbs
    {
        public List<RelationsListItm> Relations = new List<RelationsListItm>();

        public SerObjRules()
        {
        }

        /// <summary>
        /// Copies every scalar field and turns each Relations entry into a RelationsListItm in
        /// dictionary enumeration order.
        /// </summary>
        public SerObjRules(ObjRules inObjRules)
        {
            Requested = inObjRules.Requested;
            MaxByConstraint = inObjRules.MaxByConstraint;
            Used = inObjRules.Used;
            ConstraintID = inObjRules.ConstraintID;
            RequirementID = inObjRules.RequirementID;
            Name = inObjRules.Name;
            foreach (var relations in inObjRules.Relations)
            {
                RelationsListItm relationsListItm = new RelationsListItm(relations.Key, relations.Value);
                Relations.Add(relationsListItm);
            }
        }
    }

    public class HierarchyRules
    {
        public Dictionary<int, HierarchyRulesItem> hierarchyRulesItemDic;
        
        public HierarchyRules()
        {
            hierarchyRulesItemDic = new Dictionary<int, HierarchyRulesItem>();
        }

        /// <summary>
        /// Holds the caller's dictionary rather than a copy, so changes through either reference
        /// are shared.
        /// </summary>
        public HierarchyRules(Dictionary<int, HierarchyRulesItem> inhierarchyRulesItemDic)
        {
            hierarchyRulesItemDic = inhierarchyRulesItemDic;
        }

        /// <summary>
        /// Rebuilds each nested item through the HierarchyRulesItem constructor that takes the Ser
        /// form; a key repeated in the list throws ArgumentException.
        /// </summary>
        public HierarchyRules(SerHierarchyRules inSerHierarchyRules)
        {
            hierarchyRulesItemDic = new Dictionary<int, HierarchyRulesItem>();
            foreach (HierarchyRulesListItm hierarchyRulesListItm in inSerHierarchyRules.hierarchyRulesItemDic)
            {
                HierarchyRulesItem hierarchyRulesItem = new HierarchyRulesItem(hierarchyRulesListItm.Value);
                hierarchyRulesItemDic.Add(hierarchyRulesListItm.Key, hierarchyRulesItem);
            }
        }
    }

    public class SerHierarchyRules
    {
        public List<HierarchyRulesListItm> hierarchyRulesItemDic;

        public SerHierarchyRules()
        {
        }

        /// <summary>
        /// Converts every item to its Ser form and wraps it with its key, keeping dictionary
        /// enumeration order.
        /// </summary>
        public SerHierarchyRules(HierarchyRules inHierarchyRules)
        {
            hierarchyRulesItemDic = new List<HierarchyRulesListItm>();
            foreach (var hierarchyRulesItem in inHierarchyRules.hierarchyRulesItemDic)
            {
                SerHierarchyRulesItem serHierarchyRulesItem = new SerHierarchyRulesItem(hierarchyRulesItem.Value);
                HierarchyRulesListItm hierarchyRulesListItm = new HierarchyRulesListItm(hierarchyRulesItem.Key, serHierarchyRulesItem);
                hierarchyRulesItemDic.Add(hierarchyRulesListItm);
            }
        }
    }

    /// <summary>
    /// Only the containers change between DataInfos and SerDataInfos; the SampleDataInfos values
    /// are passed across with no conversion.
    /// </summary>
    public class DataInfos
    {
        public Dictionary<int, SampleDataInfos> dataInfosDic;
        
        public DataInfos()
        {
            dataInfosDic = new Dictionary<int, SampleDataInfos>();
        }

        public DataInfos(Dictionary<int, SampleDataInfos> indataInfosDic)
        {
            dataInfosDic = indataInfosDic;
        }
        public DataInfos(SerDataInfos inSerDataInfos)
        {
            dataInfosDic = new Dictionary<int, SampleDataInfos>();
            foreach (DataInfosListItm dataInfosListItm in inSerDataInfos.dataInfosDic)
            {
                dataInfosDic.Add(dataInfosListItm.Key, dataInfosListItm.Value);
            }
        }
    }

    public class SerDataInfos
    {
        public List<DataInfosListItm> dataInfosDic;

        public SerDataInfos()
        {
        }

        public SerDataInfos(DataInfos inDataInfos)
        {
            dataInfosDic = new List<DataInfosListItm>();
            foreach (var dataInfos in inDataInfos.dataInfosDic)
            {
                DataInfosListItm dataInfosListItm = new DataInfosListItm(dataInfos.Key, dataInfos.Value);
                dataInfosDic.Add(dataInfosListItm);
            }
        }
    }

    /// <summary>
    /// Each of these item types holds one dictionary entry for the Ser forms; the parameterless
    /// constructors leave Key and Value at their defaults.
    /// </summary>
    public class RelationsListItm
    {
        public int Key;
        public int Value;

        public RelationsListItm()
        {
        }

        public RelationsListItm(int inKey, int inValue)
        {
            Key = inKey;
            Value = inValue;
        }
    }

    public class RulesListItm
    {
        public int Key;
        public SerObjRules Value;
        
        public RulesListItm()
        {
        }

        public RulesListItm(int inKey, SerObjRules inValue)
        {
            Key = inKey;
            Value = inValue;
        }
    }

    public class HierarchyRulesListItm
    {
        public int Key;
        public SerHierarchyRulesItem Value;
        public HierarchyRulesListItm()
        {
        }

        public HierarchyRulesListItm(int inKey, SerHierarchyRulesItem inValue)
        {
            Key = inKey;
            Value = inValue;
        }
    }

    public class DataInfosListItm
    {
        public int Key;
        public SampleDataInfos Value;

        public DataInfosListItm()
        {
        }

        public DataInfosListItm(int inKey, SampleDataInfos inValue)
        {
            Key = inKey;
            Value = inValue;
        }
    }
}

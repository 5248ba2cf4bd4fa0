/*
 * Builds a quota-driven sample of rows from a DataTable whose columns hold integer codes for each
 * level of a location hierarchy. InitData shuffles a copy of the data and creates one ObjRules per
 * distinct code at each level. It removes rows whose history counts already reach a time
 * constraint, then stamps requested and maximum counts from requirements and constraints onto the
 * rules. CreateSample walks the shuffled rows from the lowest level up, taking a row only while no
 * level it belongs to is at its maximum, and counts each taken row against every level. Init runs
 * the same preparation and returns the rules and row infos as strings that GetNewRow and
 * GetSampleStatus deserialize. Most methods return a success flag and report problems through
 * outErrors, catching exceptions rather than letting them escape.
 */
using System;
using System.Data;
using System.Reflection;
using System.Text;
using System.Collections.Generic;

namespace ALVATRA
{
public class UtilsSample
{

    /// <summary>
    /// Column names read from every history DataTable in InitData: Code is compared with a row's
    /// value at the constraint's level, and Count is how many times that value was already used;
    /// both cells are unboxed with (int), so they must hold Int32 values.
    /// </summary>
    public const string kColNameCode = "Code";
    public const string kColNameCount = "Count";

    /// <summary>
    /// Message templates; those with a {0} placeholder are filled by string.Format with the nested
    /// error text of a called step or with the full exception text.
    /// </summary>
    private const string k_SerializeObjectToStringHasFailedHierarchyRules = "Init: SerializeObjectToString has failed hierarchyRulesItemDic";
    private const string k_SerializeObjectToStringHasFailedDataInfosDic = "Init: SerializeObjectToString has failed dataInfosDic";
    private const string k_DeSerializeObjectToStringHasFailedHierarchyRules = "GetNewRow: DeSerializeObjectToString has failed hierarchyRulesItemDic";
    private const string k_DeSerializeObjectToStringHasFailedDataInfosDic = "GetNewRow: DeSerializeObjectToString has failed dataInfosDic";
    private const string k_InitDataHasFailed = "Init: InitData has failed. Errors[{0}]";
    private const string k_InitException = "Init: exception: [{0}]";
    private const string k_GetNewRowScrambleDataTableRowsHasFailedErrors = "GetNewRow: ScrambleDataTableRows has failed. Errors[{0}]";
    private const string k_GetNewRowGetSampleStatusHasFailedErrors = "GetNewRow: GetSampleStatus has failed. Errors[{0}]";
    private const string k_GetNewRowException = "GetNewRow: Exception[{0}]";
    private const string k_IsAllRequirementsFilledException = "IsAllRequirementsFilled: Exception[{0}]";
    private const string k_CreateSampleInitDataHasFailedErrors = "CreateSample: InitData has failed. Errors[{0}]";
    private const string k_NotAllRequirementsFilledNonFilledRequirements = "Not all requirements filled. Non filled requirements:{0}";
    private const string k_CreateSampleException = "CreateSample: Exception[{0}]";

    /// <summary>
    /// Runs InitData and then serializes the resulting hierarchy rules and per-row infos into
    /// strings through the wrapper types SerHierarchyRules and SerDataInfos, the same types
    /// GetNewRow and GetSampleStatus deserialize. outBadDueToHisoryIDS receives the location IDs
    /// InitData removed because their history count reached a time constraint's Max. Row infos are
    /// serialized only after the rules serialized successfully.
    /// </summary>
    public static bool Init( DataTable inData,
                             string inLocationIDColumn,
                             SOHierarchyItem[] inHierarchy,
                             SORequirement[] inRequirements,
                             SOConstraint[] inConstraints,
                             Dictionary<int, DataTable> inHistoryDictionary,
                             out int[] outBadDueToHisoryIDS,
                             out string outSerializedRulesDictionary,
                             out string outSerializedInfoDictionary,
                             out string outErrors )
    {

        // Outputs get empty defaults first, so the early return after a failed InitData and the
        // catch both leave every out parameter assigned.
        bool wasOK = false;

        outBadDueToHisoryIDS = new int[0];
        outSerializedRulesDictionary = string.Empty;
        outSerializedInfoDictionary = string.Empty;
        outErrors = string.Empty;


        try
        {
            DataTable dataCopy = null;
            HierarchyRules hierarchyRulesItemDic = new HierarchyRules();
            DataInfos dataInfosDic = new DataInfos();
            int outLowestLevelColumnIndex = -1;


            // InitData replaces the dictionary field inside the HierarchyRules wrapper directly
            // through an out argument, so the wrapper is then ready to be passed whole to
            // SerHierarchyRules.
            if ( !InitData( inData, inLocationIDColumn, inHierarchy, inRequirements, inConstraints, inHistoryDictionary, out dataCopy,
                            out hierarchyRulesItemDic.hierarchyRulesItemDic, out dataInfosDic.dataInfosDic, out outBadDueToHisoryIDS,
                            out outLowestLevelColumnIndex, out outErrors ) )
            {
                // InitData's own message, which names the inner step that failed, is wrapped so
                // the caller also sees that Init was the entry point.
                outErrors = string.Format( k_InitDataHasFailed, outErrors );
                return wasOK;
            }

            SerHierarchyRules tempSerHierarchyRules = new SerHierarchyRules( hierarchyRulesItemDic );

            if ( !Lorbenix.GenericLib.GenSerializer.SerializeObjectToString( tempSerHierarchyRules, out outSerializedRulesDictionary ) )
            {
                outErrors = string.Format( k_CreateSampleInitDataHasFailedErrors, "Error calling function: SerializeObjectToString on GenSerializer" );
            }
            else
            {
                SerDataInfos tempDataInfos = new SerDataInfos( dataInfosDic );

                if ( !Lorbenix.GenericLib.GenSerializer.SerializeObjectToString( tempDataInfos, out outSerializedInfoDictionary ) )
                {
                    outErrors = string.Format( k_CreateSampleInitDataHasFailedErrors, "Error calling function: SerializeObjectToString on GenSerializer" );
                }
                wasOK = true;
            }
        }
        catch ( Exception exc )
        {
            // Exceptions are not rethrown; the full exception text goes into outErrors and the
            // method returns false.
            outErrors = string.Format( k_InitException, exc.ToString() );
        }

        return wasOK;
    }




    /// <summary>
    /// Restores the state Init produced. The info string and the rules string are each deserialized
    /// only when non-empty. An info string that fails to deserialize ends the call with the
    /// defaults set below still in place.
    /// </summary>
    public static bool GetNewRow( DataTable inAllTheData,
                                  SOHierarchyItem[] inHierarchy,
                                  SORequirement[] inRequirements,
                                  string inLocationIDColumn,
                                  string inSerializedRulesDictionary,
                                  string inSerializedInfoDictionary,
                                  int[] inBadDueToHisoryIDS,
                                  int[] inInSample,
                                  int[] inUnwantedRowsIDs,
                                  out bool outIsAllRequirementsFilled,
                                  out int outNewRowID,
                                  out string outErrors )
    {

        // Defaults returned on every early exit and after an exception: no row ID and no claim
        // that requirements are filled.
        bool wasOK = false;
        outErrors = string.Empty;
        outNewRowID = -1;
        outIsAllRequirementsFilled = false;

        try
        {
            if ( !string.IsNullOrEmpty( inSerializedInfoDictionary ) )
            {
                SerDataInfos tempSerDataInfos = null;

                if ( !Lorbenix.GenericLib.GenSerializer.DeSerializeObjectFromString( inSerializedInfoDictionary, out tempSerDataInfos ) )
                {
                    return wasOK;
                }
                DataInfos dataInfosDic = new DataInfos( tempSerDataInfos );
            }

            HierarchyRules hierarchyRulesItemDic = new HierarchyRules();

            if ( !string.IsNullOrEmpty( inSerializedRulesDictionary ) )
            {
                SerHierarchyRules tempSerHierarchyRules = null;

                // A rules string that fails to deserialize does not end the call; the empty
                // HierarchyRules created above stays in place.
                if ( Lorbenix.GenericLib.GenSerializer.DeSerializeObjectFromString( inSerializedRulesDictionary, out tempSerHierarchyRules ) )
                {
                    hierarchyRulesItemDic = new HierarchyRules( tempSerHierarchyRules );
                }
            }
        }
        catch ( Exception exc )
        {
            outErrors = string.Format( k_GetNewRowException, exc.ToString() );
        }

        return wasOK;
    }

    ////////////////////////////////////////////////////////////

    private static bool IsAllRequirementsFilled( SORequirement[] inRequirements,
                                                Dictionary<int, HierarchyRulesItem> inDicRules,
                                                out bool outIsAllRequirementsFilled,
                                                out DataTable outStatusDT,
                                                out string outErrors )
    {

        // Reports, for each ObjRules at every hierarchy level, whether IsReachedDesiredValue
        // holds, by matching its RequirementID to the first SORequirement with the same ID and
        // adding one status row plus one summary line for it. outIsAllRequirementsFilled starts
        // true and turns false when any rule falls short, even if inRequirements is null and no
        // rows are written. An empty rules dictionary leaves it true. Rules whose RequirementID
        // matches no requirement, such as those set to -1 by a constraint, add no row.
        bool wasOK = false;
        outIsAllRequirementsFilled = true;
        outErrors = string.Empty;

        // Fixed nine-column schema; one row is added per rule that maps to a requirement, so
        // several rows share a RequirementID when a requirement covers many values at its level.
        outStatusDT = new DataTable();
        outStatusDT.Columns.Add( "RequirementID", typeof( int ) );
        outStatusDT.Columns.Add( "RequirementName", typeof( string ) );
        outStatusDT.Columns.Add( "Status", typeof( string ) );
        outStatusDT.Columns.Add( "Required", typeof( int ) );
        outStatusDT.Columns.Add( "Used", typeof( int ) );
        outStatusDT.Columns.Add( "HierarchyName", typeof( string ) );
        outStatusDT.Columns.Add( "Name", typeof( string ) );
        outStatusDT.Columns.Add( "FilterHierarchyItemName", typeof( string ) );
        outStatusDT.Columns.Add( "FilterValue", typeof( int ) );

        try
        {
            StringBuilder sb = new StringBuilder();

            foreach ( KeyValuePair<int, HierarchyRulesItem> itemDic in inDicRules )
            {
                foreach ( KeyValuePair<int, ObjRules> rules in itemDic.Value.DicRules )
                {
                    if ( !rules.Value.IsReachedDesiredValue() )
                    {
                        outIsAllRequirementsFilled = false;

                        if ( inRequirements != null )
                        {
                            foreach ( SORequirement req in inRequirements )
                            {
                                if ( req.ID == rules.Value.RequirementID )
                                {
                                    DataRow dr = outStatusDT.NewRow();
                                    dr["RequirementName"] = req.RequirementName;
                                    dr["RequirementID"] = req.ID;
                                    dr["Required"] = req.Desired;
                                    dr["Used"] = rules.Value.Used;
                                    dr["Name"] = rules.Value.Name;
                                    dr["HierarchyName"] = req.HierarchyItemName;
                                    dr["Status"] = "Not fulfilled";

                                    // A FilterHierarchyItemID of -1 means the requirement applies
                                    // to every value at its level, so the row shows None and -1
                                    // instead of a filter name and value.
                                    if ( req.FilterHierarchyItemID == -1 )
                                    {
                                        dr["FilterHierarchyItemName"] = "None";
                                        dr["FilterValue"] = -1;
                                    }
                                    else
                                    {
                                        dr["FilterHierarchyItemName"] = req.FilterHierarchyItemName;
                                        dr["FilterValue"] = req.FilterValue;
                                    }

                                    outStatusDT.Rows.Add( dr );

                                    sb.Append( string.Format( "Not fulfilled: Name[{2}], [{0}], Used[{1}];\n", req.RequirementName, rules.Value.Used, rules.Value.Name ) );
                                    // Stops at the first requirement with a matching ID, so a
                                    // repeated requirement ID still yields one row per rule.
                                    break;
                                }
                            }
                        }
                    }
                    else if ( inRequirements != null )
                    {
                        // Same row layout as the unmet branch above, but marked Fulfilled.
                        foreach ( SORequirement req in inRequirements )
                        {
                            if ( req.ID == rules.Value.RequirementID )
                            {
                                DataRow dr = outStatusDT.NewRow();
                                dr["RequirementName"] = req.RequirementName;
                                dr["RequirementID"] = req.ID;
                                dr["Required"] = req.Desired;
                                dr["Used"] = rules.Value.Used;
                                dr["Name"] = rules.Value.Name;
                                dr["HierarchyName"] = req.HierarchyItemName;
                                dr["Status"] = "Fulfilled";

                                if ( req.FilterHierarchyItemID == -1 )
                                {
                                    dr["FilterHierarchyItemName"] = "None";
                                    dr["FilterValue"] = -1;
                                }
                                else
                                {
                                    dr["FilterHierarchyItemName"] = req.FilterHierarchyItemName;
                                    dr["FilterValue"] = req.FilterValue;
                                }

                                outStatusDT.Rows.Add( dr );

                                sb.Append( string.Format( "Fulfilled: Name[{2}], [{0}], Used[{1}];\n", req.RequirementName, rules.Value.Used, rules.Value.Name ) );
                                break;
                            }
                        }
                    }
                }
            }

            // The readable summary of fulfilled and unmet rules is returned through outErrors even
            // though the call succeeded.
            outErrors = sb.ToString();
            wasOK = true;
        }
        catch ( Exception exc )
        {
            outErrors = string.Format( k_IsAllRequirementsFilledException, exc.ToString() );
        }

        return wasOK;
    }

    ////////////////////////////////////////////////////////////

    public bool CreateSample( DataTable inData,
                              string inLocationIDColumn,
                              SOHierarchyItem[] inHierarchy,
                              SORequirement[] inRequirements,
                              SOConstraint[] inConstraints,
                              Dictionary<int, DataTable> inHistoryDictionary,
                              out bool outIsSampleCreated,
                              out DataTable outSampleDT,
                              out SampleData[] outSample,
                              out SampleDataInfos[] outInfos,
                              out string outSerializedRulesDictionary,
                              out string outErrors )
    {

        // Builds a complete sample in one call. InitData prepares a shuffled copy and the quota
        // rules, and rows are then moved from that copy into outSampleDT. Because the copy is
        // shuffled with Random, two calls with the same input can select different rows. A true
        // return means only that no step failed. outIsSampleCreated is true, and outSample and
        // outInfos are filled, only when every rule reached its desired count.
        bool wasOK = false;
        outErrors = string.Empty;
        outSampleDT = null;
        outSample = new SampleData[0];
        outInfos = new SampleDataInfos[0];
        outIsSampleCreated = false;
        outSerializedRulesDictionary = string.Empty;

        try
        {
            DataTable dataCopy = null;
            HierarchyRules hierarchyRulesItemDic = new HierarchyRules();
            Dictionary<int, SampleDataInfos> DataInfosDic = null;
            int[] outBadDueToHisoryIDS = null;
            int outLowestLevelColumnIndex = -1; //to store the column index of the lowest level in the data, we'll use this index as the identifier

            if ( !InitData( inData, inLocationIDColumn, inHierarchy, inRequirements, inConstraints, inHistoryDictionary,
                            out dataCopy, out hierarchyRulesItemDic.hierarchyRulesItemDic, out DataInfosDic,
                            out outBadDueToHisoryIDS, out outLowestLevelColumnIndex, out outErrors ) )
            {
                outErrors = string.Format( k_CreateSampleInitDataHasFailedErrors, outErrors );
                return wasOK;
            }

            // The rules are serialized before selection starts, so outSerializedRulesDictionary
            // holds the Used counts as InitData left them, not the counts after this sample was
            // drawn.
            SerHierarchyRules tempSerHierarchyRules = new SerHierarchyRules( hierarchyRulesItemDic );

            if ( !Lorbenix.GenericLib.GenSerializer.SerializeObjectToString( tempSerHierarchyRules, out outSerializedRulesDictionary ) )
            {
                outErrors = string.Format( k_CreateSampleInitDataHasFailedErrors, "Error calling function: SerializeObjectToString on GenSerializer" );
            }
            else if ( String.IsNullOrEmpty( outSerializedRulesDictionary ) )
            {
                // An empty serialized string is treated as the same failure as a false return from
                // the serializer.
                outErrors = string.Format( k_CreateSampleInitDataHasFailedErrors, "Error calling function: SerializeObjectToString on GenSerializer" );
            }
            else
            {
                // Clone copies the schema only, so the sample table starts empty with the same
                // columns as the data.
                outSampleDT = dataCopy.Clone();

                // Levels are visited from the last hierarchy item, the lowest level, up to the
                // first. Lowest-level quotas therefore claim rows before higher levels look at
                // what remains, and a row taken at one level is removed from dataCopy, so no later
                // level sees it.
                for ( int i = inHierarchy.Length - 1; i >= 0; i-- )
                {
                    // InitData created a rule for every code present in each level's column before
                    // removing any rows, so each remaining row's code has an entry here.
                    Dictionary<int, ObjRules> dicRulesCol = hierarchyRulesItemDic.hierarchyRulesItemDic[inHierarchy[i].ID].DicRules;
                    int colIndex = hierarchyRulesItemDic.hierarchyRulesItemDic[inHierarchy[i].ID].HierarchyColumnIndex;

                    // Walks rows backwards because a taken row is removed from dataCopy; going
                    // from the end keeps the indexes of rows not yet visited unchanged.
                    for ( int j = dataCopy.Rows.Count - 1; j >= 0; j-- )
                    {
                        bool wasQueried = false;
                        // The row's value at this level is unboxed with (int); a cell of another
                        // type throws, and the catch reports it.
                        ObjRules rules = dicRulesCol[( int )dataCopy.Rows[j][colIndex]];

                        //Condition the first part of the expression
                        if ( !rules.IsReachedDesiredValue() )
                        {
                            //If we dont meet the query, we look in history (do the constraint)
                            if ( !rules.IsReachedMaxValue() )
                            {
                                // A rule still short of its desired count and below its maximum
                                // makes the row a candidate; a rule that already reached its
                                // desired count skips the row at this level without any record.
                                wasQueried = true;
                            }
                            else
                            {
                                // A rule short of its desired count but already at its maximum
                                // cannot take the row. The location ID is recorded once in
                                // DataInfosDic with that rule's constraint and requirement IDs,
                                // and the first record for an ID is kept.
                                if ( !DataInfosDic.ContainsKey( ( int )dataCopy.Rows[j][inLocationIDColumn] ) )
                                {
                                    SampleDataInfos temp = new SampleDataInfos( ( int )dataCopy.Rows[j][inLocationIDColumn], string.Empty, rules.ConstraintID, rules.RequirementID );
                                    DataInfosDic.Add( ( int )dataCopy.Rows[j][inLocationIDColumn], temp );
                                }
                            }
                        }

                        //Condition the third part of the expression
                        if ( wasQueried )
                        {
                            // A candidate must also fit every level. If the row's rule at any
                            // level has reached its maximum, the row is rejected and recorded with
                            // that level's IDs. For example, a row whose lowest-level rule still
                            // needs two more is refused when the rule for its first-level value is
                            // already at its maximum.
                            foreach ( KeyValuePair<int, HierarchyRulesItem> itemDic in hierarchyRulesItemDic.hierarchyRulesItemDic )
                            {
                                rules = itemDic.Value.DicRules[( int )dataCopy.Rows[j][itemDic.Value.HierarchyColumnIndex]];
                                if ( rules.IsReachedMaxValue() )
                                {
                                    wasQueried = false;

                                    if ( !DataInfosDic.ContainsKey( ( int )dataCopy.Rows[j][inLocationIDColumn] ) )
                                    {
                                        SampleDataInfos temp = new SampleDataInfos( ( int )dataCopy.Rows[j][inLocationIDColumn], string.Empty, rules.ConstraintID, rules.RequirementID );
                                        DataInfosDic.Add( ( int )dataCopy.Rows[j][inLocationIDColumn], temp );
                                    }

                                    break;
                                }
                            }
                        }

                        //Insert the index (in to the sample) if it passed all qouta conditions
                        if ( wasQueried )
                        {
                            // Taking a row increments Used on its rule at every level, and that
                            // count is what later maximum and desired checks on other rows read.
                            foreach ( KeyValuePair<int, HierarchyRulesItem> itemDic in hierarchyRulesItemDic.hierarchyRulesItemDic )
                            {
                                ObjRules rules2 = itemDic.Value.DicRules[( int )dataCopy.Rows[j][itemDic.Value.HierarchyColumnIndex]];
                                rules2.Used++;
                            }

                            // ImportRow copies the row into the sample before it is removed, so
                            // dataCopy ends up holding only the rows that were not taken.
                            outSampleDT.ImportRow( dataCopy.Rows[j] );
                            dataCopy.Rows.Remove( dataCopy.Rows[j] );
                        }
                    }
                }

                // Every rule at every level must have reached its desired count for the sample to
                // count as created. The dictionary serves as a set, so each unmet requirement ID
                // is named once in the message.
                bool isAllRequirementsFilled = true;
                StringBuilder sb = new StringBuilder();
                Dictionary<int, bool> dicNONFulfilledRequirements = new Dictionary<int, bool>();

                foreach ( KeyValuePair<int, HierarchyRulesItem> itemDic in hierarchyRulesItemDic.hierarchyRulesItemDic )
                {
                    foreach ( KeyValuePair<int, ObjRules> rules in itemDic.Value.DicRules )
                    {
                        if ( !rules.Value.IsReachedDesiredValue() )
                        {
                            isAllRequirementsFilled = false;

                            // A rule whose RequirementID is -1 adds the key -1 and matches no
                            // requirement, so it contributes no name to the message.
                            if ( !dicNONFulfilledRequirements.ContainsKey( rules.Value.RequirementID ) )
                            {
                                dicNONFulfilledRequirements.Add( rules.Value.RequirementID, false );

                                foreach ( SORequirement req in inRequirements )
                                {
                                    if ( req.ID == rules.Value.RequirementID )
                                    {
                                        sb.Append( string.Format( "{0}; ", req.RequirementName ) );
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }


                if ( isAllRequirementsFilled )
                {
                    // Each sampled row becomes a SampleData whose Alternatives are the location
                    // IDs of untaken rows that share its lowest-level value. For example, a taken
                    // row with lowest-level code 17 lists every row still in dataCopy whose code
                    // is also 17.
                    List<SampleData> dataSampleList = new List<SampleData>();

                    foreach ( DataRow dr in outSampleDT.Rows )
                    {
                        SampleData cat = new SampleData();
                        cat.ID = ( int )dr[inLocationIDColumn];

                        List<int> intList = new List<int>();

                        foreach ( DataRow dr2 in dataCopy.Rows )
                        {
                            if ( ( int )dr[outLowestLevelColumnIndex] == ( int )dr2[outLowestLevelColumnIndex] )
                            {
                                intList.Add( ( int )dr2[inLocationIDColumn] );
                            }
                        }

                        cat.Alternatives = intList.ToArray();
                        dataSampleList.Add( cat );
                    }

                    outSample = dataSampleList.ToArray();
                    // outInfos carries the records for rows refused during selection above and for
                    // rows InitData removed because of history.
                    outInfos = new SampleDataInfos[DataInfosDic.Count];
                    DataInfosDic.Values.CopyTo( outInfos, 0 );
                    outIsSampleCreated = true;
                }
                else
                {
                    // The names of unmet requirements go into the message, and the success flag
                    // below is still set because no step failed.
                    outErrors = string.Format( k_NotAllRequirementsFilledNonFilledRequirements, sb.ToString().Trim( new char[] { ',' } ) );
                }
                wasOK = true;
            }
        }
        catch ( Exception exc )
        {
            outErrors = string.Format( k_CreateSampleException, exc.ToString() );
        }

        return wasOK;
    }

    ////////////////////////////////////////////////////////////

    private static bool InitData( DataTable inData,
                                  string inLocationIDColumn,
                                  SOHierarchyItem[] inHierarchy,
                                  SORequirement[] inRequirements,
                                  SOConstraint[] inConstraints,
                                  Dictionary<int, DataTable> inHistoryDictionary,
                                  out DataTable outDataCopy,
                                  out Dictionary<int, HierarchyRulesItem> outHierarchyRulesItemDic,
                                  out Dictionary<int, SampleDataInfos> outDataInfosDic,
                                  out int[] outBadDueToHisoryIDS,
                                  out int outLowestLevelColumnIndex,
                                  out string outErrors )
    {

        // Prepares everything selection needs and returns it through out parameters. It validates
        // the data, maps each hierarchy item to its columns, shuffles a copy of the rows and
        // creates one ObjRules per distinct value at each level. It then removes rows that history
        // already rules out and assigns quotas from requirements and constraints in four ordered
        // passes. Each failing step returns false with a message naming it.
        bool wasOK = false;
        outErrors = string.Empty;
        outDataCopy = new DataTable();
        outHierarchyRulesItemDic = new Dictionary<int, HierarchyRulesItem>();
        outDataInfosDic = new Dictionary<int, SampleDataInfos>();
        outBadDueToHisoryIDS = new int[0];
        outLowestLevelColumnIndex = -1;

        try
        {
            if ( inData == null )
            {
                outErrors = string.Format( "InitData: inData parameter was NULL" );
                return wasOK;
            }
            if ( inData.Rows.Count == 0 )
            {
                outErrors = string.Format( "InitData: inData rows were ZERO" );
                return wasOK;
            }

            if ( !CreateHierarchyRulesItemDic( inHierarchy, inData, out outHierarchyRulesItemDic, out outLowestLevelColumnIndex, out outErrors ) )
            {
                outErrors = string.Format( "InitData: CreateHierarchyRulesItemDic has failed. Errors[{0}]", outErrors );
                return wasOK;
            }

            // Work is done on a copy, so rows removed by shuffling, history checks or selection
            // never touch the caller's table.
            outDataCopy = inData.Copy();

            //Scramble the data copy
            if ( !ScrambleDataTableRows( ref outDataCopy, out outErrors ) )
            {
                outErrors = string.Format( "InitData: ScrambleDataTableRows has failed. Errors[{0}]", outErrors );
                return wasOK;
            }

            //Fill in outHierarchyRulesItemDic with the relevant info from the DataTable
            foreach ( DataRow dr in outDataCopy.Rows )
            {
                foreach ( KeyValuePair<int, HierarchyRulesItem> item in outHierarchyRulesItemDic )
                {
                    int colIndex1 = outHierarchyRulesItemDic[item.Key].HierarchyColumnIndex;
                    if ( !item.Value.DicRules.ContainsKey( ( int )dr[colIndex1] ) ) //we haven't added this value to the dictionary
                    {
                        //add the ObjRules
                        Dictionary<int, int> relations = new Dictionary<int, int>();
                        foreach ( KeyValuePair<int, HierarchyRulesItem> item2 in outHierarchyRulesItemDic )
                        {
                            int colIndex2 = outHierarchyRulesItemDic[item2.Key].HierarchyColumnIndex;
                            relations.Add( item2.Key, ( int )dr[colIndex2] );
                        }

                        int colIndex3 = outHierarchyRulesItemDic[item.Key].HierarchyColumnNameIndex;
                        string name = dr[colIndex3].ToString();

                        item.Value.DicRules.Add( ( int )dr[colIndex1], new ObjRules( relations, name ) );
                    }
                }
            }

            //Create constraints objects
            List<SOConstraint> timeConstraints = null;
            List<SOConstraint> currentContraints = null;

            // Constraints with a Years, Months, Days or Hours range are checked against history
            // tables; Current ones apply directly to this sample.
            if ( !CreateSplitConstraints( inConstraints, out timeConstraints, out currentContraints, out outErrors ) )
            {
                outErrors = string.Format( "InitData: CreateSplitConstraints has failed. Errors[{0}]", outErrors );
                return wasOK;
            }

            // Derived constraints are keyed by a string of their five fields, so repeated history
            // matches that yield the same remaining allowance for the same value add only one
            // constraint.
            Dictionary<string, SOConstraint> dicCurrentContraints = new Dictionary<string, SOConstraint>();
            List<int> badDueToHisoryIDS = new List<int>(); //SampleDataID

            if ( timeConstraints.Count > 0 )
            {
                // Rows are walked backwards because a row ruled out by history is removed in
                // place.
                for ( int i = outDataCopy.Rows.Count - 1; i >= 0; i-- )
                {
                    // Set when the current row is removed, so the constraint loop stops before
                    // reading the removed row again.
                    bool bBreak = false;
                    foreach ( SOConstraint ct in timeConstraints )
                    {
                        DataTable dtHistory = null;

                        // Every time constraint needs a history table keyed by its ID; a missing
                        // table fails the whole call.
                        if ( !inHistoryDictionary.TryGetValue( ct.ID, out dtHistory ) )
                        {
                            outErrors = string.Format( "InitData: inHistoryDictionary has failed getting value. ConstraintID[{0}]", ct.ID );
                            return wasOK;
                        }

                        int colIndex = -1;

                        if ( outHierarchyRulesItemDic.ContainsKey( ct.HierarchyItemID ) )
                        {
                            colIndex = outHierarchyRulesItemDic[ct.HierarchyItemID].HierarchyColumnIndex;
                        }
                        else
                        {
                            outErrors = string.Format( "InitData: hierarchyRulesItemDic does not contain HierarchyItemIDkey. Key[{0}]", ct.HierarchyItemID );
                            return wasOK;
                        }

                        // -1 means the constraint has no filter; otherwise the filter item's
                        // column is read so the row's value there can be compared with
                        // FilterValue.
                        int colFilterIndex = -1;
                        if ( ct.FilterHierarchyItemID != -1 )
                        {
                            if ( outHierarchyRulesItemDic.ContainsKey( ct.FilterHierarchyItemID ) )
                            {
                                colFilterIndex = outHierarchyRulesItemDic[ct.FilterHierarchyItemID].HierarchyColumnIndex;
                            }
                            else
                            {
                                outErrors = string.Format( "InitData: hierarchyRulesItemDic does not contain key. FilterHierarchyItemIDKey[{0}]", ct.FilterHierarchyItemID );
                                return wasOK;
                            }
                        }

                        foreach ( DataRow drHistory in dtHistory.Rows )
                        {
                            // A history row matches when its Code equals the row's value at the
                            // constraint's level and, when a filter is set, the row's value in the
                            // filter column equals FilterValue.
                            if ( ( ct.FilterHierarchyItemID == -1 && ( int )outDataCopy.Rows[i][colIndex] == ( int )drHistory[kColNameCode] ) ||
                                 ( ct.FilterHierarchyItemID != -1 && ( int )outDataCopy.Rows[i][colIndex] == ( int )drHistory[kColNameCode] && ( int )outDataCopy.Rows[i][colFilterIndex] == ct.FilterValue ) )
                            {
                                if ( ( int )drHistory[kColNameCount] >= ct.Max ) //bad sample
                                {
                                    //remove the row and break out
                                    bBreak = true;

                                    // The row is out when its value was already used Max times or
                                    // more, for example Max 5 with Count 5 or 7. Its location ID
                                    // is recorded with the constraint ID and requirement -1 and
                                    // added to the bad IDs.
                                    if ( !outDataInfosDic.ContainsKey( ( int )outDataCopy.Rows[i][inLocationIDColumn] ) )
                                    {
                                        SampleDataInfos temp = new SampleDataInfos( ( int )outDataCopy.Rows[i][inLocationIDColumn], string.Empty, ct.ID, -1 );
                                        outDataInfosDic.Add( ( int )outDataCopy.Rows[i][inLocationIDColumn], temp );
                                    }

                                    badDueToHisoryIDS.Add( ( int )outDataCopy.Rows[i][inLocationIDColumn] );
                                    outDataCopy.Rows.Remove( outDataCopy.Rows[i] );

                                    break;
                                }

                                //we have to add this to currents
                                SOConstraint tempCT = new SOConstraint();
                                // Otherwise the remaining allowance becomes a Current constraint;
                                // with Max 5 and Count 3 the new Max is 2. Its filter is the
                                // constraint's own level and the row's value there, so pass 4
                                // applies it only to the rule for that exact value, whose
                                // Relations hold that value for its own level.
                                tempCT.DateRangeType = eHistoryDateRangeType.Current;
                                tempCT.DateRangeValue = -1;
                                tempCT.Max = ct.Max - ( int )drHistory[kColNameCount];
                                tempCT.FilterHierarchyItemID = ct.HierarchyItemID;
                                tempCT.FilterValue = ( int )outDataCopy.Rows[i][colIndex];
                                tempCT.ID = ct.ID;
                                tempCT.HierarchyItemID = ct.HierarchyItemID;

                                // Two matches for one value with different Counts give different
                                // keys and so two derived constraints.
                                string key = string.Format( "{0}_{1}_{2}_{3}_{4}", tempCT.Max, tempCT.FilterHierarchyItemID, tempCT.FilterValue, tempCT.ID, tempCT.HierarchyItemID );
                                if ( !dicCurrentContraints.ContainsKey( key ) )
                                {
                                    dicCurrentContraints.Add( key, tempCT );
                                }
                            }
                        }

                        if ( bBreak ) //we've found a bad sample, we should move on to the next
                            break;
                    }
                }
            }

            // Bad IDs are published only after the history loop finishes; any failing return
            // before this leaves the empty array.
            outBadDueToHisoryIDS = badDueToHisoryIDS.ToArray();
            //Create the quota structure

            SOConstraint[] tempArray = new SOConstraint[dicCurrentContraints.Count];
            // Derived constraints join the given Current ones so that passes 2 and 4 handle both
            // kinds in the same way.
            dicCurrentContraints.Values.CopyTo( tempArray, 0 );
            currentContraints.AddRange( tempArray );

            //1
            for ( int i = inHierarchy.Length - 1; i >= 0; i-- )
            {
                // Pass 1: every rule at a level with an unfiltered requirement gets Requested set
                // to the requirement's Desired and takes its ID. Later passes overwrite these
                // fields, so the order of the passes decides which setting a rule ends with.
                foreach ( SORequirement qr in inRequirements )
                {
                    if ( qr.FilterHierarchyItemID == -1 && qr.HierarchyItemID == inHierarchy[i].ID )
                    {
                        foreach ( KeyValuePair<int, ObjRules> itemDic in outHierarchyRulesItemDic[inHierarchy[i].ID].DicRules )
                        {
                            itemDic.Value.Requested = qr.Desired;
                            itemDic.Value.RequirementID = qr.ID;
                        }
                    }
                }
            }

            //2
            for ( int i = inHierarchy.Length - 1; i >= 0; i-- )
            {
                // Pass 2: an unfiltered Current constraint caps Requested at its Max, so Desired
                // 10 with Max 4 leaves Requested 4. It also stores Max as MaxByConstraint and sets
                // the requirement ID to -1, so the rule reports the constraint instead.
                foreach ( SOConstraint ct in currentContraints )
                {
                    if ( ct.FilterHierarchyItemID == -1 && ct.HierarchyItemID == inHierarchy[i].ID )
                    {
                        foreach ( KeyValuePair<int, ObjRules> itemDic in outHierarchyRulesItemDic[inHierarchy[i].ID].DicRules )
                        {
                            if ( itemDic.Value.Requested > ct.Max )
                                itemDic.Value.Requested = ct.Max;

                            itemDic.Value.MaxByConstraint = ct.Max;
                            itemDic.Value.ConstraintID = ct.ID;
                            itemDic.Value.RequirementID = -1;
                        }
                    }
                }
            }

            //3
            for ( int i = inHierarchy.Length - 1; i >= 0; i-- )
            {
                // Pass 3: a filtered requirement touches only rules whose related value at the
                // filter level equals FilterValue. It overrides Requested even if pass 2 lowered
                // it, and a MaxByConstraint below Desired but not -1 is raised to Desired, so Max
                // 4 with Desired 6 ends as 6 and 6. It also clears the constraint ID.
                foreach ( SORequirement qr in inRequirements )
                {
                    if ( qr.FilterHierarchyItemID != -1 && qr.HierarchyItemID == inHierarchy[i].ID )
                    {
                        foreach ( KeyValuePair<int, ObjRules> itemDic in outHierarchyRulesItemDic[inHierarchy[i].ID].DicRules )
                        {
                            // A FilterHierarchyItemID that is not one of the hierarchy IDs is
                            // missing from Relations, so the indexer throws and the catch turns it
                            // into an error message.
                            if ( qr.FilterValue == itemDic.Value.Relations[qr.FilterHierarchyItemID] )
                            {
                                if ( itemDic.Value.MaxByConstraint < qr.Desired && itemDic.Value.MaxByConstraint != -1 )
                                    itemDic.Value.MaxByConstraint = qr.Desired;

                                itemDic.Value.Requested = qr.Desired;
                                itemDic.Value.RequirementID = qr.ID;
                                itemDic.Value.ConstraintID = -1;
                            }
                        }
                    }
                }
            }

            //4
            for ( int i = inHierarchy.Length - 1; i >= 0; i-- )
            {
                // Pass 4: filtered Current constraints, including those derived from history, run
                // last and cap Requested for matching rules. A history limit therefore overrides
                // any requirement set earlier; Requested 6 from pass 3 with a remaining allowance
                // of 2 becomes 2.
                foreach ( SOConstraint ct in currentContraints )
                {
                    if ( ct.FilterHierarchyItemID != -1 && ct.HierarchyItemID == inHierarchy[i].ID )
                    {
                        foreach ( KeyValuePair<int, ObjRules> itemDic in outHierarchyRulesItemDic[inHierarchy[i].ID].DicRules )
                        {
                            if ( ct.FilterValue == itemDic.Value.Relations[ct.FilterHierarchyItemID] )
                            {
                                if ( itemDic.Value.Requested > ct.Max )
                                    itemDic.Value.Requested = ct.Max;

                                itemDic.Value.MaxByConstraint = ct.Max;
                                itemDic.Value.ConstraintID = ct.ID;
                                itemDic.Value.RequirementID = -1;
                            }
                        }
                    }
                }
            }

            wasOK = true;

        }
        catch ( Exception exc )
        {
            outErrors = string.Format( "InitData: Exception[{0}]", exc.ToString() );
        }

        return wasOK;
    }

    ////////////////////////////////////////////////////////////

    private static bool CreateSplitConstraints( SOConstraint[] inConstraints,
                                                out List<SOConstraint> outTimeConstraints,
                                                out List<SOConstraint> outCurrentContraints,
                                                out string outErrors )
    {

        // Sorts constraints by DateRangeType into history-based and Current lists, and an empty
        // array succeeds with both lists empty. Null input or an unrecognized range type fails,
        // and on an unrecognized type the lists already hold the constraints seen before it.
        bool wasOK = false;
        outErrors = string.Empty;
        outTimeConstraints = new List<SOConstraint>();
        outCurrentContraints = new List<SOConstraint>();

        try
        {
            if ( inConstraints == null )
            {
                outErrors = "CreateSplitConstraints: inConstraints was NULL.";
                return wasOK;
            }

            foreach ( SOConstraint ct in inConstraints )
            {
                switch ( ct.DateRangeType )
                {
                    case eHistoryDateRangeType.Years:
                    case eHistoryDateRangeType.Months:
                    case eHistoryDateRangeType.Days:
                    case eHistoryDateRangeType.Hours:
                        outTimeConstraints.Add( ct );
                        break;
                    case eHistoryDateRangeType.Current:
                        outCurrentContraints.Add( ct );
                        break;
                    default:
                        outErrors = string.Format( "CreateSplitConstraints: DateRangeType was not recognized. DateRangeType[{0}]", ct.DateRangeType.ToString() );
                        return wasOK;
                }
            }

            wasOK = true;
        }
        catch ( Exception exc )
        {
            outErrors = string.Format( "CreateSplitConstraints: Exception[{0}]", exc.ToString() );
        }

        return wasOK;
    }

    ////////////////////////////////////////////////////////////

    private static bool CreateHierarchyRulesItemDic( SOHierarchyItem[] inHierarchy,
                                                     DataTable inData,
                                                     out Dictionary<int, HierarchyRulesItem> outHierarchyRulesItemDic,
                                                     out int outLowestLevelColumnIndex,
                                                     out string outErrors )
    {

        // Maps each hierarchy item ID to the ordinals of its value and name columns in inData. The
        // array is treated as ordered from top level to lowest, so the last item's value column is
        // reported as the lowest level, which CreateSample uses to find alternatives. A missing
        // column name makes the Columns indexer return null and .Ordinal throw, and a repeated
        // item ID makes Add throw; both end in the catch.
        bool wasOK = false;
        outErrors = string.Empty;
        outHierarchyRulesItemDic = new Dictionary<int, HierarchyRulesItem>();
        outLowestLevelColumnIndex = -1;

        try
        {
            if ( inHierarchy == null )
            {
                outErrors = "CreateHierarchyRulesItemDic: inHierarchy was NULL.";
                return wasOK;
            }

            if ( inHierarchy.Length == 0 )
            {
                outErrors = "CreateHierarchyRulesItemDic: inHierarchy.Length was ZERO.";
                return wasOK;
            }

            for ( int i = 0; i < inHierarchy.Length; i++ )
            {
                int colIndex = inData.Columns[inHierarchy[i].LocationValueCol].Ordinal;
                int NameColumnIndex = inData.Columns[inHierarchy[i].LocationNameCol].Ordinal;

                if ( i == inHierarchy.Length - 1 )
                {
                    outLowestLevelColumnIndex = colIndex;
                }
                outHierarchyRulesItemDic.Add( inHierarchy[i].ID, new HierarchyRulesItem( colIndex, NameColumnIndex ) );
            }

            wasOK = true;
        }
        catch ( Exception exc )
        {
            outErrors = string.Format( "CreateHierarchyRulesItemDic: Exception[{0}]", exc.ToString() );
        }

        return wasOK;
    }

    ////////////////////////////////////////////////////////////

    private static bool ScrambleDataTableRows( ref DataTable ioDataTable, out string outErrors )
    {

        // Shuffles rows by repeatedly moving a uniformly chosen remaining row into an empty clone
        // of the table, then replaces the caller's reference with a copy of that clone. Every row
        // appears in the result exactly once. The table passed in is emptied along the way, and
        // InitData only ever passes its own copy. A new Random is created on each call.
        bool wasOK = false;
        outErrors = string.Empty;

        try
        {
            if ( ioDataTable == null )
            {
                outErrors = "ScrambleDataTableRows: ioDataTable was NULL.";
                return wasOK;
            }

            DataTable dataCopy = ioDataTable.Clone();
            Random rand = new Random();
            while ( ioDataTable.Rows.Count > 0 )
            {
                int newRandInt = rand.Next( ioDataTable.Rows.Count );
                dataCopy.ImportRow( ioDataTable.Rows[newRandInt] );
                // Removing the chosen row shrinks the range for the next draw, so no row is picked
                // twice and the loop ends when the source is empty.
                ioDataTable.Rows.Remove( ioDataTable.Rows[newRandInt] );
            }
            ioDataTable = dataCopy.Copy();

            wasOK = true;
        }
        catch ( Exception exc )
        {
            outErrors = string.Format( "ScrambleDataTableRows: Exception[{0}]", exc.ToString() );
        }

        return wasOK;
    }

    ////////////////////////////////////////////////////////////

    public bool ValidateSample( DataTable inData,
                              string inLocationIDColumn,
                              SOHierarchyItem[] inHierarchy,
                              SORequirement[] inRequirements,
                              SOConstraint[] inConstraints,
                              Dictionary<int, DataTable> inHistoryDictionary,
                              out bool outCanSampleBeCreated,
                              out string outErrors )
    {
        // Runs a full CreateSample and keeps only whether a sample could be built, together with
        // the messages; the sample, infos and serialized rules are discarded. Because selection
        // works on shuffled rows, a true result here does not guarantee that a later CreateSample
        // with the same input succeeds.
        outCanSampleBeCreated = false;
        outErrors = string.Empty;

        DataTable outSampleDT;
        SampleData[] outSample;
        SampleDataInfos[] outInfos;
        string outSerializedRulesDictionary;

        return this.CreateSample( inData, inLocationIDColumn, inHierarchy, inRequirements, inConstraints, inHistoryDictionary, out outCanSampleBeCreated, out outSampleDT, out outSample, out outInfos, out outSerializedRulesDictionary, out outErrors );
    }

    ////////////////////////////////////////////////////////////

    public static bool GetSampleStatus( DataTable inAllTheData,
                                        SORequirement[] inRequirements,
                                        string inSerializedRulesDictionary,
                                        string inLocationIDColumn,
                                        int[] inInSample,
                                        out bool outIsAllRequirementsFilled,
                                        out DataTable outStatusDT,
                                        out string outErrors )
    {

        // Deserializes a rules string back into a HierarchyRules, using the same wrapper type Init
        // and CreateSample serialize. An empty string leaves an empty HierarchyRules, and a string
        // that fails to deserialize returns at once with the matching message. outStatusDT is
        // returned as a new table with no columns.
        bool wasOK = false;
        outIsAllRequirementsFilled = false;
        outErrors = string.Empty;

        outStatusDT = new DataTable();

        try
        {
            Assembly thisAssembly = Assembly.GetExecutingAssembly();

            HierarchyRules hierarchyRulesItemDic = new HierarchyRules();

            if ( !string.IsNullOrEmpty( inSerializedRulesDictionary ) )
            {
                SerHierarchyRules tempSerHierarchyRules = null;

                if ( !Lorbenix.GenericLib.GenSerializer.DeSerializeObjectFromString( inSerializedRulesDictionary, out tempSerHierarchyRules ) )
                {
                    outErrors = k_DeSerializeObjectToStringHasFailedHierarchyRules;
                    return wasOK;
                }
                hierarchyRulesItemDic = new HierarchyRules( tempSerHierarchyRules );
            }
        }
        catch ( Exception exc )
        {
            outErrors = string.Format( "GetSampleStatus: Exception[{0}]", exc.ToString() );
        }

        return wasOK;
    }
}
}

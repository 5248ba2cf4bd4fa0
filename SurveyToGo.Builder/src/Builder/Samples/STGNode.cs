/*
 * Models a sample plan as a tree of nodes, each with a name, a share of its parent in percent and
 * an optional criteria. The tree is turned either into picked subject rows or into survey quota
 * buckets. Validate runs first: it walks down the tree, turning each node's share into an absolute
 * percent and a rounded row count, and flags child shares that do not add up to 100. Calculate
 * then walks the same tree, building a DataTable filter that ANDs the criteria of every node on
 * the path and drawing random rows at the leaves. FillBucketData builds the same path expression
 * as a bucket rule and registers one bucket per leaf. The tree is stored as XML through its public
 * fields and read-write properties.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using System.Xml.Serialization;


using SurveyToGo.SurveyModel;
using SurveyToGo.UserLogic;
using SurveyToGo.UserLogic.Creator;
using SurveyToGo.SubjectStore;
using SurveyToGo.SubjectStore.SubjStoreInterface;

using System.Windows.Forms;

namespace SurveyToGo.Builder.Samples
{
    public class STGNode
    {
        private String mName = String.Empty;
        /// <summary>
        /// Share of the parent node, in percent. The shares of a node's children are expected to
        /// add up to 100.
        /// </summary>
        private float mPercent;
        public Criteria mCriteria;
        private Boolean mHasTooLittle;
        private Boolean mPercentTooLittle;
        /// <summary>
        /// Set by Validate, and lowered by Calculate when too few rows match.
        /// </summary>
        private int mRealCount;
        private float mRealPerCent;
        private Boolean mBadChildren;
        private int mBucketId;
        private string mExternalID = string.Empty; // do not save this...

        /// <summary>
        /// Children are written to XML as one Children element of Child items. The Children
        /// property is XmlIgnore so that the list is not written twice.
        /// </summary>
        [XmlArray("Children"), XmlArrayItem("Child", typeof(STGNode))]
        public List<STGNode> mChildren = new List<STGNode>();

        private const String kTreeNodeTextFormat = "{0} ({1}%): {2}";

        /// <summary>
        /// The criteria reach XML through the public mCriteria field, so this property is ignored
        /// to avoid a second copy.
        /// </summary>
        [XmlIgnore]
        public Criteria Criteria
        {
            get
            {
                return mCriteria;
            }
            set
            {
                mCriteria = value;
            }
        }



        public String Name
        {
            get
            {
                return mName;
            }
            set
            {
                mName = value;
            }
        }
        public float Percent
        {
            get
            {
                return mPercent;
            }
            set
            {
                mPercent = value;
            }
        }

        [XmlIgnore]
        public List<STGNode> Children { get { return mChildren; } }

        public Boolean IsLeaf
        {
            get
            {
                return mChildren == null || mChildren.Count == 0;
            }
        }

        public Boolean PercentTooLittle
        {
            get
            {
                return mPercentTooLittle;
            }
        }

        public Boolean HasTooLittle
        {
            get
            {
                return mHasTooLittle;
            }
        }

        public Boolean BadChildren
        {
            get
            {
                return mBadChildren;
            }
        }

        public float RealPercent
        {
            get
            {
                return mRealPerCent;
            }
        }

        public int RealCount
        {
            get
            {
                return mRealCount;
            }
        }

        [XmlIgnore]
        public string ExternalIndex
        {
            get { return mExternalID; }
            set { mExternalID = value; }
        }

        public int BucketID
        {
            get
            {
                return this.mBucketId;
            }
            set
            {
                this.mBucketId = value;
            }
        }

        public STGNode()
        {
        }

        public STGNode(String inName, float inPercent)
        {
            mName = inName;
            mPercent = inPercent;
        }

        public STGNode(String inName, float inPercent ,HeaderItem inDescrptor, Operator inOperator, Object[] inOperands)
        {
            mName = inName;
            mPercent = inPercent;
            mCriteria = new Criteria(inOperator, inOperands, inDescrptor);
        }

        public STGNode(String inName, float inPercent, Criteria inCriteria)
        {
            mName = inName;
            mPercent = inPercent;
            mCriteria = inCriteria;
        }

        /// <summary>
        /// Called top-down with the parent's absolute percent. For example, inN 200, parent 100 and
        /// Percent 50 give mRealPerCent 50 and mRealCount (int)(100 + .5) = 100; a child at 30 then
        /// gets 15 and 30.
        /// </summary>
        internal Boolean Validate(int inN, float inPercent, ref bool ioAllGood)
        {
            Boolean retVal;

            retVal = true;
            mRealPerCent = inPercent * (Percent / 100F);

            // Adding .5 before the cast rounds to the nearest whole row, with halves rounding up,
            // so 12.5 becomes 13.
            mRealCount = (int)((inN * (mRealPerCent / 100F)) + .5F);

            mBadChildren = false;
            if (IsLeaf == false)
            {
                float aPercentTotal = 0;
                foreach (STGNode anSTGNode in Children)
                {
                    aPercentTotal += anSTGNode.Percent;
                    // Every child is validated even after one fails, so each node's counts and
                    // flags get filled in.
                    if (anSTGNode.Validate(inN, mRealPerCent, ref ioAllGood) == false)
                    {
                        retVal = false;
                    }
                }

                // This is an exact float comparison with 100, so the shares must add up to exactly
                // 100 as floats.
                if (aPercentTotal != 100)
                {
                    retVal = false;
                    mBadChildren = true;
                }

            }

            return retVal;
        }


        /// <summary>
        /// Run after Validate. Nodes with a RealCount of zero are skipped and report success. A
        /// leaf turns the AND of all criteria on its path into a bucket rule and registers it,
        /// while an inner node passes its path down and stops at the first failing child.
        /// </summary>
        internal bool FillBucketData(SurveyEngine inSurveyEngine, string inExpression)
        {
            bool retVal = true;
            string expression = CreateBucketExpression(inExpression);

            BucketData aBucketData = null;

            if (mRealCount != 0)
            {
                if (IsLeaf)
                {
                    if (expression != string.Empty)
                    {
                        aBucketData = new BucketData(this.Name, ToBucketRule(expression), this.RealCount, false, string.Empty);
                        // A non-null result from CheckBucket counts as a failure, and then no
                        // bucket is added.
                        string[] d = inSurveyEngine.UserLogic.CheckBucket(aBucketData.Expression);
                        if (d != null)
                        {
                            retVal = false;
                        }
                        else
                        {
                            int aBucketindex = inSurveyEngine.UserLogic.AddBucket(aBucketData.Name, aBucketData.Expression, aBucketData.DefaultQuota, string.Empty, false);
                            // Only a positive index is kept as this node's BucketID; otherwise the
                            // node keeps its earlier value.
                            if (aBucketindex > 0)
                                this.BucketID = aBucketindex;
                        }
                    }
                }
                else
                {
                    foreach (STGNode anSTGNode in Children)
                    {
                        if (!anSTGNode.FillBucketData(inSurveyEngine, expression))
                        {
                            retVal = false;
                            break;
                        }
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// The bucket rule (C#, as the survey's logic compiles it) of an expression CreateBucketExpression
        /// builds: a quoted value (text or date) becomes a string, AND becomes &amp;&amp;, a null check
        /// after SubjectProp("...") becomes == null / != null, and a True/False operand becomes true/false.
        /// For example SubjectProp("City") == 'Paris' AND SubjectProp("Member") Is Not Null gives
        /// SubjectProp("City") == @"Paris" &amp;&amp; SubjectProp("Member") != null.
        /// </summary>
        private static string ToBucketRule(string inExpression)
        {
            // Inside the verbatim string a double quote is doubled, so 'say "hi"' becomes @"say
            // ""hi""".
            return Regex.Replace(inExpression, "'([^']*)'| AND |(?<=\"\\)) Is (Not )?Null|(?<=[=!]= )(True|False)(?= AND |$)", m => (m.Value == " AND ") ? " && "
                : m.Value.StartsWith(" Is ") ? (m.Groups[2].Success ? " != null" : " == null") : m.Groups[3].Success ? m.Value.ToLowerInvariant()
                : "@\"" + m.Groups[1].Value.Replace("\"", "\"\"") + "\"");
        }

        /// <summary>
        /// The DataTable.Select filter of an expression CreateBucketExpression builds: SubjectProp("...")
        /// becomes the [column] of that name, == becomes = and != becomes &lt;&gt;; quoted values stay
        /// as they are. For example SubjectProp("City") != 'Paris' gives [City] &lt;&gt; 'Paris'.
        /// </summary>
        private static string ToRowFilter(string inExpression)
        {
            // Quoted values are matched first, so any == or SubjectProp inside them is left as is.
            // A ] or \ in a column name gets a backslash so it stays inside the brackets, e.g.
            // SubjectProp("a]b") gives [a\]b].
            return Regex.Replace(inExpression, "'[^']*'|SubjectProp\\(\"([^\"]*)\"\\)| == | != ", m => m.Groups[1].Success
                ? "[" + m.Groups[1].Value.Replace("\\", "\\\\").Replace("]", "\\]") + "]" : (m.Value == " == ") ? " = " : (m.Value == " != ") ? " <> " : m.Value);
        }

        /// <summary>
        /// Run Validate first, because this uses the RealCount it sets. Leaves append randomly
        /// chosen rows, of those that meet inFilter and this node's criteria, to ioSubjectRows.
        /// A count of zero counts as a failure here, unlike in FillBucketData.
        /// </summary>
        internal Boolean Calculate(DataTable inTable, String inFilter, List<DataRow> ioSubjectRows, ref bool ioAllGood)
        {
            Boolean retVal = true;

            // Children receive this already converted filter. Converting it again changes only the
            // child's newly added SubjectProp, == and != parts.
            string fmt = ToRowFilter(CreateBucketExpression(inFilter));

            mPercentTooLittle = false;
            mHasTooLittle = false;
            if (mRealCount != 0)
            {
                // Inner nodes check that enough rows match their own filter, but only leaves add
                // rows.
                DataRow[] anArray = inTable.Select(fmt);
                int[] anOrder = null;

                try
                {
                    // mRealCount is nonzero here, so this branch takes negative counts and cases
                    // with too few matching rows. The count drops to the number of rows found, and
                    // HasTooLittle is set.
                    if (mRealCount <= 0 || anArray.Length < mRealCount)
                    {
                        mRealCount = anArray.Length;
                        mHasTooLittle = true;
                        ioAllGood = retVal = false;
                    }
                    else
                    {
                        if (IsLeaf)
                        {
                            // GetRandomIndexes needs a count no larger than the row count, and
                            // that holds here because anArray has at least mRealCount rows.
                            GetRandomIndexes(anArray.Length, mRealCount, out anOrder);

                            foreach (int anInt in anOrder)
                            {
                                ioSubjectRows.Add(anArray[anInt]);
                            }
                        }
                        else
                        {
                            foreach (STGNode anSTGNode in Children)
                            {
                                // Rows added by earlier children stay in ioSubjectRows even when a
                                // later child fails.
                                if (anSTGNode.Calculate(inTable, fmt, ioSubjectRows, ref ioAllGood) == false)
                                {
                                    retVal = false;
                                    break;
                                }
                            }
                        }
                    }
                }
                catch (System.Exception E)
                {
                    // The exception is dropped; retVal and the flags keep whatever was set before
                    // it.
                    E.ToString();
                }
            }
            else
            {
                // Reached when Validate rounded this node down to zero rows, or has not run on it.
                mPercentTooLittle = true;
                ioAllGood = retVal = false;
            }

            return retVal;
        }

        public void AddChild(STGNode inSTGNode)
        {
            Children.Add(inSTGNode);
        }

        public void RemoveChild(STGNode inSTGNode)
        {
            if (Children.Contains(inSTGNode))
            {
                Children.Remove(inSTGNode);
            }
        }

        /// <summary>
        /// Appends this node's criteria to the path so far with AND; with no criteria the input
        /// comes back as is. For example, "A" plus criteria X gives "A AND  X", with the extra
        /// space coming from the prefix.
        /// </summary>
        public string CreateBucketExpression(string inExistingExpression)
        {
            string retVal = string.Empty;

            try
            {
                if (this.Criteria != null)
                {
                    if (!string.IsNullOrEmpty(inExistingExpression))
                    {
                        inExistingExpression += " AND ";
                    }

                    inExistingExpression += " " + this.Criteria.CreateBucketExpression();
                }

                retVal = inExistingExpression;
            }
            catch (System.Exception ex)
            {
                // Wraps any failure in a plain Exception that carries the original's text.
                throw new System.Exception(ex.ToString());
            }

            return retVal;
        }

        /// <summary>
        /// Draws inCount distinct indexes below inMax by retrying repeats, marking used ones in a
        /// BitArray, and returns them in draw order. inCount must not exceed inMax, or the loop
        /// never ends.
        /// </summary>
        public void GetRandomIndexes(int inMax, int inCount, out int[] outRandomIndexes)
        {
            System.Random anRandom = new Random();
            int aCount = 0;

            System.Collections.ArrayList anArray = new System.Collections.ArrayList();
            int objCount;
            System.Collections.BitArray anArrayOfBools = new System.Collections.BitArray(inMax, false);


            try
            {

                while (aCount < inCount)
                {
                    objCount = anRandom.Next(inMax);
                    if (anArrayOfBools[objCount] == false)
                    {
                        anArrayOfBools[objCount] = true;
                        anArray.Add(objCount);
                        aCount++;
                    }
                }
            }
            catch (System.Exception ex)
            {
                ex.ToString();
            }

            outRandomIndexes = (int[])anArray.ToArray(typeof(int));
        }

        /// <summary>
        /// Depth-first search, checking this node before its children in list order, that returns
        /// the first node whose ExternalIndex equals inIndex, or null. A node never given an index
        /// holds an empty string, so an empty inIndex matches this node unless its own index was
        /// set.
        /// </summary>
        public STGNode GetChildByIndex(string inIndex)
        {
            STGNode retval = null;
            bool IsDone = false;

            if (ExternalIndex == inIndex)
            {
                retval = this;
            }
            else
            {
                if (mChildren.Count > 0)
                {
                    for (int i = 0; i < mChildren.Count && !IsDone; i++)
                    {
                        retval = mChildren[i].GetChildByIndex(inIndex);

                        if (retval != null)
                            IsDone = true;
                        else
                            IsDone = false;
                    }
                }
            }

            return retval;
        }
    }
}

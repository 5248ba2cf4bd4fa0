/*
 * Moves sample trees between the builder and the sampler web service. Reads turn the server's
 * SampleTree into an STGSample. The header supplies ID, size, parent and instance IDs and dates,
 * and the root is a new STGNode named after the sample at 100 percent, with each child rebuilt
 * recursively, criteria included. Writes run the same mapping in reverse before calling Service.
 * Descriptors are matched by name against the fields gathered from every subject store, so each
 * node read queries the subject-store service again. Public methods catch their exceptions and
 * report through a bool or null result instead of throwing.
 */
using System;
using System.Collections.Generic;
using static SurveyToGo.WebServices.Sampler;
using SurveyToGo.WebServices.Services.Sampler;
using SurveyToGo.WebServices.Services.STGSubjStore;
using STGSubjStore = SurveyToGo.WebServices.STGSubjStore;
using SurveyToGo.SubjectStore.SubjStoreInterface;
using SurveyToGo.SurveyModel;
using SurveyToGo.Builder.Samples;
using static SurveyToGo.Builder.Samples.ItemWarper;

namespace SurveyToGo.Builder.Panels
{
    using STGNode = SurveyToGo.Builder.Samples.STGNode;
    public class SamplesManager
    {
        #region Public

        /// <summary>
        /// Fills outSamples keyed by sample ID from Service.GetSamples. It returns true whenever
        /// the service returns an array, so an empty array gives true and an empty dictionary. A
        /// duplicate ID makes Dictionary.Add throw, which is caught, leaving false with the entries
        /// added before it.
        /// </summary>
        public bool LoadSamplesInfo(out Dictionary<int, SamplesInfo> outSamples, out string outErrors)
        {
            bool retVal = false;
            SamplesInfo[] sampleInfo = null;

            outErrors = string.Empty;
            outSamples = new Dictionary<int, SamplesInfo>();

            try
            {
                outSamples.Clear();
                outErrors = "Could not load samples";
                sampleInfo = Service.GetSamples();
                if (sampleInfo != null)
                {
                    foreach (SamplesInfo sample in sampleInfo)
                    {
                        outSamples.Add(sample.ID, sample);
                    }
                    retVal = true;
                }
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
            return retVal;
        }

        /// <summary>
        /// Returns null when the server has no tree for the ID, when conversion fails, or when a
        /// call throws. Only the last case puts text in outErrors: the exception's full ToString().
        /// </summary>
        public STGSample LoadSample(int inSampleId, out string outErrors)
        {
            STGSample retVal = null;
            SampleTree sampleInfo = null;
            Dictionary<int, STGNode> RetMap = new Dictionary<int, STGNode>();

            outErrors = string.Empty;
            try
            {
                sampleInfo = Service.GetSampleTreeById(inSampleId);
                if (sampleInfo != null)
                {
                    retVal = ConvertSampleTree(sampleInfo);
                }
            }
            catch (Exception ex)
            {
                outErrors = ex.ToString();
            }
            return retVal;
        }

        /// <summary>
        /// Returns the service's own result. When the call throws, outErrors is replaced by the
        /// generic error text and the result stays false.
        /// </summary>
        public bool DeleteSample(int inSampleId, out string outErrors)
        {
            bool retVal = false;

            outErrors = string.Empty;
            try
            {
                outErrors = "Could not delete sample";
                retVal = Service.DeleteSampleTree(inSampleId);
            }
            catch (Exception ex)
            {
                ex.ToString();
                outErrors = "Unknow error while deleting sample";
            }

            return retVal;
        }

        /// <summary>
        /// A sample with no root, or one whose conversion returns null, gives false without calling
        /// the service. A null sample fails inside the try and also gives false. outErrors is left
        /// empty in every case.
        /// </summary>
        public bool UpdateSample(STGSample inSample, out string outErrors)
        {
            bool retVal = false;
            SampleTree sampleInfo = null;

            outErrors = string.Empty;
            try
            {
                if (inSample.Root != null)
                {
                    sampleInfo = ConvertStgSample(inSample);
                    if (sampleInfo != null)
                    {
                        retVal = Service.UpdateSampleTree(sampleInfo);
                    }
                }
            }
            catch (Exception ex)
            {
                ex.ToString();
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// Success means the service returned a positive new ID. That ID is neither returned nor
        /// written back, so inSample keeps the ID it had.
        /// </summary>
        public bool SaveSample(STGSample inSample, out string outErrors)
        {
            bool retVal = false;
            SampleTree sampleInfo = null;

            outErrors = string.Empty;

            try
            {
                if (inSample.Root != null)
                {
                    sampleInfo = ConvertStgSample(inSample);
                    if (sampleInfo != null)
                    {
                        int NewSampleID = Service.InsertSampleTree(sampleInfo);
                        retVal = NewSampleID > 0;
                    }
                }
            }
            catch (Exception ex)
            {
                ex.ToString();
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// Compares each descriptor's ToString() text with inName, ignoring case, and stops at the
        /// first match. It returns null when nothing matches or the stores can't be read. Each call
        /// rebuilds the full list from the server.
        /// </summary>
        public HeaderItem GetDescriptorByName(string inName)
        {
            HeaderItem retVal = null;
            int Count;
            bool Found = false;
            HeaderItemWarper[] Tmp = GetHeaderItems();
            if (Tmp != null)
            {
                for (Count = 0; Count < Tmp.Length && Found == false; Count++)
                {
                    if (string.Compare(Tmp[Count].ToString(), inName, true) == 0)
                    {
                        retVal = Tmp[Count];
                        Found = true;
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Wraps each entry of Operator.Types in its own OperatorWarper, keeping their order.
        /// </summary>
        public OperatorWarper[] LoadOperators()
        {
            List<OperatorWarper> retVal = new List<OperatorWarper>();
            OperatorWarper Item = null;


            for (int i = 0; i < Operator.Types.Count; i++)
            {
                Item = new OperatorWarper();
                Item.op = Operator.Types[i];
                retVal.Add(Item);
            }

            return retVal.ToArray();
        }

        /// <summary>
        /// Gives the same items as GetHeaderItems, but returns an empty array instead of null when
        /// the stores can't be read.
        /// </summary>
        public HeaderItemWarper[] LoadDescriptors()
        {
            List<HeaderItemWarper> retVal = new List<HeaderItemWarper>();
            HeaderItemWarper[] HeaderItems = GetHeaderItems();
            if (HeaderItems != null)
            {
                foreach (HeaderItemWarper headerItem in HeaderItems)
                {
                    retVal.Add(headerItem);
                }
            }
            return retVal.ToArray();
        }

        public bool AssignSample(SurveyEngine inSurveyEngine, STGSample inSample, decimal inInstanceId)
        {
            bool retVal = false;

            // This parse runs before the try block. A value with a fractional part, such as 12.5,
            // or one beyond int range throws out of this method instead of returning false.
            int instanceId = int.Parse(inInstanceId.ToString()); //***Note: Not sure InstanceID could be 64 bits

            try
            {
                if (inSample.Validate())
                {
                    // The instance's copy of the sample: its leaves become the survey's quota
                    // buckets, and the copy, with their bucket IDs, is kept on the server.
                    STGSample instanceSample = new STGSample(-1, inSample.SampleSize, inSample.ID, instanceId, inSample.Name, 
                        DateTime.Now, DateTime.Now, new STGNode(inSample.Name, 100));
                    // Nodes are deep-copied rather than shared, so anything FillBucketData changes
                    // on the copy's nodes leaves inSample's node objects untouched.
                    foreach (STGNode child in inSample.Root.Children)
                    {
                        STGNode copy = new STGNode();
                        CopySTGSampleNodes(child, copy);
                        instanceSample.Root.Children.Add(copy);
                    }
                    // Returns false when either Validate fails, FillBucketData fails, conversion
                    // fails or the insert yields no positive ID.
                    if (instanceSample.Validate() && instanceSample.FillBucketData(inSurveyEngine))
                    {
                        SampleTree sampleInfo = ConvertStgSample(instanceSample);
                        retVal = sampleInfo != null && Service.InsertSampleTree(sampleInfo) > 0;
                    }
                }
            }
            catch (Exception ex)
            {
                ex.ToString();
            }

            return retVal;
        }

        #endregion

        #region Private

        #region Convert

        /// <summary>
        /// The server root's own fields are never read; the new root takes the header name and 100
        /// percent. Conversion stops at the first child that fails, and the whole result is then
        /// null, never partial. A missing Root or child array throws and also ends in null.
        /// </summary>
        private STGSample ConvertSampleTree(SampleTree inSampleTree)
        {
            STGSample retVal = null;
            STGSample Sample = null;
            STGNode Child = null;
            bool valueRead = true;
            try
            {
                Sample = new STGSample(inSampleTree.Header.ID, inSampleTree.Header.Size, inSampleTree.Header.ParentID,
                    inSampleTree.Header.InstanceID, inSampleTree.Header.Name, inSampleTree.Header.DateCreated, inSampleTree.Header.LastModify, new STGNode(inSampleTree.Header.Name, 100));

                for (int i = 0; i < inSampleTree.Root.Childerns.Length && valueRead != false; i++)
                {
                    Child = new STGNode();
                    valueRead = ConvertSampleTreeNodes(inSampleTree.Root.Childerns[i], Child);
                    Sample.Root.Children.Add(Child);
                }
                if (valueRead)
                {
                    retVal = Sample;
                }
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
            return retVal;
        }

        /// <summary>
        /// Fills inStgNode from one server node, then recurses depth-first into its children. A
        /// false result from any descendant stops the remaining siblings and propagates upward. A
        /// descriptor name that matches no store field yields null from GetDescriptorByName, and
        /// that null is passed on to Criteria.
        /// </summary>
        private bool ConvertSampleTreeNodes(SampleNodeInfo inTreeNode, STGNode inStgNode)
        {
            bool retVal = true;
            STGNode Child = null;
            try
            {
                OperatorWarper nodeOperator = new OperatorWarper(inTreeNode.Operator);
                HeaderItem nodeDescriptor = GetDescriptorByName(inTreeNode.Descriptor);
                // Both values are passed as operands whatever the operator. ConvertSTGNode writes
                // an empty string for an operand that is absent, so Value2 may arrive here as "".
                object[] Operands = { inTreeNode.Value1, inTreeNode.Value2 };
                Criteria nodeCriteria = new Criteria(nodeOperator.op, Operands, nodeDescriptor);
                
                inStgNode.Name = inTreeNode.Name;
                inStgNode.Percent = inTreeNode.Percentage;
                inStgNode.BucketID = inTreeNode.BucketId;
                inStgNode.Criteria = nodeCriteria;

                foreach (SampleNodeInfo child in inTreeNode.Childerns)
                {
                    Child = new STGNode();
                    retVal = ConvertSampleTreeNodes(child, Child);
                    if (retVal == false)
                    {
                        break;
                    }
                    inStgNode.Children.Add(Child);

                }
            }
            catch (Exception ex)
            {
                ex.ToString();
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Reverses ConvertSampleTree. The header is copied field by field, and the tree root is an
        /// empty SampleNodeInfo holding only the converted children. The STGSample root's own name
        /// and percent are not sent. The result is null when any node fails.
        /// </summary>
        private SampleTree ConvertStgSample(STGSample inSTGSample)
        {
            SampleTree retVal = null;
            SampleTree stgSample = null;
            SampleNodeInfo Info = null;
            List<SampleNodeInfo> Childrens = new List<SampleNodeInfo>();
            bool valueReaded = true;
            try
            {
                stgSample = new SampleTree();
                stgSample.Header = new SamplesInfo();                
                stgSample.Header.ID = inSTGSample.ID;
                stgSample.Header.Name = inSTGSample.Name;
                stgSample.Header.Size = inSTGSample.SampleSize;
                stgSample.Header.ParentID = inSTGSample.ParentID;
                stgSample.Header.InstanceID = inSTGSample.InstanceId;
                stgSample.Header.DateCreated = inSTGSample.DateCreated;
                stgSample.Header.LastModify = inSTGSample.LastModify;
                for (int i = 0; i < inSTGSample.Root.Children.Count && valueReaded != false; i++)
                {
                    Info = new SampleNodeInfo();
                    valueReaded = ConvertSTGNode(inSTGSample.Root.Children[i], Info);
                    Childrens.Add(Info);
                }
                stgSample.Root = new SampleNodeInfo();
                stgSample.Root.Childerns = Childrens.ToArray();
                if (valueReaded)
                {
                    retVal = stgSample;
                }
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
            return retVal;
        }

        /// <summary>
        /// Size is sent from RealCount. Value1 is the first operand's text when there is one, and
        /// Value2 only when there are exactly two. For example, operands {"18","65"} give "18" and
        /// "65", while {"M"} gives "M" and "". A null Criteria or null first operand throws here,
        /// and the method returns false.
        /// </summary>
        private bool ConvertSTGNode(STGNode inStgNode, SampleNodeInfo inTreeNode)
        {
            bool retVal = true;
            SampleNodeInfo Child = null;
            List<SampleNodeInfo> Childrens = new List<SampleNodeInfo>();
            try
            {
                inTreeNode.Name = inStgNode.Name;
                inTreeNode.Percentage = inStgNode.Percent;
                inTreeNode.Size = inStgNode.RealCount;
                inTreeNode.Descriptor = inStgNode.Criteria.DescriptorName;
                inTreeNode.Operator = inStgNode.Criteria.Operator.Name;
                inTreeNode.Value1 = (inStgNode.Criteria.Operands != null && inStgNode.Criteria.Operands.Length > 0) ? inStgNode.Criteria.Operands[0].ToString() : string.Empty;
                inTreeNode.Value2 = (inStgNode.Criteria.Operands != null && inStgNode.Criteria.Operands.Length == 2) ? inStgNode.Criteria.Operands[1].ToString() : string.Empty;
                inTreeNode.BucketId = inStgNode.BucketID;

                foreach (STGNode child in inStgNode.Children)
                {
                    Child = new SampleNodeInfo();
                    retVal = ConvertSTGNode(child, Child);
                    if (retVal == false)
                    {
                        break;
                    }
                    Childrens.Add(Child);
                }
                // Childerns is assigned even after a failure, but the false result makes
                // ConvertStgSample drop the whole tree.
                inTreeNode.Childerns = Childrens.ToArray();
            }
            catch (Exception)
            {
                retVal = false;
            }
            return retVal;
        }

        #endregion

        /// <summary>
        /// Recursively copies names, percents, bucket IDs and children. Each node gets its own
        /// Criteria object, but the operator, operand array and descriptor are the same references
        /// as the source's. It always returns true and has no catch, so a null Criteria throws to
        /// the caller; AssignSample catches that.
        /// </summary>
        private bool CopySTGSampleNodes(STGNode inFromNode, STGNode inToNode)
        {
            bool retVal = true;
            STGNode Child = null;
            inToNode.Name = inFromNode.Name;
            inToNode.Percent = inFromNode.Percent;
            inToNode.Criteria = new Criteria(inFromNode.Criteria.Operator, inFromNode.Criteria.Operands, inFromNode.Criteria.Descriptor);
            inToNode.BucketID = inFromNode.BucketID;                        
            foreach (STGNode child in inFromNode.Children)
            {
                Child = new STGNode();
                CopySTGSampleNodes(child, Child);
                inToNode.Children.Add(Child);
            }
            return retVal;
        }

        /// <summary>
        /// The descriptors are the fields of the organisation's subject stores (a field in more
        /// than one store once), read again on every call; null when the server cannot be read.
        /// </summary>
        private HeaderItemWarper[] GetHeaderItems()
        {
            List<HeaderItemWarper> retVal = new List<HeaderItemWarper>();
            try
            {
                foreach (StoreDesc store in STGSubjStore.Service.GetStores())
                {
                    string header, errors;
                    // A store whose headers can't be read is skipped, and the remaining stores
                    // still contribute.
                    if (STGSubjStore.Service.GetHeaders(store.storeID, out header, out errors))
                    {
                        foreach (HeaderItem item in HeaderItem.ToArray(header))
                        {
                            // Duplicates are found by case-insensitive name, so the first store
                            // listing a field supplies its codeName and type.
                            if (!retVal.Exists(w => string.Compare(w.name, item.name, true) == 0))
                            {
                                HeaderItemWarper warper = new HeaderItemWarper();
                                warper.name = item.name;
                                warper.codeName = item.codeName;
                                warper.type = item.type;
                                retVal.Add(warper);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ex.ToString();
                // Any exception, including one from GetStores, discards everything gathered so
                // far.
                return null;
            }
            return retVal.ToArray();
        }

        #endregion //Private
    }
}

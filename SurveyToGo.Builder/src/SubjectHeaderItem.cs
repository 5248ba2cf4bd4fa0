/*
 * Shows one surveyor-to-subject assignment record as a checkable list view row with five columns:
 * store name, subject name, quota, executings and mode. A row is built either from a surveyor
 * record plus a subject, as an anonymous placeholder, or from an existing assignment record; each
 * path ends in BuildItem. The checkbox holds the pending assignment: Changed compares it with the
 * record's IsAssigned, and Commit copies it into the record. ListViewItemComparer calls Compare to
 * sort rows by the clicked column.
 */
using System;
using System.Windows.Forms;

using SurveyToGo.WebServices.Services;
using SurveyToGo.ServerClientEnums;
using SurveyToGo.WebServices.Services.Assigner;
using SurveyToGo.Logic;
using System.Drawing;

namespace SurveyToGo
{
    namespace Builder
    {
        namespace Surveyors
        {
            public class SubjectHeaderItem : ListViewItem
            {
                SurveyorSubjectAssigningRecord mSurveyingRecord = new SurveyorSubjectAssigningRecord();

                protected const string kUnlimitedString = "Unlimited";

                public SubjectHeaderItem(SurveyorAssigningRecord inSurveyingRecord, AssignedSubject inAssignedSubject, string inSubjStoreName)
                {
                    Init(inSurveyingRecord, inAssignedSubject, inSubjStoreName);
                    // This must follow Init, because BuildItem sets Checked from the record's
                    // IsAssigned; doing it afterwards makes a new subject row start checked.
                    base.Checked = true;
                }

                public SubjectHeaderItem(SurveyorAssigningRecord inSurveyingRecord)
                {
                    AssignedSubject lAssignedSubject = new AssignedSubject();

                    // Both store IDs are set to the anonymous ID, because IsAnonymous needs both
                    // to match before the row is styled as anonymous.
                    lAssignedSubject.StoreID = eSpeicalSubjStoreID.STGAnonymous.ToString();
                    lAssignedSubject.SubStoreID = eSpeicalSubjStoreID.STGAnonymous.ToString();
                    lAssignedSubject.UserName = "Anonymous";
                    lAssignedSubject.UserUnique = string.Empty;

                    Init(inSurveyingRecord, lAssignedSubject, "  -  ");
                }

                public SubjectHeaderItem(SurveyorSubjectAssigningRecord inSurveyingRecordNew)
                {
                    this.mSurveyingRecord = inSurveyingRecordNew;

                    BuildItem();
                }

                /// <summary>
                /// Copies the surveyor identity from the surveyor record and the subject identity
                /// from the assigned subject, then resets the remaining fields to fixed starting
                /// values before building the row.
                /// </summary>
                protected void Init(SurveyorAssigningRecord inSurveyingRecord, AssignedSubject inAssignedSubject, string inSubjStoreName)
                {
                    mSurveyingRecord.InstanceID = inSurveyingRecord.InstanceID;
                    mSurveyingRecord.OrgID = inSurveyingRecord.OrgID;
                    mSurveyingRecord.GroupID = inSurveyingRecord.GroupID;
                    mSurveyingRecord.IsUser = inSurveyingRecord.IsUser;
                    this.mSurveyingRecord.UserUnique = inAssignedSubject.UserUnique;
                    this.mSurveyingRecord.SubSubjStoreID = inAssignedSubject.SubStoreID;
                    this.mSurveyingRecord.SubjStoreID = inAssignedSubject.StoreID;
                    // A negative quota is displayed as "Unlimited" by BuildItem, because only
                    // values of 0 or more are printed as numbers.
                    this.mSurveyingRecord.Quata = -1;
                    this.mSurveyingRecord.Executings = 0;
                    this.mSurveyingRecord.ExtraBool1 = false;
                    this.mSurveyingRecord.ExtraBool2 = true;
                    this.mSurveyingRecord.ExtraInt1 = 0;
                    this.mSurveyingRecord.ExtraInt2 = 1;
                    this.mSurveyingRecord.ExtraText1 = string.Empty;
                    this.mSurveyingRecord.Mode = (byte)eSurveyMode.NotSet;
                    this.mSurveyingRecord.SubjStoreName = inSubjStoreName;
                    this.mSurveyingRecord.SubjectName = inAssignedSubject.UserName;

                    BuildItem();
                }
  
                public bool Changed
                {
                    get
                    {
                        // True while the checkbox differs from the stored assignment; for example,
                        // checked over an unassigned record gives true until Commit runs.
                        return !mSurveyingRecord.IsAssigned.Equals(base.Checked);
                    }
                }

                public virtual SurveyorSubjectAssigningRecord Subject
                {
                    get
                    {
                        return mSurveyingRecord;
                    }
                }

                public void Commit()
                {
                    // After this call Changed returns false until the checkbox is toggled again.
                    mSurveyingRecord.IsAssigned = base.Checked;
                }

                /// <summary>
                /// Rebuilds every column from the record. Compare depends on this column order:
                /// index 0 store name, 1 subject name, 2 quota (Quata 5 shows "5", -1 shows
                /// "Unlimited"), 3 executings, 4 mode.
                /// </summary>
                public void BuildItem()
                {
                    base.ImageIndex = 0;
                    base.SubItems.Clear();
                    
                    base.Text = mSurveyingRecord.SubjStoreName;
                    base.SubItems.Add(mSurveyingRecord.SubjectName);
                    
                    if (mSurveyingRecord.Quata >= 0)
                        base.SubItems.Add(mSurveyingRecord.Quata.ToString());
                    else
                        base.SubItems.Add(kUnlimitedString);

                    base.SubItems.Add(mSurveyingRecord.Executings.ToString());

                    // A mode byte that matches no eSurveyMode member is shown as "All".
                    if (Enum.IsDefined(typeof(eSurveyMode), mSurveyingRecord.Mode))
                        base.SubItems.Add(((eSurveyMode)mSurveyingRecord.Mode).ToString());
                    else
                        base.SubItems.Add("All");

                    // Anonymous rows are greyed out, given image 3, and have their store and
                    // subject text replaced after the normal columns are built.
                    if (IsAnonymous)
                    {
                        this.BackColor = Color.LightGray;
                        this.UseItemStyleForSubItems = true;
                        this.ImageIndex = 3;
                        base.Text = "  -  ";
                        base.SubItems[1].Text = "Anonymous";    // hard coded string
                    }

                    // Resets the checkbox to the record's state, so any change not yet committed
                    // is thrown away.
                    base.Checked = mSurveyingRecord.IsAssigned;
                }

                public bool IsAnonymous
                {
                    get
                    {
                        return mSurveyingRecord.SubjStoreID == eSpeicalSubjStoreID.STGAnonymous.ToString()
                            && mSurveyingRecord.SubSubjStoreID == eSpeicalSubjStoreID.STGAnonymous.ToString();
                    }
                }

                /// <summary>
                /// Columns 0 and 1 are compared as strings; higher columns are compared as integers
                /// when both cells parse and neither is "Unlimited", so "10" sorts after "9". In
                /// every other case, such as the mode names or an "Unlimited" cell, the texts are
                /// compared as strings.
                /// </summary>
                public int Compare(ListViewItem inToCompare, int inColIdx)
                {
                    int lResult = 0;

                    if (inColIdx > 1)
                    {
                        int lThisValue;
                        int lOtherValue;
                        if (base.SubItems[inColIdx].Text != kUnlimitedString && inToCompare.SubItems[inColIdx].Text != kUnlimitedString
                            && int.TryParse(base.SubItems[inColIdx].Text, out lThisValue) && int.TryParse(inToCompare.SubItems[inColIdx].Text, out lOtherValue))
                        {
                            lResult = lThisValue - lOtherValue;
                        }
                        else
                        {
                            lResult = string.Compare(base.SubItems[inColIdx].Text, inToCompare.SubItems[inColIdx].Text);
                        }
                    }
                    else
                        lResult = string.Compare(base.SubItems[inColIdx].Text, inToCompare.SubItems[inColIdx].Text);

                    return lResult;
                }

                public override string ToString()
                {
                    // Joins store ID, sub-store ID and user unique with underscores; these are the
                    // same three fields that HasTheSameSubject matches on.
                    return string.Format("{0}_{1}_{2}", mSurveyingRecord.SubjStoreID, mSurveyingRecord.SubSubjStoreID, mSurveyingRecord.UserUnique);
                }

                /// <summary>
                /// Matches on the three identity fields only; the subject and store names are
                /// ignored.
                /// </summary>
                public bool HasTheSameSubject(AssignedSubject inAssignedSubject)
                {
                    return mSurveyingRecord.UserUnique == inAssignedSubject.UserUnique
                        && mSurveyingRecord.SubSubjStoreID == inAssignedSubject.SubStoreID
                        && mSurveyingRecord.SubjStoreID == inAssignedSubject.StoreID;
                }
            }
        }
    }
}

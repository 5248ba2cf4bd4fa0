using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ALVATRA;
using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.Security;

namespace EVVAVEL.OperatorConsole.Rights
{
    /// <summary>
    /// The users and groups that hold one access type on a project or survey (Administrators, Managers ...):
    /// a list with Add (pick among the organization's users and groups, the client's too with DefClientUsers)
    /// and Remove. It keeps what was added and removed since MyInit, for saving; ValidateAdding may refuse an
    /// addition, and every change raises BucketWasModify.
    /// </summary>
    public class UserOrGroupBucket : UserControl
    {
        public delegate bool ValidateAddingDelegate(SOUserOrGroup inUserOrGroup);

        public event EventHandler BucketWasModify;
        public event ValidateAddingDelegate ValidateAdding;

        private ListBox lstItems;
        private Button btnAdd;
        private Button btnRemove;
        private ALVATRAProvider mProv;
        private eSOProjectAccessType mAccessType;
        private SOClient mClient;
        private bool mDefClientUsers;
        private List<SOUserOrGroup> mDeleted = new List<SOUserOrGroup>();

        /// <summary>An entry of the list, shown by the user's or group's name.</summary>
        private class Entry
        {
            public readonly SOUserOrGroup Item;

            public Entry(SOUserOrGroup inItem)
            {
                Item = inItem;
            }

            public override string ToString()
            {
                return Item.IsUser ? Item.User.Name : "[" + Item.Group.Name + "]";
            }
        }

        public UserOrGroupBucket()
        {
            lstItems = new ListBox();
            btnAdd = new Button();
            btnRemove = new Button();
            Panel buttons = new Panel();
            lstItems.Dock = DockStyle.Fill;
            lstItems.IntegralHeight = false;
            lstItems.SelectionMode = SelectionMode.MultiExtended;
            buttons.Dock = DockStyle.Bottom;
            buttons.Height = 28;
            btnAdd.Text = "Add...";
            btnAdd.Location = new Point(0, 2);
            btnAdd.Size = new Size(70, 23);
            btnAdd.Click += new EventHandler(btnAdd_Click);
            btnRemove.Text = "Remove";
            btnRemove.Location = new Point(75, 2);
            btnRemove.Size = new Size(70, 23);
            btnRemove.Click += new EventHandler(btnRemove_Click);
            buttons.Controls.Add(btnAdd);
            buttons.Controls.Add(btnRemove);
            this.Controls.Add(lstItems);
            this.Controls.Add(buttons);
        }

        /// <summary>Whether the client's own users and groups may be added too.</summary>
        public bool DefClientUsers
        {
            get { return mDefClientUsers; }
            set { mDefClientUsers = value; }
        }

        /// <summary>Shows the users and groups that hold inAccessType now (of the client inClient's project, null for a survey).</summary>
        public void MyInit(ALVATRAProvider inProv, SOUserOrGroup[] inItems, eSOProjectAccessType inAccessType, SOClient inClient)
        {
            mProv = inProv;
            mAccessType = inAccessType;
            mClient = inClient;
            mDeleted.Clear();
            lstItems.Items.Clear();
            if (inItems != null)
            {
                foreach (SOUserOrGroup item in inItems)
                {
                    lstItems.Items.Add(new Entry(item));
                }
            }
        }

        private static string KeyOf(SOUserOrGroup inItem)
        {
            return (inItem.IsUser ? "U:" + inItem.User.ID : "G:" + inItem.Group.ID);
        }

        private Entry Find(SOUserOrGroup inItem)
        {
            foreach (Entry entry in lstItems.Items)
            {
                if (KeyOf(entry.Item) == KeyOf(inItem))
                {
                    return entry;
                }
            }
            return null;
        }

        /// <summary>Whether the user or group is in the list.</summary>
        public bool Contains(SOUserOrGroup inUserOrGroup)
        {
            return Find(inUserOrGroup) != null;
        }

        /// <summary>Removes the user or group (an entry held before MyInit is kept as deleted, for saving); false in outError's case.</summary>
        public bool RemoveItem(SOUserOrGroup inUserOrGroup, bool inNotify, out string outError)
        {
            outError = string.Empty;
            Entry entry = Find(inUserOrGroup);
            if (entry == null)
            {
                outError = "Not in the list.";
                return false;
            }
            lstItems.Items.Remove(entry);
            if (!entry.Item.Added)
            {
                entry.Item.Deleted = true;
                mDeleted.Add(entry.Item);
            }
            if (inNotify)
            {
                OnModified();
            }
            return true;
        }

        /// <summary>The users and groups added since MyInit (with this bucket's access type).</summary>
        public SOUserOrGroup[] GetAddedUsersAndGroups()
        {
            List<SOUserOrGroup> added = new List<SOUserOrGroup>();
            foreach (Entry entry in lstItems.Items)
            {
                if (entry.Item.Added)
                {
                    added.Add(entry.Item);
                }
            }
            return added.ToArray();
        }

        /// <summary>The users and groups removed since MyInit that held this access type before.</summary>
        public SOUserOrGroup[] GetDeletedUsersAndGroups()
        {
            return mDeleted.ToArray();
        }

        private void OnModified()
        {
            if (BucketWasModify != null)
            {
                BucketWasModify(this, EventArgs.Empty);
            }
        }

        /// <summary>Adds the user or group unless it is here already or ValidateAdding refuses it.</summary>
        private void Add(SOUserOrGroup inItem)
        {
            if (Contains(inItem) || (ValidateAdding != null && !ValidateAdding(inItem)))
            {
                return;
            }
            SOUserOrGroup deleted = mDeleted.Find(d => KeyOf(d) == KeyOf(inItem));
            if (deleted != null)
            {
                // Taken back before saving: it holds the access type as before.
                mDeleted.Remove(deleted);
                deleted.Deleted = false;
                inItem = deleted;
            }
            else
            {
                inItem.AccessType = mAccessType;
                inItem.Added = true;
            }
            lstItems.Items.Add(new Entry(inItem));
            OnModified();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            string error;
            IUserManager users = mProv.STGAPI.UserManager;
            eUserGroupType type = mDefClientUsers ? eUserGroupType.All : eUserGroupType.AllOrg;
            List<SOUserOrGroup> candidates = new List<SOUserOrGroup>();
            IUsers userList = users.GetUsers(type, out error);
            if (userList != null)
            {
                foreach (IUser user in userList)
                {
                    SOUserOrGroup item = new SOUserOrGroup();
                    item.IsUser = true;
                    item.User = user;
                    candidates.Add(item);
                }
            }
            IGroups groupList = users.GetGroups(type, out error);
            if (groupList != null)
            {
                foreach (IGroup group in groupList)
                {
                    SOUserOrGroup item = new SOUserOrGroup();
                    item.Group = group;
                    candidates.Add(item);
                }
            }
            candidates.RemoveAll(c => Contains(c));

            using (Form picker = new Form())
            {
                CheckedListBox list = new CheckedListBox();
                Button ok = new Button();
                list.Dock = DockStyle.Fill;
                list.CheckOnClick = true;
                foreach (SOUserOrGroup candidate in candidates)
                {
                    list.Items.Add(new Entry(candidate));
                }
                ok.Text = "Add";
                ok.Dock = DockStyle.Bottom;
                ok.DialogResult = DialogResult.OK;
                picker.Controls.Add(list);
                picker.Controls.Add(ok);
                picker.AcceptButton = ok;
                picker.Text = "Add users or groups";
                picker.StartPosition = FormStartPosition.CenterParent;
                picker.ClientSize = new Size(280, 320);
                if (picker.ShowDialog(this) == DialogResult.OK)
                {
                    foreach (Entry picked in list.CheckedItems)
                    {
                        Add(picked.Item);
                    }
                }
            }
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            List<Entry> selected = new List<Entry>();
            foreach (Entry entry in lstItems.SelectedItems)
            {
                selected.Add(entry);
            }
            string error;
            foreach (Entry entry in selected)
            {
                RemoveItem(entry.Item, true, out error);
            }
        }
    }
}

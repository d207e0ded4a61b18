/*
 * Shows a dialog that opens Outlook through its interop object model, lists the contact folders of
 * every store in a checkbox tree, and turns the contacts of the ticked folders into a one-table
 * DataSet. Load starts Timer1, and its single tick runs SelectContactFolder. That method fills the
 * tree through the recursive AddFolders, then logs off and releases the Outlook objects; each node
 * keeps its MAPIFolder in Tag. OK, or a caller using BlindSetFolders, runs GetDataset, which walks
 * the tree through AddDatarows and writes one row per contact with AddData. The row key
 * "EntryID;StoreID" is what DeleteItem later takes, after InitDelete has reopened Outlook. The
 * bCancel flag is shared by the error prompts, the tree walks and ICancelable.Cancel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Janus.Windows.UI.StatusBar;
using KS.Common;
using KS.VisualStyles;
using Microsoft.Office.Interop.Outlook;
using Exception = System.Exception;
using Module = Microsoft.Office.Interop.Outlook.Module;

namespace VALSANO.UniversalDB
{
    public class frmSelectOutlookContactFolder : VistaWindow, ICancelable
    {
        /// <summary>
        /// Set to true only by cmdOK_Click, after GetDataset has built the DataSet and just before
        /// the form closes.
        /// </summary>
        public bool bOK;

        // Outlook object model
        private Microsoft.Office.Interop.Outlook.Application mobjOutlook;
        /// <summary>
        /// Set by OpenOutlook. SelectContactFolder logs off and releases it after the scan;
        /// InitDelete opens it again for DeleteItem, and CloseOutlook releases it.
        /// </summary>
        private NameSpace mobjNamespace;

        // Dataset
        private DataSet pDS;
        /// <summary>
        /// EntryIDs of the ticked folders reached by the last GetDataset, each listed once. It is
        /// cleared at the start of every GetDataset.
        /// </summary>
        private List<string> pFoldersColl;


        // Cancel operation
        private bool bCancel;
        /// <summary>
        /// Set by AddData once m_MaxRows rows exist. It stops the item loops in AddDatarows, and
        /// GetDataset resets it.
        /// </summary>
        private bool bCancelMaxRecords;

        // Refresh control during operation
        private bool RefreshFlag;

        // Progress bar
        private int m_RecordCount;
        /// <summary>
        /// Rows added so far in the current GetDataset. It is the numerator of the progress
        /// percentage and is compared with the row cap.
        /// </summary>
        private int m_CurrentRecord;
        /// <summary>
        /// Row cap for GetDataset, where 0 means no cap. GetDataset(int) overwrites it with its
        /// argument.
        /// </summary>
        private int m_MaxRows;

        /// <summary>
        /// Backing delegate of ProgressChange. GetDataset raises it with 0 before reading and with
        /// 100 afterwards; AddData raises it after each row.
        /// </summary>
        private ProgressChangeEventHandler ProgressChangeEvent;

        private System.ComponentModel.IContainer components;
        internal Janus.Windows.UI.Dock.UIPanelManager UiPanelManager1;
        internal Janus.Windows.UI.Dock.UIPanel uiPanel0;
        internal Janus.Windows.UI.Dock.UIPanelInnerContainer uiPanel0Container;
        internal Janus.Windows.UI.Dock.UIPanel uiPanel1;
        internal Janus.Windows.UI.Dock.UIPanelInnerContainer uiPanel1Container;
        internal Janus.Windows.EditControls.UIButton cmdOK;
        internal Janus.Windows.EditControls.UIButton cmdCancel;
        /// <summary>
        /// Enabled in Load, so the Outlook scan starts from the message loop after the form has
        /// begun showing instead of inside Load.
        /// </summary>
        internal System.Windows.Forms.Timer Timer1;
        internal System.Windows.Forms.TreeView TV;
        internal Janus.Windows.EditControls.UIButton cmdCheckNone;
        internal Janus.Windows.EditControls.UIButton cmdCheckAll;
        internal Janus.Windows.UI.StatusBar.UIStatusBar StatusBar1;
        /// <summary>
        /// Interval 250 ms. While it is enabled, TV_AfterCheck skips the recount, and its first
        /// tick disables it again.
        /// </summary>
        internal System.Windows.Forms.Timer Timer2;


        /// <summary>
        /// Forwards subscriptions to the private ProgressChangeEvent field.
        /// </summary>
        public event ProgressChangeEventHandler ProgressChange
        {
            add { ProgressChangeEvent += value; }
            remove { ProgressChangeEvent -= value; }
        }


        /// <summary>
        /// PercentDone is kept within 0 to 100 by AddData.
        /// </summary>
        public delegate void ProgressChangeEventHandler(int PercentDone);


        /// <summary>
        /// True after Abort in any error prompt or after ICancelable.Cancel. SelectContactFolder
        /// and GetDataset set it back to false when they start.
        /// </summary>
        public bool Canceled
        {
            get { return bCancel; }
        }


        /// <summary>
        /// Null until the first GetDataset. Each later call disposes the previous DataSet and puts
        /// a new one in its place.
        /// </summary>
        public DataSet DataSet
        {
            get { return pDS; }
        }


        /// <summary>
        /// The list instance itself is returned, so a caller sees it cleared and refilled by the
        /// next GetDataset.
        /// </summary>
        public List<string> FoldersColl
        {
            get { return pFoldersColl; }
        }


        /// <summary>
        /// cmdOK_Click passes this value to GetDataset, so a caller sets it before showing the
        /// dialog to cap the rows.
        /// </summary>
        public int MaxRows
        {
            get { return m_MaxRows; }
            set { m_MaxRows = value; }
        }


        /// <summary>
        /// The list is created before InitializeComponent, so FoldersColl is never null, even
        /// before any read.
        /// </summary>
        public frmSelectOutlookContactFolder()
        {
            pFoldersColl = new List<string>();
            InitializeComponent();
        }

        /// <summary>
        /// The progress panel stays hidden in this form. The folder scan is deferred to Timer1.
        /// </summary>
        private void frmSelectOutlookContactFolder_Load(object sender, EventArgs e)
        {
            StatusBar1.Panels["Status"].Text = Properties.Resources.ImpOutlook1;
            StatusBar1.Panels["Progress"].Visible = false;
            Timer1.Enabled = true;
        }

        /// <summary>
        /// The count is the number of items in the ticked folders. When it is zero, a message is
        /// shown and the dialog stays open for another choice.
        /// </summary>
        private void cmdOK_Click(object sender, EventArgs e)
        {
            if (GetContactCount() == 0)
            {
                modGlobal.ErrMsgBox(Properties.Resources.NoContactsSelected);
                return;
            }

            // Reads with the cap held in MaxRows; 0 reads every contact.
            GetDataset(MaxRows);
            bOK = true;
            Close();
        }


        /// <summary>
        /// Disabled first so the scan runs once, even though the timer would keep ticking.
        /// </summary>
        private void Timer1_Tick(object sender, EventArgs e)
        {
            Timer1.Enabled = false;
            SelectContactFolder();
        }

        /// <summary>
        /// Adds a tree node for each contact folder below objFolder, recursing into every
        /// subfolder. Non-contact folders get no node, but their subfolders are still searched; a
        /// contact folder found under one of them is added under nodParent (null: top level).
        /// Retry repeats the failed step, Ignore skips it, and Abort sets bCancel and stops every
        /// level.
        /// </summary>
        private void AddFolders(ref MAPIFolder objFolder, ref TreeNode nodParent)
        {
            int i;
            MAPIFolder objSubFolder;
            TreeNode nodAdd = null;
            DialogResult Rep;

            // Outlook folder collections are indexed from 1. i lives outside the retry loop, so a
            // retry after an outer failure resumes at the same index.
            i = 1;
            while (true)
            {
                try
                {
                    for (; i <= objFolder.Folders.Count;
                         i++)
                    {
                        // Reset for every subfolder, so a folder that is not a contact folder
                        // passes nodParent down rather than a sibling's node.
                        nodAdd = nodParent;
                        while (true)
                        {
                            // The fetch is outside the inner try, so a failure here goes to the
                            // outer catch and its Retry/Ignore/Abort handling.
                            objSubFolder = objFolder.Folders[i];
                            try
                            {
                                if (objSubFolder.DefaultItemType == Microsoft.Office.Interop.Outlook.OlItemType.olContactItem)
                                {
                                    if (nodParent == null)
                                    {
                                        nodAdd = TV.Nodes.Add(objSubFolder.Name);
                                    }
                                    else
                                    {
                                        nodAdd = nodParent.Nodes.Add(objSubFolder.Name);
                                    }


                                    nodAdd.Tag = objSubFolder;
                                }
                            }
                            catch (Exception ex)
                            {
                                Rep = modGlobal.ErrMsgBoxAbort(ex.Message);
                                // Retry re-runs the fetch and the type test. Ignore leaves the
                                // switch and reaches the break below, so the folder gets no node
                                // but its subfolders are still searched.
                                switch (Rep)
                                {
                                    case DialogResult.Retry:
                                        continue;
                                    case DialogResult.Ignore:
                                        break;
                                    case DialogResult.Abort:
                                        bCancel = true;
                                        return;
                                }
                            }
                            break;
                        }


                        // Recurses with nodAdd, which is the new node for a contact folder, or
                        // nodParent otherwise.
                        while (true)
                        {
                            try
                            {
                                if (objSubFolder.Folders.Count > 0)
                                {
                                    AddFolders(ref objSubFolder, ref nodAdd);
                                    // Checked after each recursive call, so an Abort at any depth
                                    // unwinds every level without touching further folders.
                                    if (bCancel)
                                    {
                                        return;
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                Rep = modGlobal.ErrMsgBoxAbort(ex.Message);
                                switch (Rep)
                                {
                                    case DialogResult.Retry:
                                        continue;
                                    case DialogResult.Ignore:
                                        break;
                                    case DialogResult.Abort:
                                        bCancel = true;
                                        return;
                                }
                            }
                            break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Ignore here returns at once and skips the remaining subfolders at this
                    // level, unlike the inner catches, which skip only one step.
                    Rep = modGlobal.ErrMsgBoxAbort(ex.Message);
                    switch (Rep)
                    {
                        case DialogResult.Retry:
                            // Retry on an outer failure goes on with the subfolder that failed.
                            continue;
                        case DialogResult.Ignore:
                            return;
                        case DialogResult.Abort:
                            bCancel = true;
                            return;
                    }
                }
                break;
            }
        }

        /// <summary>
        /// Shows the message and also writes it to the status panel. The OK button gets the
        /// ImpOutlook2 text, Cancel is hidden, and Escape is mapped to OK. The check buttons stay
        /// usable only if some root nodes exist.
        /// </summary>
        private void SetError(string strMessage)
        {
            modGlobal.ErrMsgBox(strMessage);
            StatusBar1.Panels["Status"].Text = strMessage;
            cmdOK.Text = Properties.Resources.ImpOutlook2;
            cmdCancel.Visible = false;
            CancelButton = cmdOK;
            cmdCheckAll.Enabled = (TV.GetNodeCount(false) > 0);
            cmdCheckNone.Enabled = (TV.GetNodeCount(false) > 0);
        }

        /// <summary>
        /// Returns false after showing an error if Outlook cannot be created or the MAPI logon
        /// fails. A failure at logon leaves mobjOutlook set, and CloseOutlook later quits and
        /// releases it.
        /// </summary>
        private bool OpenOutlook()
        {
            //OK here... Let's start up Outlook.
            try
            {
                mobjOutlook = new Microsoft.Office.Interop.Outlook.Application();
            }
            catch
            {
                SetError(Properties.Resources.ImpOutlook3);
                return false;
            }
            if (mobjOutlook == null)
            {
                SetError(Properties.Resources.ImpOutlook3);
                return false;
            }

            // and "log in" to the Namespace

            try
            {
                mobjNamespace = mobjOutlook.GetNamespace("MAPI");
                // Logon(profile, password, showDialog, newSession): no profile is named, no logon
                // dialog is shown, and a new session is requested.
                mobjNamespace.Logon(null, null, false, true);
            }
            catch
            {
                SetError(Properties.Resources.ImpOutlook4);
                return false;
            }


            return true;
        }


        /// <summary>
        /// Returns false only when Outlook could not be opened. Finding no contact folders still
        /// returns true, after SetError has shown the ImpOutlook5 message.
        /// </summary>
        public bool SelectContactFolder()
        {
            if (!OpenOutlook())
            {
                return false;
            }

            modGlobal.CursorWait();
            // Cleared before the walk, so an Abort in an earlier scan does not stop this one.
            bCancel = false;

            // And create a list

            int i;
            string TreeMessage;
            TreeNode nodParent = null;

            // Each top-level folder is one store. A folder that cannot be fetched is skipped, and
            // any other failure ends the walk silently with whatever tree exists so far.
            try
            {
                // cycle through main structure
                for (i = 1; i <= mobjNamespace.Folders.Count; i++)
                {
                    if (bCancel)
                    {
                        break;
                    }
                    MAPIFolder objTopLevelFolder;
                    try
                    {
                        objTopLevelFolder = mobjNamespace.Folders[i];
                    }
                    catch
                    {
                        objTopLevelFolder = null;
                    }

                    // AddFolders only looks at the children of the folder it gets, so the store
                    // folders get no node and their contact subfolders become root nodes.
                    nodParent = null;

                    if (objTopLevelFolder != null)
                    {
                        AddFolders(ref objTopLevelFolder, ref nodParent);
                    }
                }
            }
            catch
            {
            }

            // GetNodeCount(false) counts only root nodes; GetNodeCount(true) further down counts
            // nodes at every level.
            if (TV.GetNodeCount(false) > 0)
            {
                foreach (TreeNode n in TV.Nodes)
                {
                    n.ExpandAll();
                }
            }


            // Outlook is logged off and released here. The MAPIFolder objects held in node Tags
            // remain the tree's link to the folders.
            modGlobal.CursorDefault();
            try
            {
                mobjNamespace.Logoff();
            }
            catch
            {
            }
            modGlobal.ReleaseComObject(mobjNamespace);
            mobjNamespace = null;
            modGlobal.ReleaseComObject(mobjOutlook);
            mobjOutlook = null;

            cmdCheckAll.Enabled = (TV.GetNodeCount(false) > 0);
            cmdCheckNone.Enabled = (TV.GetNodeCount(false) > 0);

            // With no node, SetError turns the dialog into a message-only form. Otherwise the
            // status shows the total node count, for example 7 for 2 roots with 5 children.
            if (TV.GetNodeCount(false) == 0)
            {
                SetError(Properties.Resources.ImpOutlook5);
            }
            else
            {
                TreeMessage = string.Format(
                    Properties.Resources.ImpOutlook6,
                    TV.GetNodeCount(true));
                StatusBar1.Panels["Status"].Text = TreeMessage;
            }

            // The contact count is computed only while the form is shown.
            if (Visible)
            {
                ShowContactCount();
            }

            return true;
        }


        /// <summary>
        /// Sets Checked on every node below ParentNode (null means the whole tree), depth-first.
        /// Each assignment raises TV_AfterCheck, which is why the callers enable Timer2 first.
        /// </summary>
        private void CheckNodes(bool bCheck, ref TreeNode ParentNode)
        {
            TreeNode nodFolder;

            if (ParentNode == null)
            {
                foreach (TreeNode n in TV.Nodes)
                {
                    // Reassigns the by-ref parameter so it can be passed on; the caller's variable
                    // ends on the last root node.
                    ParentNode = n;

                    ParentNode.Checked = bCheck;

                    CheckNodes(bCheck, ref ParentNode);
                }
            }
            else
            {
                foreach (TreeNode n in ParentNode.Nodes)
                {
                    nodFolder = n;
                    nodFolder.Checked = bCheck;
                    CheckNodes(bCheck, ref nodFolder);
                }
            }
        }


        /// <summary>
        /// Timer2 is enabled before the nodes change, so the AfterCheck events raised during the
        /// synchronous walk skip counting and one count runs at the end. Only the first root node
        /// is expanded.
        /// </summary>
        private void cmdCheckAll_Click(object sender, EventArgs e)
        {
            if (TV.GetNodeCount(false) > 0)
            {
                Timer2.Enabled = true;
                TreeNode nodParent = null;
                CheckNodes(true, ref nodParent);
                TV.Nodes[0].ExpandAll();

                ShowContactCount();
            }
        }


        /// <summary>
        /// Same sequence as cmdCheckAll_Click, clearing every box instead.
        /// </summary>
        private void cmdCheckNone_Click(object sender, EventArgs e)
        {
            if (TV.GetNodeCount(false) > 0)
            {
                Timer2.Enabled = true;
                TreeNode nodParent = null;
                CheckNodes(false, ref nodParent);
                TV.Nodes[0].ExpandAll();

                ShowContactCount();
            }
        }


        /// <summary>
        /// Adds Folder.Items.Count for every ticked node under ParentNode (null means the whole
        /// tree). It recurses into the children of unticked nodes too, so a ticked child under an
        /// unticked parent still counts.
        /// </summary>
        private void CountContacts(ref int Count, ref TreeNode ParentNode)
        {
            MAPIFolder Folder = null;

            if (ParentNode == null)
            {
                foreach (TreeNode n in TV.Nodes)
                {
                    ParentNode = n;

                    // A node that has no Tag, that does not hold a MAPIFolder, or whose Items call
                    // fails adds nothing; the error is swallowed.
                    if (ParentNode.Checked)
                    {
                        try
                        {
                            if (ParentNode.Tag != null)
                            {
                                if (ParentNode.Tag is MAPIFolder)
                                {
                                    Folder = (MAPIFolder) ParentNode.Tag;
                                    if (Folder != null)
                                    {
                                        Count = Count + Folder.Items.Count;
                                    }
                                }
                            }
                        }
                        catch
                        {
                        }
                    }

                    // Items.Count counts every item in a folder, while AddDatarows makes rows only
                    // from ContactItem objects, so this total can be higher than the number of
                    // rows produced.
                    CountContacts(ref Count, ref ParentNode);
                }
            }
            else
            {
                foreach (TreeNode n in ParentNode.Nodes)
                {
                    TreeNode nodFolder = n;
                    if (nodFolder.Checked)
                    {
                        try
                        {
                            if (nodFolder.Tag != null)
                            {
                                if (nodFolder.Tag is MAPIFolder)
                                {
                                    Folder = (MAPIFolder) nodFolder.Tag;
                                    if (Folder != null)
                                    {
                                        Count = Count + Folder.Items.Count;
                                    }
                                }
                            }
                        }
                        catch
                        {
                        }
                    }


                    CountContacts(ref Count, ref nodFolder);
                }
            }
        }


        /// <summary>
        /// Returns 0 without walking when the tree has no root node. The result gates OK, fills the
        /// status panel and is the progress denominator in GetDataset.
        /// </summary>
        private int GetContactCount()
        {
            if (TV.GetNodeCount(false) == 0)
            {
                return 0;
            }

            int Count = 0;

            TreeNode nodParent = null;
            CountContacts(ref Count, ref nodParent);
            return Count;
        }

        private void TV_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
        {
        }


        private void ShowContactCount()
        {
            // "n0" gives digit grouping with no decimals under the current culture, for example
            // 12345 as "12,345" in en-US.
            StatusBar1.Panels["ContactCount"].Text = String.Format(VALSANO.UniversalDB.Properties.Resources.ImpOutlook7,GetContactCount().ToString("n0"));
        }

        /// <summary>
        /// Recounts after each user click on a box. Bulk changes made by the check buttons are
        /// skipped while Timer2 runs.
        /// </summary>
        private void TV_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (Timer2.Enabled)
            {
                return;
            }
            ShowContactCount();
        }

        /// <summary>
        /// The first tick, 250 ms after a check button was used, turns the per-click recount back
        /// on.
        /// </summary>
        private void Timer2_Tick(object sender, EventArgs e)
        {
            Timer2.Enabled = false;
        }

        /// <summary>
        /// Copies one ContactItem into a new row of DT, then updates the row counter, the row cap,
        /// the progress event and the first repaint.
        /// </summary>
        private void AddData(ref MAPIFolder Folder, ref DataTable DT, ref ContactItem CI)
        {
            // The first item of each folder is read before the loop checks the row cap.
            if (bCancelMaxRecords) return;
            DataRow DR = DT.NewRow();
            string EmailDisplayName =
                Strings.GetSafeString(CI.Email1DisplayName);
            // Removes the " (E-Mail)" suffix in any letter case, for example "Support (e-mail)"
            // becomes "Support".
            if (Strings.InStr(EmailDisplayName.ToUpper(), " (E-Mail)".ToUpper()) > 0)
            {
                EmailDisplayName =
                    Strings.ReplaceNoCase(EmailDisplayName, " (E-Mail)", "").Trim();
            }

            // The key is the item EntryID and the folder StoreID joined by ';'. DeleteItem splits
            // it back and needs exactly these two parts.
            DR["EntryID"] = CI.EntryID + ";" + Folder.StoreID;
            DR["Folder"] = Folder.Name;
            DR["Email"] = CI.Email1Address;
            DR["DisplayName"] = Strings.ConvertNull(EmailDisplayName);
            DR["Title"] = CI.Title;
            DR["FirstName"] = CI.FirstName;
            DR["MiddleName"] = CI.MiddleName;
            DR["LastName"] = CI.LastName;
            DR["NickName"] = CI.NickName;
            DR["Suffix"] = CI.Suffix;
            DR["CompanyName"] = CI.CompanyName;
            // Only female and male are mapped to the two constants; every other value stores
            // DBNull.
            switch (CI.Gender)
            {
                case Microsoft.Office.Interop.Outlook.OlGender.olFemale:
                    DR["Gender"] = Constants.C_STR_Frau;
                    break;
                case Microsoft.Office.Interop.Outlook.OlGender.olMale:
                    DR["Gender"] = Constants.C_STR_Herr;
                    break;
                default:
                    DR["Gender"] = DBNull.Value;
                    break;
            }

            DR["HomeAddressCountry"] = CI.HomeAddressCountry;
            DR["HomeAddressState"] = CI.HomeAddressState;
            DR["HomeAddressPostalCode"] = CI.HomeAddressPostalCode;
            DR["HomeAddressCity"] = CI.HomeAddressCity;
            DR["HomeAddressStreet"] = CI.HomeAddressStreet;
            DR["HomeTelephoneNumber"] = CI.HomeTelephoneNumber;
            DR["HomeFaxNumber"] = CI.HomeFaxNumber;
            DR["MobileTelephoneNumber"] = CI.MobileTelephoneNumber;
            DR["PersonalHomePage"] = CI.PersonalHomePage;
            DR["JobTitle"] = CI.JobTitle;
            DR["Department"] = CI.Department;
            DR["OfficeLocation"] = CI.OfficeLocation;
            DR["BusinessAddressCountry"] = CI.BusinessAddressCountry;
            DR["BusinessAddressState"] = CI.BusinessAddressState;
            DR["BusinessAddressPostalCode"] = CI.BusinessAddressPostalCode;
            DR["BusinessAddressCity"] = CI.BusinessAddressCity;
            DR["BusinessAddressStreet"] = CI.BusinessAddressStreet;
            DR["BusinessTelephoneNumber"] = CI.BusinessTelephoneNumber;
            DR["BusinessFaxNumber"] = CI.BusinessFaxNumber;
            DR["PagerNumber"] = CI.PagerNumber;
            DR["BusinessHomePage"] = CI.BusinessHomePage;
            // A birthday is stored only when its text parses as a date and its year is not 4501.
            // Otherwise the DateTime column stays DBNull.
            if (Strings.IsDate(Strings.GetSafeString(CI.Birthday)))
            {
                if (CI.Birthday.Year != 4501)
                {
                    DR["Birthday"] = CI.Birthday;
                }
            }

            if (Strings.IsDate(Strings.GetSafeString(CI.Anniversary)))
            {
                if (CI.Anniversary.Year != 4501)
                {
                    DR["Anniversary"] = CI.Anniversary;
                }
            }

            DR["User1"] = CI.User1;
            DR["User2"] = CI.User2;
            DR["User3"] = CI.User3;
            DR["User4"] = CI.User4;
            DR["Categories"] = CI.Categories;
            // A failing timestamp read stores DBNull, so it does not drop the whole row.
            try
            {
                DR["CreationTime"] = CI.CreationTime;
            }
            catch
            {
                DR["CreationTime"] = DBNull.Value;
            }

            try
            {
                DR["LastModificationTime"] = CI.LastModificationTime;
            }
            catch
            {
                DR["LastModificationTime"] = DBNull.Value;
            }

            DT.Rows.Add(DR);
            m_CurrentRecord++;

            // A MaxRows of 0 means no cap. Once the cap is reached, the flag makes AddData add
            // no further row; the ticked folders are still collected for ConnectionParams.
            if (m_MaxRows != 0 && m_CurrentRecord >= m_MaxRows)
            {
                bCancelMaxRecords = true;
            }

            if (ProgressChangeEvent != null)
            {
                int PercentDone;
                // With a cap the denominator is the smaller of the cap and the count. For example,
                // cap 50, count 200, 25 rows: 25*100/50 = 50. With no cap, 30 of 120 rows:
                // 30*100/120 = 25.
                if (m_MaxRows > 0)
                {
                    PercentDone = m_CurrentRecord*100/Math.Min(m_MaxRows, m_RecordCount);
                }
                else
                {
                    PercentDone = m_CurrentRecord*100/m_RecordCount;
                }
                // Kept at 100 at most when more rows come in than the denominator expected.
                PercentDone = Math.Min(PercentDone, 100);
                ProgressChangeEvent(PercentDone);
            }

            // The form is repainted only at the first row of each GetDataset, and the wait cursor
            // is set again afterwards.
            if (!RefreshFlag)
            {
                RefreshFlag = true;
                Refresh();
                modGlobal.CursorWait();
            }
        }


        /// <summary>
        /// For each ticked node under ParentNode (null means the whole tree), records the folder's
        /// EntryID and reads its items with GetFirst/GetNext. Each item is released after use, and
        /// children are visited whether or not their parent is ticked.
        /// </summary>
        private void AddDatarows(ref DataTable DT, ref TreeNode ParentNode)
        {
            MAPIFolder Folder;
            ContactItem CI;
            Items folderContacts = null;
            object Obj = null;

            // Checked on every recursive call, so an abort stops the rest of the tree, not only
            // the current folder. The row cap is kept by AddData, so the ticked folders below
            // are still collected.
            if (bCancel)
            {
                return;
            }

            if (ParentNode == null)
            {
                foreach (TreeNode tn in TV.Nodes)
                {
                    ParentNode = tn;

                    if (ParentNode.Checked)
                    {
                        try
                        {
                            // A Tag that is not a MAPIFolder throws here and goes to the
                            // folder-level prompt; a null Tag skips the folder.
                            Folder = (MAPIFolder) ParentNode.Tag;
                            if (Folder != null)
                            {
                                if (!(pFoldersColl.Contains(Folder.EntryID)))
                                {
                                    pFoldersColl.Add(Folder.EntryID);
                                }

                                folderContacts = Folder.Items;
                                Obj = folderContacts.GetFirst();
                                if (Obj != null)
                                {
                                    try
                                    {
                                        // Items that are not contacts, such as distribution lists,
                                        // are skipped without a row.
                                        if (Obj is ContactItem)
                                        {
                                            CI = (ContactItem) Obj;
                                            AddData(ref Folder, ref DT, ref CI);
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        // Any answer but Abort goes on with the next item; Abort
                                        // sets bCancel and returns from this level.
                                        if (modGlobal.ErrMsgBoxAbort(ex.Message) == DialogResult.Abort)
                                        {
                                            bCancel = true;
                                            return;
                                        }
                                    }
                                    finally
                                    {
                                        if (Obj != null)
                                        {
                                            modGlobal.ReleaseComObject(Obj);
                                            Obj = null;
                                        }
                                    }

                                    // GetNext continues from GetFirst on the same Items object, so
                                    // folderContacts must stay alive until the loop ends.
                                    Obj = folderContacts.GetNext();
                                    while (Obj != null)
                                    {
                                        if (bCancel || bCancelMaxRecords)
                                        {
                                            break;
                                        }

                                        try
                                        {
                                            if (Obj is ContactItem)
                                            {
                                                CI = (ContactItem) Obj;
                                                AddData(ref Folder, ref DT, ref CI);
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            if (modGlobal.ErrMsgBoxAbort(ex.Message) == DialogResult.Abort)
                                            {
                                                bCancel = true;
                                                return;
                                            }
                                        }
                                        finally
                                        {
                                            if (Obj != null)
                                            {
                                                modGlobal.ReleaseComObject(Obj);
                                                Obj = null;
                                            }
                                        }
                                        Obj = folderContacts.GetNext();
                                    }
                                }
                                if (folderContacts != null)
                                {
                                    modGlobal.ReleaseComObject(folderContacts);
                                    folderContacts = null;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            if (modGlobal.ErrMsgBoxAbort(ex.Message) == DialogResult.Abort)
                            {
                                bCancel = true;
                                return;
                            }
                        }
                    }

                    // Recursion starts the bCancel check again for the subtree.
                    AddDatarows(ref DT, ref ParentNode);
                }
            }
            else
            {
                // Same per-folder reading as the root branch, applied to the children of
                // ParentNode.
                foreach (TreeNode tn in ParentNode.Nodes)
                {
                    TreeNode nodFolder = tn;
                    if (nodFolder.Checked)
                    {
                        try
                        {
                            Folder = (MAPIFolder) nodFolder.Tag;
                            if (Folder != null)
                            {
                                if (!(pFoldersColl.Contains(Folder.EntryID)))
                                {
                                    pFoldersColl.Add(Folder.EntryID);
                                }

                                folderContacts = Folder.Items;
                                Obj = folderContacts.GetFirst();
                                if (Obj != null)
                                {
                                    try
                                    {
                                        if (Obj is ContactItem)
                                        {
                                            CI = (ContactItem) Obj;
                                            AddData(ref Folder, ref DT, ref CI);
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        if (modGlobal.ErrMsgBoxAbort(ex.Message) == DialogResult.Abort)
                                        {
                                            bCancel = true;
                                            return;
                                        }
                                    }
                                    finally
                                    {
                                        modGlobal.ReleaseComObject(Obj);
                                    }

                                    Obj = folderContacts.GetNext();
                                    while (Obj != null)
                                    {
                                        if (bCancel || bCancelMaxRecords)
                                        {
                                            break;
                                        }

                                        try
                                        {
                                            if (Obj is Microsoft.Office.Interop.Outlook.ContactItem)
                                            {
                                                CI = (ContactItem) Obj;
                                                AddData(ref Folder, ref DT, ref CI);
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            if (modGlobal.ErrMsgBoxAbort(ex.Message) == DialogResult.Abort)
                                            {
                                                bCancel = true;
                                                return;
                                            }
                                        }
                                        finally
                                        {
                                            modGlobal.ReleaseComObject(Obj);
                                        }
                                        Obj = folderContacts.GetNext();
                                    }
                                }
                                if (folderContacts != null)
                                {
                                    modGlobal.ReleaseComObject(folderContacts);
                                    folderContacts = null;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            if (modGlobal.ErrMsgBoxAbort(ex.Message) == DialogResult.Abort)
                            {
                                bCancel = true;
                                return;
                            }
                        }
                    }

                    // Children are visited even when nodFolder itself is not ticked.
                    AddDatarows(ref DT, ref nodFolder);
                }
            }
        }


        /// <summary>
        /// Reads every contact of the ticked folders, with no row cap.
        /// </summary>
        public void GetDataset()
        {
            GetDataset(0);
        }

        /// <summary>
        /// Resets the counters and both cancel flags, so a Cancel from an earlier run is cleared.
        /// It builds the table schema, walks the ticked folders, then replaces pDS. The row counter
        /// starts at zero for each call.
        /// </summary>
        public void GetDataset(int MaxRows)
        {
            m_MaxRows = MaxRows;
            m_RecordCount = GetContactCount();
            m_CurrentRecord = 0;
            bCancel = false;
            bCancelMaxRecords = false;
            // String columns throughout, except Birthday, Anniversary, CreationTime and
            // LastModificationTime, which are DateTime and stay DBNull when not set.
            DataTable DT = new DataTable("Outlook Contacts");
            modGlobal.CursorWait();

            DT.Columns.Add("EntryID", Type.GetType("System.String"));
            DT.Columns.Add("Folder", Type.GetType("System.String"));
            DT.Columns.Add("Email", Type.GetType("System.String"));
            DT.Columns.Add("DisplayName", Type.GetType("System.String"));
            DT.Columns.Add("Title", Type.GetType("System.String"));
            DT.Columns.Add("FirstName", Type.GetType("System.String"));
            DT.Columns.Add("MiddleName", Type.GetType("System.String"));
            DT.Columns.Add("LastName", Type.GetType("System.String"));
            DT.Columns.Add("NickName", Type.GetType("System.String"));
            DT.Columns.Add("Suffix", Type.GetType("System.String"));
            DT.Columns.Add("CompanyName", Type.GetType("System.String"));
            DT.Columns.Add("Gender", Type.GetType("System.String"));
            DT.Columns.Add("HomeAddressCountry", Type.GetType("System.String"));
            DT.Columns.Add("HomeAddressState", Type.GetType("System.String"));
            DT.Columns.Add("HomeAddressPostalCode", Type.GetType("System.String"));
            DT.Columns.Add("HomeAddressCity", Type.GetType("System.String"));
            DT.Columns.Add("HomeAddressStreet", Type.GetType("System.String"));
            DT.Columns.Add("HomeTelephoneNumber", Type.GetType("System.String"));
            DT.Columns.Add("HomeFaxNumber", Type.GetType("System.String"));
            DT.Columns.Add("MobileTelephoneNumber", Type.GetType("System.String"));
            DT.Columns.Add("PersonalHomePage", Type.GetType("System.String"));
            DT.Columns.Add("JobTitle", Type.GetType("System.String"));
            DT.Columns.Add("Department", Type.GetType("System.String"));
            DT.Columns.Add("OfficeLocation", Type.GetType("System.String"));
            DT.Columns.Add("BusinessAddressCountry", Type.GetType("System.String"));
            DT.Columns.Add("BusinessAddressState", Type.GetType("System.String"));
            DT.Columns.Add("BusinessAddressPostalCode", Type.GetType("System.String"));
            DT.Columns.Add("BusinessAddressCity", Type.GetType("System.String"));
            DT.Columns.Add("BusinessAddressStreet", Type.GetType("System.String"));
            DT.Columns.Add("BusinessTelephoneNumber", Type.GetType("System.String"));
            DT.Columns.Add("BusinessFaxNumber", Type.GetType("System.String"));
            DT.Columns.Add("PagerNumber", Type.GetType("System.String"));
            DT.Columns.Add("BusinessHomePage", Type.GetType("System.String"));
            DT.Columns.Add("Birthday", Type.GetType("System.DateTime"));
            DT.Columns.Add("Anniversary", Type.GetType("System.DateTime"));
            DT.Columns.Add("User1", Type.GetType("System.String"));
            DT.Columns.Add("User2", Type.GetType("System.String"));
            DT.Columns.Add("User3", Type.GetType("System.String"));
            DT.Columns.Add("User4", Type.GetType("System.String"));
            DT.Columns.Add("Categories", Type.GetType("System.String"));
            DT.Columns.Add("CreationTime", Type.GetType("System.DateTime"));
            DT.Columns.Add("LastModificationTime", Type.GetType("System.DateTime"));


            RefreshFlag = false;
            // Cleared before the walk, so FoldersColl lists only the folders of this run.
            pFoldersColl.Clear();
            if (ProgressChangeEvent != null)
            {
                ProgressChangeEvent(0);
            }

            TreeNode nodParent = null;
            AddDatarows(ref DT, ref nodParent);
            if (ProgressChangeEvent != null)
            {
                // Sent even after an Abort, so a listener always sees the end of the run.
                ProgressChangeEvent(100);
            }


            // The previous DataSet is disposed before a new one takes its place.
            if (pDS != null)
            {
                pDS.Dispose();
            }
            pDS = new DataSet();
            pDS.Tables.Add(DT);
            modGlobal.CursorDefault();
        }

        /// <summary>
        /// Ordinal, case-sensitive comparison. Each element is cast to string by the foreach, so an
        /// element of any other type throws InvalidCastException.
        /// </summary>
        private bool FindFolderInList(ref ArrayList Folders, string FolderName)
        {
            foreach (string sFolder in Folders)
            {
                if (sFolder == FolderName)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Ticks each node whose folder EntryID appears in Folders and unticks the rest. Nodes
        /// without a Tag are left as they are.
        /// </summary>
        private void BlindCheckNodes(ref ArrayList Folders, ref TreeNode ParentNode)
        {
            MAPIFolder Folder;

            if (ParentNode == null)
            {
                foreach (TreeNode n in TV.Nodes)
                {
                    ParentNode = n;
                    try
                    {
                        Folder = (MAPIFolder) ParentNode.Tag;
                        if (Folder != null)
                        {
                            // Each change raises TV_AfterCheck, and since Timer2 is not enabled
                            // here, each change recounts the ticked folders.
                            ParentNode.Checked = FindFolderInList(ref Folders, Folder.EntryID);
                        }
                    }
                    catch (Exception ex)
                    {
                        // The prompt's answer is not used. The walk of this level stops, but a
                        // parent level continues with its next node.
                        modGlobal.ErrMsgBoxAbort(ex.Message);
                        return;
                    }

                    BlindCheckNodes(ref Folders, ref ParentNode);
                }
            }
            else
            {
                foreach (TreeNode n in ParentNode.Nodes)
                {
                    TreeNode nodFolder = n;
                    try
                    {
                        Folder = (MAPIFolder) nodFolder.Tag;
                        if (Folder != null)
                        {
                            nodFolder.Checked = FindFolderInList(ref Folders, Folder.EntryID);
                        }
                    }
                    catch (Exception ex)
                    {
                        modGlobal.ErrMsgBoxAbort(ex.Message);
                        return;
                    }

                    BlindCheckNodes(ref Folders, ref nodFolder);
                }
            }
        }

        /// <summary>
        /// Folders holds EntryIDs, the same form of string that FoldersColl collects. The tree must
        /// already be filled by SelectContactFolder; an empty tree ticks nothing and yields an
        /// empty table.
        /// </summary>
        public void BlindSetFolders(ref ArrayList Folders, int MaxRows)
        {
            // check all nodes in list
            TreeNode nodParent = null;
            BlindCheckNodes(ref Folders, ref nodParent);
            // and populate dataset
            GetDataset(MaxRows);
        }


        /// <summary>
        /// Reopens Outlook so DeleteItem has a namespace. On failure SetError shows the message,
        /// and the return value is dropped.
        /// </summary>
        public void InitDelete()
        {
            OpenOutlook();
        }


        /// <summary>
        /// Expects the "EntryID;StoreID" key from the EntryID column. Returns true only after the
        /// contact's Delete call succeeds.
        /// </summary>
        public bool DeleteItem(string EntryID)
        {
            ContactItem ptrCI = null;
            object Obj = null;
            string Entry = "";
            string Store = "";

            // Any key that splits into a number of parts other than two returns false without a
            // message.
            string[] Items = Strings.Split(EntryID, ";");
            if (Items.Length == 2)
            {
                Entry = Items[0];
                Store = Items[1];
            }
            else
            {
                return false;
            }

            try
            {
                // If InitDelete has not opened the namespace, this call fails inside the try and
                // is reported like any lookup error.
                Obj = mobjNamespace.GetItemFromID(Entry, Store);
            }
            catch (Exception ex)
            {
                modGlobal.ErrMsgBox(ex.Message);
                return false;
            }

            if (Obj != null)
            {
                try
                {
                    // An item that is not a ContactItem fails this cast; the error is shown and
                    // false is returned.
                    ptrCI = (ContactItem) Obj;
                    ptrCI.Delete();
                    return true;
                }
                catch (Exception ex)
                {
                    modGlobal.ErrMsgBox(ex.Message);
                    return false;
                }
                finally
                {
                    if (Obj != null)
                    {
                        modGlobal.ReleaseComObject(Obj);
                        Obj = null;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Each object is released in its own try, so a failing Logoff does not keep Outlook from
        /// being quit. After a normal scan both fields are already null, so only InitDelete or a
        /// failed logon leaves work here.
        /// </summary>
        public void CloseOutlook()
        {
            if (mobjNamespace != null)
            {
                try
                {
                    mobjNamespace.Logoff();
                    Marshal.ReleaseComObject(mobjNamespace);
                    mobjNamespace = null;
                }
                catch
                {
                }
            }

            if (mobjOutlook != null)
            {
                try
                {
                    // Quit closes the Outlook application instance started by OpenOutlook.
                    mobjOutlook.Quit();
                    Marshal.ReleaseComObject(mobjOutlook);
                    mobjOutlook = null;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Only sets the flag; AddFolders and AddDatarows see it at their next check. It always
        /// returns true.
        /// </summary>
        bool ICancelable.Cancel()
        {
            bCancel = true;
            return true;
        }

        /// <summary>
        /// CloseOutlook runs only on explicit disposal, after the designer components are disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                CloseOutlook();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The status panel keys "Status", "Progress" and "ContactCount" are the
        /// ones used in code, and cmdCancel closes the dialog through its DialogResult of Cancel.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelectOutlookContactFolder));
            Janus.Windows.UI.StatusBar.UIStatusBarPanel uiStatusBarPanel1 = new Janus.Windows.UI.StatusBar.UIStatusBarPanel();
            Janus.Windows.UI.StatusBar.UIStatusBarPanel uiStatusBarPanel2 = new Janus.Windows.UI.StatusBar.UIStatusBarPanel();
            Janus.Windows.UI.StatusBar.UIStatusBarPanel uiStatusBarPanel3 = new Janus.Windows.UI.StatusBar.UIStatusBarPanel();
            UiPanelManager1 = new Janus.Windows.UI.Dock.UIPanelManager(components);
            uiPanel1 = new Janus.Windows.UI.Dock.UIPanel();
            uiPanel1Container = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
            cmdCheckNone = new Janus.Windows.EditControls.UIButton();
            cmdCheckAll = new Janus.Windows.EditControls.UIButton();
            cmdOK = new Janus.Windows.EditControls.UIButton();
            cmdCancel = new Janus.Windows.EditControls.UIButton();
            uiPanel0 = new Janus.Windows.UI.Dock.UIPanel();
            uiPanel0Container = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
            TV = new System.Windows.Forms.TreeView();
            StatusBar1 = new Janus.Windows.UI.StatusBar.UIStatusBar();
            Timer1 = new System.Windows.Forms.Timer(components);
            Timer2 = new System.Windows.Forms.Timer(components);
            ((System.ComponentModel.ISupportInitialize) UiPanelManager1).BeginInit();
            ((System.ComponentModel.ISupportInitialize) uiPanel1).BeginInit();
            uiPanel1.SuspendLayout();
            uiPanel1Container.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) uiPanel0).BeginInit();
            uiPanel0.SuspendLayout();
            uiPanel0Container.SuspendLayout();
            SuspendLayout();
            //
            // UiPanelManager1
            //
            UiPanelManager1.ContainerControl = this;
            UiPanelManager1.DefaultPanelSettings.InnerAreaStyle = Janus.Windows.UI.Dock.PanelInnerAreaStyle.Window;
            uiPanel1.Id = new Guid("93c690e4-2131-4a22-ad90-30f865140e3c");
            UiPanelManager1.Panels.Add(uiPanel1);
            uiPanel0.Id = new Guid("11e2b612-4739-4787-99de-32e2b3ce64fe");
            UiPanelManager1.Panels.Add(uiPanel0);
            UiPanelManager1.BeginPanelInfo();
            UiPanelManager1.AddDockPanelInfo(new Guid("11e2b612-4739-4787-99de-32e2b3ce64fe"), Janus.Windows.UI.Dock.PanelDockStyle.Right, new System.Drawing.Size(181, 203), true);
            UiPanelManager1.AddDockPanelInfo(new Guid("93c690e4-2131-4a22-ad90-30f865140e3c"), Janus.Windows.UI.Dock.PanelDockStyle.Left, new System.Drawing.Size(117, 203), true);
            UiPanelManager1.AddFloatingPanelInfo(new Guid("93c690e4-2131-4a22-ad90-30f865140e3c"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
            UiPanelManager1.AddFloatingPanelInfo(new Guid("11e2b612-4739-4787-99de-32e2b3ce64fe"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
            UiPanelManager1.EndPanelInfo();
            //
            // uiPanel1
            //
            uiPanel1.AllowPanelDrag = Janus.Windows.UI.InheritableBoolean.False;
            uiPanel1.AllowPanelDrop = Janus.Windows.UI.InheritableBoolean.False;
            uiPanel1.AllowResize = Janus.Windows.UI.InheritableBoolean.False;
            uiPanel1.CaptionVisible = Janus.Windows.UI.InheritableBoolean.False;
            uiPanel1.InnerContainer = uiPanel1Container;
            resources.ApplyResources(uiPanel1, "uiPanel1");
            uiPanel1.Name = "uiPanel1";
            //
            // uiPanel1Container
            //
            uiPanel1Container.Controls.Add(cmdCheckNone);
            uiPanel1Container.Controls.Add(cmdCheckAll);
            uiPanel1Container.Controls.Add(cmdOK);
            uiPanel1Container.Controls.Add(cmdCancel);
            resources.ApplyResources(uiPanel1Container, "uiPanel1Container");
            uiPanel1Container.Name = "uiPanel1Container";
            //
            // cmdCheckNone
            //
            resources.ApplyResources(cmdCheckNone, "cmdCheckNone");
            cmdCheckNone.Name = "cmdCheckNone";
            cmdCheckNone.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
            cmdCheckNone.Click += new EventHandler(cmdCheckNone_Click);
            //
            // cmdCheckAll
            //
            resources.ApplyResources(cmdCheckAll, "cmdCheckAll");
            cmdCheckAll.Name = "cmdCheckAll";
            cmdCheckAll.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
            cmdCheckAll.Click += new EventHandler(cmdCheckAll_Click);
            //
            // cmdOK
            //
            resources.ApplyResources(cmdOK, "cmdOK");
            cmdOK.Name = "cmdOK";
            cmdOK.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
            cmdOK.Click += new EventHandler(cmdOK_Click);
            //
            // cmdCancel
            //
            cmdCancel.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(cmdCancel, "cmdCancel");
            cmdCancel.Name = "cmdCancel";
            cmdCancel.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
            //
            // uiPanel0
            //
            uiPanel0.AllowPanelDrag = Janus.Windows.UI.InheritableBoolean.False;
            uiPanel0.AllowPanelDrop = Janus.Windows.UI.InheritableBoolean.False;
            uiPanel0.AllowResize = Janus.Windows.UI.InheritableBoolean.False;
            uiPanel0.CaptionVisible = Janus.Windows.UI.InheritableBoolean.False;
            uiPanel0.InnerContainer = uiPanel0Container;
            resources.ApplyResources(uiPanel0, "uiPanel0");
            uiPanel0.Name = "uiPanel0";
            //
            // uiPanel0Container
            //
            uiPanel0Container.Controls.Add(TV);
            resources.ApplyResources(uiPanel0Container, "uiPanel0Container");
            uiPanel0Container.Name = "uiPanel0Container";
            //
            // TV
            //
            TV.BorderStyle = BorderStyle.None;
            TV.CheckBoxes = true;
            resources.ApplyResources(TV, "TV");
            TV.FullRowSelect = true;
            TV.HideSelection = false;
            TV.ItemHeight = 16;
            TV.Name = "TV";
            TV.AfterCheck += new TreeViewEventHandler(TV_AfterCheck);
            TV.BeforeCollapse += new TreeViewCancelEventHandler(TV_BeforeCollapse);
            //
            // StatusBar1
            //
            resources.ApplyResources(StatusBar1, "StatusBar1");
            StatusBar1.Name = "StatusBar1";
            uiStatusBarPanel1.AutoSize = StatusBarPanelAutoSize.Contents;
            uiStatusBarPanel1.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(uiStatusBarPanel1, "uiStatusBarPanel1");
            uiStatusBarPanel1.Key = "Status";
            uiStatusBarPanel2.AutoSize = StatusBarPanelAutoSize.Spring;
            uiStatusBarPanel2.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(uiStatusBarPanel2, "uiStatusBarPanel2");
            uiStatusBarPanel2.Key = "Progress";
            uiStatusBarPanel2.PanelType = Janus.Windows.UI.StatusBar.StatusBarPanelType.ProgressBar;
            uiStatusBarPanel3.AutoSize = StatusBarPanelAutoSize.Contents;
            uiStatusBarPanel3.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(uiStatusBarPanel3, "uiStatusBarPanel3");
            uiStatusBarPanel3.Key = "ContactCount";
            StatusBar1.Panels.AddRange(new Janus.Windows.UI.StatusBar.UIStatusBarPanel[]
            {
                uiStatusBarPanel1,
                uiStatusBarPanel2,
                uiStatusBarPanel3
            });
            StatusBar1.PanelsBorderColor = System.Drawing.SystemColors.ControlDark;
            //
            // Timer1
            //
            Timer1.Tick += new EventHandler(Timer1_Tick);
            //
            // Timer2
            //
            Timer2.Interval = 250;
            Timer2.Tick += new EventHandler(Timer2_Tick);
            //
            // frmSelectOutlookContactFolder
            //
            AcceptButton = cmdOK;
            resources.ApplyResources(this, "$this");
            CancelButton = cmdCancel;
            Controls.Add(uiPanel0);
            Controls.Add(uiPanel1);
            Controls.Add(StatusBar1);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmSelectOutlookContactFolder";
            ShowInTaskbar = false;
            Load += new EventHandler(frmSelectOutlookContactFolder_Load);
            ((System.ComponentModel.ISupportInitialize) UiPanelManager1).EndInit();
            ((System.ComponentModel.ISupportInitialize) uiPanel1).EndInit();
            uiPanel1.ResumeLayout(false);
            uiPanel1Container.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) uiPanel0).EndInit();
            uiPanel0.ResumeLayout(false);
            uiPanel0Container.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}

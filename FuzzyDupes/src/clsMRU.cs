/*
 * Keeps a most-recently-used file list as commands in the first menu of a Janus command bar and
 * saves it as numbered settings. The entries form one block just above an MRU separator and the
 * menu's last command, so each method finds them at Count - 2 - MRUCount through Count - 3.
 * MRUCount must match the real number of entries for that arithmetic to hold. The constructor
 * loads the saved entries in order, and AddMRUItem moves or inserts a path at the top, trims to
 * six and saves.
 */
using System;
using System.Collections.Generic;
using KS.Common;
using Janus.Windows.UI.CommandBars;

namespace FuzzyDupes
{
    internal class clsMRU
    {
        private enum MRUOrder
        {
            Ascending = 1,
            Descending = 2
        }

        private const int MaxMRU = 6;

        private UICommandBar pMenu;
        /// <summary>
        /// Number of MRU commands now in the menu; it is changed together with every insert or
        /// removal.
        /// </summary>
        private int MRUCount;

        public clsMRU(UICommandBar MenuBar)
        {
            pMenu = MenuBar;
            GetMRUFileList();
        }

        private void GetMRUFileList()
        {
            int i = 0;
            string strMRU = "";

            // Reads MRU01, MRU02 and so on until the first empty value, so a gap ends the list;
            // each entry is appended below the previous one.
            do 
            {
                i++;
                strMRU = modGlobal.GetMySetting("MRU" + Strings.LeadingZero(i.ToString(), 2), "").ToString();
                if (strMRU != "")
                {
                    AddMRUItem(strMRU, false, MRUOrder.Ascending);
                }
            } while (strMRU != "");

            ReorderMnemomics();

        }

        public void SaveMRUFileList()
        {
            int i;
            int n, nPos = pMenu.Commands[0].Commands.Count - 2 - MRUCount;

            n = 0;

            for (i = nPos; i < nPos + MRUCount ; i++)
            {
                n++;
                // The top entry is saved as MRU01, the next as MRU02, storing the full path from
                // TagString rather than the shortened menu text.
                modGlobal.SaveMySetting("MRU" + Strings.LeadingZero(n.ToString(), 2), pMenu.Commands[0].Commands[i].TagString);
            }

        }
        private void ShowSeparator()
        {
            int nPos = 0;
            UICommand pCmd;

            if (MRUCount > 0)
            {
                // The separator is added once, just before the menu's last command, and removed
                // when no entries remain.
                if (!pMenu.Commands[0].Commands.Contains("MRUSeparator"))
                {
                    pCmd = new UICommand("MRUSeparator", "", CommandType.Separator);
                    nPos = pMenu.Commands[0].Commands.Count - 1;
                    pMenu.Commands[0].Commands.Insert(nPos, pCmd);
                }
            }
            else
            {
                if (pMenu.Commands[0].Commands.Contains("MRUSeparator"))
                {
                    pMenu.Commands[0].Commands.Remove(pMenu.Commands[0].Commands["MRUSeparator"]);
                }
            }

        }
        private void ReorderMnemomics()
        {
            int nPos;
            int i, n;
            UICommand pCmd;
            string strTemp;

            nPos = pMenu.Commands[0].Commands.Count - 2 - MRUCount;
            n = 0;
            for (i = nPos; i < nPos + MRUCount; i++)
            {
                n++;
                pCmd = pMenu.Commands[0].Commands[i];
                strTemp = pCmd.Text;
                // Keeps the text after the first space and puts the 1-based position in front as
                // mnemonic, so the second entry becomes "&2 ...".
                strTemp = "&" + n.ToString() + " " + Strings.StrMid(strTemp, Strings.InStr(strTemp, " ") + 1);
                pCmd.Text = strTemp;
            }
        }

        public void AddMRUItem(string NewItem)
        {
            AddMRUItem(NewItem, true, MRUOrder.Descending);
        }

        private void AddMRUItem(string NewItem, bool bSaveList, MRUOrder Order)
        {
            UICommand pCmd;
            int nPos;
			string strShortForm;

            if (MRUCount > 0)
            {
                nPos = CheckForDuplicateMRU(NewItem);
                if (nPos > -1)
                {
                    // An existing entry is moved to the top: it is removed, then reinserted at the
                    // block start computed with the count lowered by one.
                    if (MRUCount == 1) return;
                    pCmd = pMenu.Commands[0].Commands[nPos];
                    pMenu.Commands[0].Commands.Remove(pCmd);
                    MRUCount = MRUCount - 1;
                    pMenu.Commands[0].Commands.Insert(pMenu.Commands[0].Commands.Count - 2 - MRUCount, pCmd);
                    MRUCount = MRUCount + 1;
                    ReorderMnemomics();
                    if (bSaveList)
                        SaveMRUFileList();
                    return;
                }
            }

            MRUCount = MRUCount + 1;
            ShowSeparator();
            strShortForm = Strings.ShortenFileName(NewItem, 40);
            // The number in this label is rewritten later by ReorderMnemomics.
            pCmd = new UICommand("MRU", "&" + Strings.GetSafeString(MRUCount + 1) + " " + strShortForm);
            pCmd.TagString = NewItem;
            if (Order == MRUOrder.Ascending )
            {
                nPos = pMenu.Commands[0].Commands.Count - 2;
            }
            else
            {
                // MRUCount already counts the new entry, so +1 gives the old block start, the top;
                // with Count 4 and one old entry, 4 - 2 - 2 + 1 = 1.
                nPos = pMenu.Commands[0].Commands.Count - 2 - MRUCount + 1;
            }
            pMenu.Commands[0].Commands.Insert(nPos, pCmd);
            if (MRUCount > MaxMRU)
            {
                // Above six entries the bottom one, just above the separator, is dropped.
                nPos = pMenu.Commands[0].Commands.Count - 3;
                pMenu.Commands[0].Commands.RemoveAt(nPos);
                MRUCount = MRUCount - 1; ;
            }
            if (bSaveList)
            {
                ReorderMnemomics();
                SaveMRUFileList();
            }
        }

		private int CheckForDuplicateMRU(string NewItem)
		{
			int i, nPos;

			// The match ignores case, and the returned value is an index in the whole menu, not
			// within the MRU block.
			NewItem = NewItem.ToUpper();
			nPos = pMenu.Commands[0].Commands.Count - 2 - MRUCount;
			for (i = nPos; i < nPos + MRUCount; i++)
			{
				if (pMenu.Commands[0].Commands[i].TagString.ToUpper() == NewItem)
				{
					return i;
				}
			}
			return -1;
		}

    }
}

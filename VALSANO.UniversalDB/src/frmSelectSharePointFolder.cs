/*
 * Collects a SharePoint site address, credentials and the set of lists to read. The caller fills
 * in the current lists with SetFolders, all of them checked. Refresh asks clsSharePoint for the
 * site's lists and rebuilds the checklist, and GetFolders returns the checked names. OK closes
 * with bOK only when a server is given and at least one list is checked.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace VALSANO.UniversalDB
{
	/// <summary>
	/// SharePoint-Seite, Anmeldung und die zu lesenden Listen
	/// </summary>
	public partial class frmSelectSharePointFolder : KS.VisualStyles.VistaWindow
	{
		public bool bOK;

		public frmSelectSharePointFolder()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Zeigt die Listen angehakt an; null = keine
		/// </summary>
		public void SetFolders(ArrayList Folders)
		{
			lstFolders.Items.Clear();
			if (Folders == null) return;
			foreach (object F in Folders)
			{
				lstFolders.Items.Add(F.ToString(), true);
			}
		}

		/// <summary>
		/// Die angehakten Listen, nie null
		/// </summary>
		public ArrayList GetFolders()
		{
			return new ArrayList(lstFolders.CheckedItems);
		}

		private void chkDefaultCredentials_CheckedChanged(object sender, EventArgs e)
		{
			txtSPUser.Enabled = !chkDefaultCredentials.Checked;
			txtSPPassword.Enabled = !chkDefaultCredentials.Checked;
		}

		/// <summary>
		/// Holt die Listen der Seite; bereits angehakte bleiben angehakt
		/// </summary>
		private void cmdRefresh_Click(object sender, EventArgs e)
		{
			clsSharePoint SP = new clsSharePoint();
			SP.SPServer = txtSPServer.Text.Trim();
			SP.bDefaultCredentials = chkDefaultCredentials.Checked;
			SP.SPUser = txtSPUser.Text.Trim();
			SP.SPPassword = txtSPPassword.Text.Trim();

			// Captured before the list is cleared so the new entries can be checked again; the
			// match uses string equality, so a list whose name changed only in case comes back
			// unchecked.
			ArrayList Checked = GetFolders();
			ArrayList Lists;
			modGlobal.CursorWait();
			try
			{
				Lists = SP.GetLists();
			}
			catch (System.Exception ex)
			{
				// On failure the cursor is reset before the message, and the list is left as it
				// was.
				modGlobal.CursorDefault();
				modGlobal.ErrMsgBox(ex.Message);
				return;
			}
			modGlobal.CursorDefault();

			lstFolders.Items.Clear();
			// Lists from the site that were not checked before are added unchecked, and checked
			// names that the site no longer returns drop out.
			foreach (string L in Lists)
			{
				lstFolders.Items.Add(L, Checked.Contains(L));
			}
		}

		private void cmdOK_Click(object sender, EventArgs e)
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(frmSelectSharePointFolder));
			if (txtSPServer.Text.Trim() == "")
			{
				modGlobal.ErrMsgBox(resources.GetString("msgNoServer"));
				return;
			}
			if (lstFolders.CheckedItems.Count == 0)
			{
				modGlobal.ErrMsgBox(resources.GetString("msgNoList"));
				return;
			}
			bOK = true;
			this.Close();
		}
	}
}

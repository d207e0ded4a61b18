/*
 * Provides a SQL Server login dialog whose properties read and write the controls directly, so
 * values set before showing appear in the fields and values read after closing are whatever the
 * user left there. EnableLogin enables user name and password only for SQL authentication; it runs
 * in the constructor, on each radio change and from the SQLAuth setter. OK sets bOK, which the
 * caller checks after the dialog closes.
 */
using System;
using System.Windows.Forms;

namespace VALSANO.UniversalDB
{
	/// <summary>
	/// Anmeldung an einem SQL-Server: Server, Datenbank, Windows- oder SQL-Authentifizierung
	/// </summary>
	public partial class frmSQLServerConnect : KS.VisualStyles.VistaWindow
	{
		public bool bOK;

		public enum SQLAuthTypes
		{
			SQLAuth_Win = 0,
			SQLAuth_SQL = 1
		}

		public frmSQLServerConnect()
		{
			InitializeComponent();
			EnableLogin();
		}

		public string Server
		{
			get { return cboServer.Text; }
			set { cboServer.Text = value; }
		}

		public string Database
		{
			get { return cboDatabase.Text; }
			set { cboDatabase.Text = value; }
		}

		public string UserName
		{
			get { return txtUserName.Text; }
			set { txtUserName.Text = value; }
		}

		public string Password
		{
			get { return txtPassword.Text; }
			set { txtPassword.Text = value; }
		}

		public SQLAuthTypes SQLAuth
		{
			// Any state other than the SQL radio checked counts as Windows authentication.
			get { return radSQL.Checked ? SQLAuthTypes.SQLAuth_SQL : SQLAuthTypes.SQLAuth_Win; }
			set
			{
				radSQL.Checked = (value == SQLAuthTypes.SQLAuth_SQL);
				radWin.Checked = (value == SQLAuthTypes.SQLAuth_Win);
				EnableLogin();
			}
		}

		/// <summary>
		/// Benutzer und Passwort nur bei SQL-Authentifizierung
		/// </summary>
		private void EnableLogin()
		{
			txtUserName.Enabled = radSQL.Checked;
			txtPassword.Enabled = radSQL.Checked;
		}

		private void radAuth_CheckedChanged(object sender, EventArgs e)
		{
			EnableLogin();
		}

		private void frmSQLServerConnect_Shown(object sender, EventArgs e)
		{
			// Nach einer fehlgeschlagenen Anmeldung steht der Cursor im Passwort
			if (radSQL.Checked && Server != "" && UserName != "") txtPassword.Focus();
		}

		private void cmdOK_Click(object sender, EventArgs e)
		{
			bOK = true;
			this.Close();
		}
	}
}

using System;
using System.Windows.Forms;

namespace VALSANO.UniversalDB
{
	/// <summary>
	/// Fragt Benutzer, Benutzer-Passwort und Datenbank-Passwort ab (Access, BulkMailer)
	/// </summary>
	public partial class frmDBPassword : KS.VisualStyles.VistaWindow
	{
		public bool bOK;

		public frmDBPassword()
		{
			InitializeComponent();
		}

		private void cmdOK_Click(object sender, EventArgs e)
		{
			bOK = true;
			this.Close();
		}
	}
}

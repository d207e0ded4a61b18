using System;
using FuzzyDupes.Properties;
using KS.VisualStyles;

namespace FuzzyDupes
{
	/// <summary>
	/// Registration (Extras > Register): takes the licence holder and the key and writes the
	/// licence file through modLicense.WriteLicense.
	/// </summary>
	public partial class frmLicense : KS.VisualStyles.VistaWindow
	{
		public bool bOK = false;

		public frmLicense()
		{
			InitializeComponent();
			if (modGlobal.bLicensed)
			{
				lblLicensed.Text = Resources.LicensedTo + " " + modGlobal.LicUser;
			}
		}

		private void cmdOK_Click(object sender, EventArgs e)
		{
			string User = txtUser.Text.Trim();
			string Key = txtKey.Text.Trim().ToUpper();

			// ReadLicense takes a holder of four characters or fewer for a broken file, so such a
			// name is refused here as well.
			if (User.Length <= 4)
			{
				modGlobal.ErrMsgBox(Resources.LicenseEnterHolder);
				txtUser.Focus();
				return;
			}
			if (Key == "")
			{
				modGlobal.ErrMsgBox(Resources.LicenseEnterKey);
				txtKey.Focus();
				return;
			}
			// A wrong key is refused before any file is written.
			if (!modLicense.WriteLicense(User, Key))
			{
				modGlobal.ErrMsgBox(Resources.InvalidLicenseKey);
				txtKey.Focus();
				return;
			}
			modGlobal.InfoMsgBox(Resources.LicensingCompleted);
			bOK = true;
			this.Close();
		}

		private void cmdOrder_Click(object sender, EventArgs e)
		{
			modGlobal.OpenURL(Resources.OrderURL);
		}
	}
}

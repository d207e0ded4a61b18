using System;
using FuzzyDupes.Properties;
using KS.Common;
using KS.VisualStyles;

namespace FuzzyDupes
{
	/// <summary>
	/// The notice shown to unlicensed users at start, with the text of the file named by
	/// Resources.StartUpTextFilename in the program folder.
	/// </summary>
	public partial class frmStartupText : KS.VisualStyles.VistaWindow
	{
		public frmStartupText()
		{
			InitializeComponent();
			string FN = Strings.ApplicationPath(true) + Resources.StartUpTextFilename;
			if (HelperFunctions.FileExists(FN))
			{
				txtText.Text = System.IO.File.ReadAllText(FN);
			}
		}

		/// <summary>
		/// frmMain shows the notice while ShowFairSoftwareMsg is not 0 (in the first 10 days).
		/// </summary>
		private void cmdOK_Click(object sender, EventArgs e)
		{
			if (chkDontShow.Checked)
			{
				modGlobal.SaveMySetting("ShowFairSoftwareMsg", 0);
			}
			this.Close();
		}
	}
}

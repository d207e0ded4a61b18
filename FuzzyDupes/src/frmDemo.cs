using System;
using FuzzyDupes.Properties;
using KS.VisualStyles;

namespace FuzzyDupes
{
	/// <summary>
	/// Trial reminder, shown by CheckRegistration from day 10 to day 30 of the trial.
	/// </summary>
	public partial class frmDemo : KS.VisualStyles.VistaWindow
	{
		public frmDemo()
		{
			InitializeComponent();
			lblDaysLeft.Text = (30 - modLicense.DaysRun()).ToString() + " " + Resources.DaysLeft;
		}

		private void cmdOrder_Click(object sender, EventArgs e)
		{
			modGlobal.OpenURL(Resources.OrderURL);
		}
	}
}

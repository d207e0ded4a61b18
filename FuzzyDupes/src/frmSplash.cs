using System;
using KS.VisualStyles;

namespace FuzzyDupes
{
	/// <summary>
	/// Shown by Main while the project and the main window are built.
	/// </summary>
	public partial class frmSplash : KS.VisualStyles.VistaWindow
	{
		public frmSplash()
		{
			InitializeComponent();
			lblTitle.Text = modGlobal.DialogTitle;
			Version ExecVersion = typeof(modGlobal).Assembly.GetName().Version;
			lblVersion.Text = "Version " + ExecVersion.Major + "." + ExecVersion.Minor + "." + ExecVersion.Build + " " + modGlobal.VersionZusatz;
		}
	}
}

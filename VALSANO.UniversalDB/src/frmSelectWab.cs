using System;
using System.Windows.Forms;

namespace VALSANO.UniversalDB
{
	/// <summary>
	/// Auswahl des Adressbuchs: Standard-Adressbuch oder eine Datei
	/// </summary>
	public partial class frmSelectWab : KS.VisualStyles.VistaWindow
	{
		public bool bOK;

		public frmSelectWab()
		{
			InitializeComponent();
		}

		private void cmdBrowse_Click(object sender, EventArgs e)
		{
			dlgOpen.FileName = txtFilename.Text;
			if (dlgOpen.ShowDialog(this) == DialogResult.OK)
			{
				txtFilename.Text = dlgOpen.FileName;
				radFile.Checked = true;
			}
		}

		/// <summary>
		/// Der Aufrufer liest bOK, radStandard und txtFilename nach dem Schließen
		/// </summary>
		private void cmdOK_Click(object sender, EventArgs e)
		{
			bOK = true;
			this.Close();
		}
	}
}

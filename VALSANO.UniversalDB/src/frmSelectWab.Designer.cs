namespace VALSANO.UniversalDB
{
	partial class frmSelectWab
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelectWab));
			this.radStandard = new Janus.Windows.EditControls.UIRadioButton();
			this.radFile = new Janus.Windows.EditControls.UIRadioButton();
			this.txtFilename = new System.Windows.Forms.TextBox();
			this.cmdBrowse = new Janus.Windows.EditControls.UIButton();
			this.cmdOK = new Janus.Windows.EditControls.UIButton();
			this.cmdCancel = new Janus.Windows.EditControls.UIButton();
			this.dlgOpen = new System.Windows.Forms.OpenFileDialog();
			this.SuspendLayout();
			// 
			// radStandard
			// 
			this.radStandard.Checked = true;
			resources.ApplyResources(this.radStandard, "radStandard");
			this.radStandard.Name = "radStandard";
			this.radStandard.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			// 
			// radFile
			// 
			resources.ApplyResources(this.radFile, "radFile");
			this.radFile.Name = "radFile";
			this.radFile.TabStop = false;
			this.radFile.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			// 
			// txtFilename
			// 
			resources.ApplyResources(this.txtFilename, "txtFilename");
			this.txtFilename.Name = "txtFilename";
			// 
			// cmdBrowse
			// 
			resources.ApplyResources(this.cmdBrowse, "cmdBrowse");
			this.cmdBrowse.Name = "cmdBrowse";
			this.cmdBrowse.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			this.cmdBrowse.Click += new System.EventHandler(this.cmdBrowse_Click);
			// 
			// cmdOK
			// 
			resources.ApplyResources(this.cmdOK, "cmdOK");
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.cmdCancel, "cmdCancel");
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			// 
			// dlgOpen
			// 
			resources.ApplyResources(this.dlgOpen, "dlgOpen");
			// 
			// frmSelectWab
			// 
			this.AcceptButton = this.cmdOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cmdCancel;
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.cmdBrowse);
			this.Controls.Add(this.txtFilename);
			this.Controls.Add(this.radFile);
			this.Controls.Add(this.radStandard);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSelectWab";
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);
		}

		public Janus.Windows.EditControls.UIRadioButton radStandard;
		public Janus.Windows.EditControls.UIRadioButton radFile;
		public System.Windows.Forms.TextBox txtFilename;
		private Janus.Windows.EditControls.UIButton cmdBrowse;
		private Janus.Windows.EditControls.UIButton cmdOK;
		private Janus.Windows.EditControls.UIButton cmdCancel;
		private System.Windows.Forms.OpenFileDialog dlgOpen;
	}
}

namespace FuzzyDupes
{
	partial class frmStartupText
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmStartupText));
			this.txtText = new Janus.Windows.GridEX.EditControls.EditBox();
			this.chkDontShow = new Janus.Windows.EditControls.UICheckBox();
			this.cmdOK = new Janus.Windows.EditControls.UIButton();
			this.SuspendLayout();
			// 
			// txtText
			// 
			resources.ApplyResources(this.txtText, "txtText");
			this.txtText.Multiline = true;
			this.txtText.Name = "txtText";
			this.txtText.ReadOnly = true;
			this.txtText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			// 
			// chkDontShow
			// 
			resources.ApplyResources(this.chkDontShow, "chkDontShow");
			this.chkDontShow.Name = "chkDontShow";
			this.chkDontShow.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			// 
			// cmdOK
			// 
			resources.ApplyResources(this.cmdOK, "cmdOK");
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// frmStartupText
			// 
			this.AcceptButton = this.cmdOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.chkDontShow);
			this.Controls.Add(this.txtText);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmStartupText";
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);
		}

		private Janus.Windows.GridEX.EditControls.EditBox txtText;
		private Janus.Windows.EditControls.UICheckBox chkDontShow;
		private Janus.Windows.EditControls.UIButton cmdOK;
	}
}

namespace FuzzyDupes
{
	partial class frmSplash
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSplash));
			this.pnlFrame = new System.Windows.Forms.Panel();
			this.lblTitle = new System.Windows.Forms.Label();
			this.lblVersion = new System.Windows.Forms.Label();
			this.lblLoading = new System.Windows.Forms.Label();
			this.pnlFrame.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlFrame
			// 
			this.pnlFrame.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlFrame.Controls.Add(this.lblLoading);
			this.pnlFrame.Controls.Add(this.lblVersion);
			this.pnlFrame.Controls.Add(this.lblTitle);
			resources.ApplyResources(this.pnlFrame, "pnlFrame");
			this.pnlFrame.Name = "pnlFrame";
			// 
			// lblTitle
			// 
			resources.ApplyResources(this.lblTitle, "lblTitle");
			this.lblTitle.Name = "lblTitle";
			// 
			// lblVersion
			// 
			resources.ApplyResources(this.lblVersion, "lblVersion");
			this.lblVersion.Name = "lblVersion";
			// 
			// lblLoading
			// 
			resources.ApplyResources(this.lblLoading, "lblLoading");
			this.lblLoading.Name = "lblLoading";
			// 
			// frmSplash
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.pnlFrame);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "frmSplash";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.pnlFrame.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.Panel pnlFrame;
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Label lblVersion;
		private System.Windows.Forms.Label lblLoading;
	}
}

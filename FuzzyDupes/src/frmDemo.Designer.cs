namespace FuzzyDupes
{
	partial class frmDemo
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDemo));
			this.lblInfo = new System.Windows.Forms.Label();
			this.lblDaysLeft = new System.Windows.Forms.Label();
			this.cmdOrder = new Janus.Windows.EditControls.UIButton();
			this.cmdClose = new Janus.Windows.EditControls.UIButton();
			this.SuspendLayout();
			// 
			// lblInfo
			// 
			resources.ApplyResources(this.lblInfo, "lblInfo");
			this.lblInfo.Name = "lblInfo";
			// 
			// lblDaysLeft
			// 
			resources.ApplyResources(this.lblDaysLeft, "lblDaysLeft");
			this.lblDaysLeft.Name = "lblDaysLeft";
			// 
			// cmdOrder
			// 
			resources.ApplyResources(this.cmdOrder, "cmdOrder");
			this.cmdOrder.Name = "cmdOrder";
			this.cmdOrder.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			this.cmdOrder.Click += new System.EventHandler(this.cmdOrder_Click);
			// 
			// cmdClose
			// 
			this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.cmdClose, "cmdClose");
			this.cmdClose.Name = "cmdClose";
			this.cmdClose.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			// 
			// frmDemo
			// 
			this.AcceptButton = this.cmdClose;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cmdClose;
			this.Controls.Add(this.cmdClose);
			this.Controls.Add(this.cmdOrder);
			this.Controls.Add(this.lblDaysLeft);
			this.Controls.Add(this.lblInfo);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmDemo";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.Label lblInfo;
		private System.Windows.Forms.Label lblDaysLeft;
		private Janus.Windows.EditControls.UIButton cmdOrder;
		private Janus.Windows.EditControls.UIButton cmdClose;
	}
}

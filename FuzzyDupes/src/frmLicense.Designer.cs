namespace FuzzyDupes
{
	partial class frmLicense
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLicense));
			this.lblLicensed = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.txtUser = new Janus.Windows.GridEX.EditControls.EditBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtKey = new Janus.Windows.GridEX.EditControls.EditBox();
			this.cmdOrder = new Janus.Windows.EditControls.UIButton();
			this.cmdCancel = new Janus.Windows.EditControls.UIButton();
			this.cmdOK = new Janus.Windows.EditControls.UIButton();
			this.SuspendLayout();
			// 
			// lblLicensed
			// 
			resources.ApplyResources(this.lblLicensed, "lblLicensed");
			this.lblLicensed.Name = "lblLicensed";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// txtUser
			// 
			resources.ApplyResources(this.txtUser, "txtUser");
			this.txtUser.Name = "txtUser";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// txtKey
			// 
			resources.ApplyResources(this.txtKey, "txtKey");
			this.txtKey.Name = "txtKey";
			// 
			// cmdOrder
			// 
			resources.ApplyResources(this.cmdOrder, "cmdOrder");
			this.cmdOrder.Name = "cmdOrder";
			this.cmdOrder.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			this.cmdOrder.Click += new System.EventHandler(this.cmdOrder_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.cmdCancel, "cmdCancel");
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			// 
			// cmdOK
			// 
			resources.ApplyResources(this.cmdOK, "cmdOK");
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// frmLicense
			// 
			this.AcceptButton = this.cmdOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cmdCancel;
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdOrder);
			this.Controls.Add(this.txtKey);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.txtUser);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.lblLicensed);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmLicense";
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.Label lblLicensed;
		private System.Windows.Forms.Label label1;
		private Janus.Windows.GridEX.EditControls.EditBox txtUser;
		private System.Windows.Forms.Label label2;
		private Janus.Windows.GridEX.EditControls.EditBox txtKey;
		private Janus.Windows.EditControls.UIButton cmdOrder;
		private Janus.Windows.EditControls.UIButton cmdCancel;
		private Janus.Windows.EditControls.UIButton cmdOK;
	}
}

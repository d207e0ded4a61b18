namespace VALSANO.UniversalDB
{
	partial class frmSelectSharePointFolder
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelectSharePointFolder));
			this.lblServer = new System.Windows.Forms.Label();
			this.txtSPServer = new System.Windows.Forms.TextBox();
			this.chkDefaultCredentials = new Janus.Windows.EditControls.UICheckBox();
			this.lblUser = new System.Windows.Forms.Label();
			this.txtSPUser = new System.Windows.Forms.TextBox();
			this.lblPassword = new System.Windows.Forms.Label();
			this.txtSPPassword = new System.Windows.Forms.TextBox();
			this.lblFolders = new System.Windows.Forms.Label();
			this.lstFolders = new System.Windows.Forms.CheckedListBox();
			this.cmdRefresh = new Janus.Windows.EditControls.UIButton();
			this.cmdOK = new Janus.Windows.EditControls.UIButton();
			this.cmdCancel = new Janus.Windows.EditControls.UIButton();
			this.SuspendLayout();
			// 
			// lblServer
			// 
			resources.ApplyResources(this.lblServer, "lblServer");
			this.lblServer.Name = "lblServer";
			// 
			// txtSPServer
			// 
			resources.ApplyResources(this.txtSPServer, "txtSPServer");
			this.txtSPServer.Name = "txtSPServer";
			// 
			// chkDefaultCredentials
			// 
			resources.ApplyResources(this.chkDefaultCredentials, "chkDefaultCredentials");
			this.chkDefaultCredentials.Name = "chkDefaultCredentials";
			this.chkDefaultCredentials.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			this.chkDefaultCredentials.CheckedChanged += new System.EventHandler(this.chkDefaultCredentials_CheckedChanged);
			// 
			// lblUser
			// 
			resources.ApplyResources(this.lblUser, "lblUser");
			this.lblUser.Name = "lblUser";
			// 
			// txtSPUser
			// 
			resources.ApplyResources(this.txtSPUser, "txtSPUser");
			this.txtSPUser.Name = "txtSPUser";
			// 
			// lblPassword
			// 
			resources.ApplyResources(this.lblPassword, "lblPassword");
			this.lblPassword.Name = "lblPassword";
			// 
			// txtSPPassword
			// 
			resources.ApplyResources(this.txtSPPassword, "txtSPPassword");
			this.txtSPPassword.Name = "txtSPPassword";
			this.txtSPPassword.PasswordChar = '*';
			// 
			// lblFolders
			// 
			resources.ApplyResources(this.lblFolders, "lblFolders");
			this.lblFolders.Name = "lblFolders";
			// 
			// lstFolders
			// 
			this.lstFolders.CheckOnClick = true;
			resources.ApplyResources(this.lstFolders, "lstFolders");
			this.lstFolders.Name = "lstFolders";
			// 
			// cmdRefresh
			// 
			resources.ApplyResources(this.cmdRefresh, "cmdRefresh");
			this.cmdRefresh.Name = "cmdRefresh";
			this.cmdRefresh.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			this.cmdRefresh.Click += new System.EventHandler(this.cmdRefresh_Click);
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
			// frmSelectSharePointFolder
			// 
			this.AcceptButton = this.cmdOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cmdCancel;
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.cmdRefresh);
			this.Controls.Add(this.lstFolders);
			this.Controls.Add(this.lblFolders);
			this.Controls.Add(this.txtSPPassword);
			this.Controls.Add(this.lblPassword);
			this.Controls.Add(this.txtSPUser);
			this.Controls.Add(this.lblUser);
			this.Controls.Add(this.chkDefaultCredentials);
			this.Controls.Add(this.txtSPServer);
			this.Controls.Add(this.lblServer);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSelectSharePointFolder";
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Label lblServer;
		public System.Windows.Forms.TextBox txtSPServer;
		public Janus.Windows.EditControls.UICheckBox chkDefaultCredentials;
		private System.Windows.Forms.Label lblUser;
		public System.Windows.Forms.TextBox txtSPUser;
		private System.Windows.Forms.Label lblPassword;
		public System.Windows.Forms.TextBox txtSPPassword;
		private System.Windows.Forms.Label lblFolders;
		private System.Windows.Forms.CheckedListBox lstFolders;
		private Janus.Windows.EditControls.UIButton cmdRefresh;
		private Janus.Windows.EditControls.UIButton cmdOK;
		private Janus.Windows.EditControls.UIButton cmdCancel;
	}
}

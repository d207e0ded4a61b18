namespace VALSANO.UniversalDB
{
	partial class frmSQLServerConnect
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSQLServerConnect));
			this.lblServer = new System.Windows.Forms.Label();
			this.cboServer = new Janus.Windows.EditControls.UIComboBox();
			this.lblDatabase = new System.Windows.Forms.Label();
			this.cboDatabase = new Janus.Windows.EditControls.UIComboBox();
			this.grpAuth = new Janus.Windows.EditControls.UIGroupBox();
			this.radWin = new Janus.Windows.EditControls.UIRadioButton();
			this.radSQL = new Janus.Windows.EditControls.UIRadioButton();
			this.lblUserName = new System.Windows.Forms.Label();
			this.txtUserName = new System.Windows.Forms.TextBox();
			this.lblPassword = new System.Windows.Forms.Label();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.cmdOK = new Janus.Windows.EditControls.UIButton();
			this.cmdCancel = new Janus.Windows.EditControls.UIButton();
			((System.ComponentModel.ISupportInitialize)(this.grpAuth)).BeginInit();
			this.grpAuth.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblServer
			// 
			resources.ApplyResources(this.lblServer, "lblServer");
			this.lblServer.Name = "lblServer";
			// 
			// cboServer
			// 
			resources.ApplyResources(this.cboServer, "cboServer");
			this.cboServer.Name = "cboServer";
			this.cboServer.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			// 
			// lblDatabase
			// 
			resources.ApplyResources(this.lblDatabase, "lblDatabase");
			this.lblDatabase.Name = "lblDatabase";
			// 
			// cboDatabase
			// 
			resources.ApplyResources(this.cboDatabase, "cboDatabase");
			this.cboDatabase.Name = "cboDatabase";
			this.cboDatabase.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			// 
			// grpAuth
			// 
			this.grpAuth.Controls.Add(this.radWin);
			this.grpAuth.Controls.Add(this.radSQL);
			this.grpAuth.Controls.Add(this.lblUserName);
			this.grpAuth.Controls.Add(this.txtUserName);
			this.grpAuth.Controls.Add(this.lblPassword);
			this.grpAuth.Controls.Add(this.txtPassword);
			resources.ApplyResources(this.grpAuth, "grpAuth");
			this.grpAuth.Name = "grpAuth";
			// 
			// radWin
			// 
			this.radWin.Checked = true;
			resources.ApplyResources(this.radWin, "radWin");
			this.radWin.Name = "radWin";
			this.radWin.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			this.radWin.CheckedChanged += new System.EventHandler(this.radAuth_CheckedChanged);
			// 
			// radSQL
			// 
			resources.ApplyResources(this.radSQL, "radSQL");
			this.radSQL.Name = "radSQL";
			this.radSQL.TabStop = false;
			this.radSQL.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			this.radSQL.CheckedChanged += new System.EventHandler(this.radAuth_CheckedChanged);
			// 
			// lblUserName
			// 
			resources.ApplyResources(this.lblUserName, "lblUserName");
			this.lblUserName.Name = "lblUserName";
			// 
			// txtUserName
			// 
			resources.ApplyResources(this.txtUserName, "txtUserName");
			this.txtUserName.Name = "txtUserName";
			// 
			// lblPassword
			// 
			resources.ApplyResources(this.lblPassword, "lblPassword");
			this.lblPassword.Name = "lblPassword";
			// 
			// txtPassword
			// 
			resources.ApplyResources(this.txtPassword, "txtPassword");
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.PasswordChar = '*';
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
			// frmSQLServerConnect
			// 
			this.AcceptButton = this.cmdOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cmdCancel;
			this.Controls.Add(this.lblServer);
			this.Controls.Add(this.cboServer);
			this.Controls.Add(this.lblDatabase);
			this.Controls.Add(this.cboDatabase);
			this.Controls.Add(this.grpAuth);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.cmdCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSQLServerConnect";
			this.ShowInTaskbar = false;
			this.Shown += new System.EventHandler(this.frmSQLServerConnect_Shown);
			((System.ComponentModel.ISupportInitialize)(this.grpAuth)).EndInit();
			this.grpAuth.ResumeLayout(false);
			this.grpAuth.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Label lblServer;
		public Janus.Windows.EditControls.UIComboBox cboServer;
		private System.Windows.Forms.Label lblDatabase;
		public Janus.Windows.EditControls.UIComboBox cboDatabase;
		private Janus.Windows.EditControls.UIGroupBox grpAuth;
		private Janus.Windows.EditControls.UIRadioButton radWin;
		private Janus.Windows.EditControls.UIRadioButton radSQL;
		private System.Windows.Forms.Label lblUserName;
		private System.Windows.Forms.TextBox txtUserName;
		private System.Windows.Forms.Label lblPassword;
		private System.Windows.Forms.TextBox txtPassword;
		private Janus.Windows.EditControls.UIButton cmdOK;
		private Janus.Windows.EditControls.UIButton cmdCancel;
	}
}

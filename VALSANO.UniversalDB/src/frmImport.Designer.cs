namespace VALSANO.UniversalDB
{
	partial class frmImport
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmImport));
			this.lblDataSource = new System.Windows.Forms.Label();
			this.cboDataSource = new Janus.Windows.EditControls.UIComboBox();
			this.cmdOpen = new Janus.Windows.EditControls.UIButton();
			this.lblSource = new System.Windows.Forms.Label();
			this.lvFields = new System.Windows.Forms.ListView();
			this.colField = new System.Windows.Forms.ColumnHeader();
			this.colImport = new System.Windows.Forms.ColumnHeader();
			this.lblImportField = new System.Windows.Forms.Label();
			this.cboImportField = new Janus.Windows.EditControls.UIComboBox();
			this.pbRead = new System.Windows.Forms.ProgressBar();
			this.cmdOK = new Janus.Windows.EditControls.UIButton();
			this.cmdCancel = new Janus.Windows.EditControls.UIButton();
			this.cmdHelp = new Janus.Windows.EditControls.UIButton();
			this.SuspendLayout();
			// 
			// lblDataSource
			// 
			resources.ApplyResources(this.lblDataSource, "lblDataSource");
			this.lblDataSource.Name = "lblDataSource";
			// 
			// cboDataSource
			// 
			this.cboDataSource.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
			resources.ApplyResources(this.cboDataSource, "cboDataSource");
			this.cboDataSource.Name = "cboDataSource";
			this.cboDataSource.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			// 
			// cmdOpen
			// 
			resources.ApplyResources(this.cmdOpen, "cmdOpen");
			this.cmdOpen.Name = "cmdOpen";
			this.cmdOpen.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			this.cmdOpen.Click += new System.EventHandler(this.cmdOpen_Click);
			// 
			// lblSource
			// 
			resources.ApplyResources(this.lblSource, "lblSource");
			this.lblSource.AutoEllipsis = true;
			this.lblSource.Name = "lblSource";
			// 
			// lvFields
			// 
			resources.ApplyResources(this.lvFields, "lvFields");
			this.lvFields.CheckBoxes = true;
			this.lvFields.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.colField,
			this.colImport});
			this.lvFields.FullRowSelect = true;
			this.lvFields.HideSelection = false;
			this.lvFields.MultiSelect = false;
			this.lvFields.Name = "lvFields";
			this.lvFields.View = System.Windows.Forms.View.Details;
			this.lvFields.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lvFields_ItemChecked);
			this.lvFields.SelectedIndexChanged += new System.EventHandler(this.lvFields_SelectedIndexChanged);
			// 
			// colField
			// 
			resources.ApplyResources(this.colField, "colField");
			// 
			// colImport
			// 
			resources.ApplyResources(this.colImport, "colImport");
			// 
			// lblImportField
			// 
			resources.ApplyResources(this.lblImportField, "lblImportField");
			this.lblImportField.Name = "lblImportField";
			// 
			// cboImportField
			// 
			this.cboImportField.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
			resources.ApplyResources(this.cboImportField, "cboImportField");
			this.cboImportField.Name = "cboImportField";
			this.cboImportField.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			this.cboImportField.SelectedIndexChanged += new System.EventHandler(this.cboImportField_SelectedIndexChanged);
			// 
			// pbRead
			// 
			resources.ApplyResources(this.pbRead, "pbRead");
			this.pbRead.Name = "pbRead";
			this.pbRead.Visible = false;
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
			// cmdHelp
			// 
			resources.ApplyResources(this.cmdHelp, "cmdHelp");
			this.cmdHelp.Name = "cmdHelp";
			this.cmdHelp.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			this.cmdHelp.Click += new System.EventHandler(this.cmdHelp_Click);
			// 
			// frmImport
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cmdCancel;
			this.Controls.Add(this.lblDataSource);
			this.Controls.Add(this.cboDataSource);
			this.Controls.Add(this.cmdOpen);
			this.Controls.Add(this.lblSource);
			this.Controls.Add(this.lvFields);
			this.Controls.Add(this.lblImportField);
			this.Controls.Add(this.cboImportField);
			this.Controls.Add(this.pbRead);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdHelp);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmImport";
			this.ShowInTaskbar = false;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmImport_FormClosing);
			this.Load += new System.EventHandler(this.frmImport_Load);
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.Label lblDataSource;
		private Janus.Windows.EditControls.UIComboBox cboDataSource;
		private Janus.Windows.EditControls.UIButton cmdOpen;
		private System.Windows.Forms.Label lblSource;
		private System.Windows.Forms.ListView lvFields;
		private System.Windows.Forms.ColumnHeader colField;
		private System.Windows.Forms.ColumnHeader colImport;
		private System.Windows.Forms.Label lblImportField;
		private Janus.Windows.EditControls.UIComboBox cboImportField;
		private System.Windows.Forms.ProgressBar pbRead;
		private Janus.Windows.EditControls.UIButton cmdOK;
		private Janus.Windows.EditControls.UIButton cmdCancel;
		private Janus.Windows.EditControls.UIButton cmdHelp;
	}
}

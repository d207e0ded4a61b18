/*
 * Lets the user build a new duplicate-search project or edit a working copy of the current one,
 * through five tabs in this order: database connection, ID field, field options, normalization
 * rules and thresholds. On load it creates two DataSets, one bound to the fields grid and one to
 * the normalization grid; in edit mode it clones the global project and fills every control from
 * that copy. Leaving the database tab refills both grids through UpdateFields when the database or
 * table differs from the last one loaded. Leaving the fields tab rebuilds the normalization grid
 * from the field rows marked for clustering or dupe search. OK writes the grid rows back into the
 * work project's field collection, validates it, and replaces modGlobal.Project only when change
 * flags show something was edited.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using KS.Common;
using VALSANO.UniversalDB;

namespace FuzzyDupes
{
	///<summary>
	/// Project wizard is an extenssive replacement for the Project Options box.
	/// In addition, the Project wizard can be used to created a new project.
	///</summary>
	public class frmProjectWizard : KS.VisualStyles.VistaWindow
	{
		/// <summary>
		/// Becomes true only in cmdOK_Click, just before the form closes; it stays false when the
		/// form is closed any other way, such as with Cancel.
		/// </summary>
		public bool bOK;				// Set to true if user clicks OK button. 
		/// <summary>
		/// Set by cell edits in either grid, by the ID combo and by a successful database open;
		/// cleared in Load and OpenProject. cmdOK_Click folds it into pProject.Dirty.
		/// </summary>
		public bool bChanged;			// True if any changes have been made to the project
		/// <summary>
		/// Set only when cmdOpenDatabase_Click opens a source successfully, and cleared at load.
		/// </summary>
		public bool bConnectionChanged;	// True if any changes have been made to the connection
		/// <summary>
		/// Must be set before the form loads: Load reads it to pick the title and to decide whether
		/// to clone the global project, and cmdOK_Click skips UpdateFields in new mode.
		/// </summary>
		public bool NewMode = true;		// Is the wizard in new mode or not
	
		private Janus.Windows.UI.Tab.UITab TabMain;
		private System.Windows.Forms.Label lblStatus;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private Janus.Windows.UI.Tab.UITabPage uiTabPage1;
		private Janus.Windows.UI.Tab.UITabPage uiTabPage2;
		private Janus.Windows.UI.Tab.UITabPage uiTabPage3;
		private Janus.Windows.UI.Tab.UITabPage uiTabPage4;
		private Janus.Windows.EditControls.UIButton cmdOK;
		private Janus.Windows.EditControls.UIButton cmdCancel;
		private Janus.Windows.EditControls.UIButton cmdHelp;
		private Janus.Windows.EditControls.UIButton cmdNext1;
		/// <summary>
		/// Its first item is always an empty string (see FillGrid), so index 0 means no ID field is
		/// chosen.
		/// </summary>
		private Janus.Windows.EditControls.UIComboBox cboIdentity;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label6;
		private Janus.Windows.EditControls.UIButton cmdNext2;
		private Janus.Windows.EditControls.UIButton cmdTipsFields;
		private Janus.Windows.EditControls.UIButton cmdNext3;
		/// <summary>
		/// Fields grid, bound to the DefaultView of DSOptions in InitGrid.
		/// </summary>
		private Janus.Windows.GridEX.GridEX GRD;
		private Janus.Windows.EditControls.UIButton cmdTipsThreshold;
		private Janus.Windows.EditControls.UIGroupBox uiGroupBox2;
		private System.Windows.Forms.Label label8;
		/// <summary>
		/// Supplies Threshold and ClusterThreshold; its DataChanged flag also counts toward
		/// pProject.Dirty.
		/// </summary>
		private ucThresholds ucThresholds1;
		private Janus.Windows.UI.Tab.UITabPage uiTabPage5;
		private Janus.Windows.EditControls.UIButton cmdNext4;
		/// <summary>
		/// Normalization grid, bound to the DefaultView of DSNormalize in InitGridNormalize.
		/// </summary>
		private Janus.Windows.GridEX.GridEX grdNormalize;
		private Janus.Windows.EditControls.UIGroupBox uiGroupBox3;
		private System.Windows.Forms.Label lblTable;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		/// <summary>
		/// Read-only; several checks treat an empty text as "no database opened yet".
		/// </summary>
		private Janus.Windows.GridEX.EditControls.EditBox txtConnectionString;
		private Janus.Windows.EditControls.UIButton uiButton2;
		private Janus.Windows.EditControls.UIButton cmdOpenDatabase;
		/// <summary>
		/// Item order must stay in step with the index mapping in SetDataSource and the switch in
		/// cmdOpenDatabase_Click.
		/// </summary>
		private Janus.Windows.EditControls.UIComboBox cboDataSource;
		private System.ComponentModel.IContainer components; 
	
		/// <summary>
		/// Forces UpdateFields to refill the grids even when the database and table names match;
		/// cleared after each refill and in OpenProject.
		/// </summary>
		private bool bTableChanged;		// True if database table changed
		/// <summary>
		/// A fresh clsProject in new mode, the clone from SetProjectSettings in edit mode;
		/// cmdOK_Click hands it to modGlobal.Project when it is dirty.
		/// </summary>
		private clsProject pProject;	// Work project
	
		/// <summary>
		/// Holds one table keyed by the Field column, so rows can be found and checked by field
		/// name.
		/// </summary>
		private System.Data.DataSet DSOptions;		// Dataset for fields table
		/// <summary>
		/// Also one table keyed by Field; Rows.Find in cmdOK_Click and Rows.Contains in
		/// FillGridNormalize rely on that key.
		/// </summary>
		private System.Data.DataSet DSNormalize;	// Dataset for normalize table
	
		// Stores the table name and db name when wizard is shown. 
		// If table name has changed then changes to fields done in field tab are reset.
		// If db name has changed that changes to db name have to be reset.

		private string LastTableName = "";
		/// <summary>
		/// Both names start empty, so in new mode the first UpdateFields after a connection always
		/// refills the grids.
		/// </summary>
		private string LastDBName = "";

		/// <summary>
		/// Set by the ID combo's change handler, which also fires when FillGrid selects the ID, and
		/// cleared in OpenProject.
		/// </summary>
		public bool bIDChanged; // If true, indicactes the ID field has changed.


		//Required for Windows Form Designer support
		public frmProjectWizard()
		{
			InitializeComponent();
			// Runs the color handler once at construction, the same way it runs when the system
			// colors change later.
			frmProjectWizard_SystemColorsChanged(null, null);
		}

		//Form overrides dispose to clean up the component list.
		protected override void Dispose( bool disposing )
		{
			// Owned components are released only on an explicit Dispose, not from finalization.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// The TabPages order set here is the wizard's tab order, and the tab Keys are what the
		/// Next buttons and the tab-change handler select by. The threshold control starts at 90
		/// and two thirds, and Cancel carries DialogResult.Cancel, so on a modal form it closes
		/// without running any OK logic.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmProjectWizard));
			this.TabMain = new Janus.Windows.UI.Tab.UITab();
			this.uiTabPage1 = new Janus.Windows.UI.Tab.UITabPage();
			this.uiGroupBox3 = new Janus.Windows.EditControls.UIGroupBox();
			this.lblTable = new System.Windows.Forms.Label();
			this.lblStatus = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.txtConnectionString = new Janus.Windows.GridEX.EditControls.EditBox();
			this.uiButton2 = new Janus.Windows.EditControls.UIButton();
			this.cmdOpenDatabase = new Janus.Windows.EditControls.UIButton();
			this.cboDataSource = new Janus.Windows.EditControls.UIComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.cmdNext1 = new Janus.Windows.EditControls.UIButton();
			this.uiTabPage2 = new Janus.Windows.UI.Tab.UITabPage();
			this.cboIdentity = new Janus.Windows.EditControls.UIComboBox();
			this.cmdNext2 = new Janus.Windows.EditControls.UIButton();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.uiTabPage3 = new Janus.Windows.UI.Tab.UITabPage();
			this.cmdTipsFields = new Janus.Windows.EditControls.UIButton();
			this.cmdNext3 = new Janus.Windows.EditControls.UIButton();
			this.GRD = new Janus.Windows.GridEX.GridEX();
			this.uiTabPage5 = new Janus.Windows.UI.Tab.UITabPage();
			this.grdNormalize = new Janus.Windows.GridEX.GridEX();
			this.cmdNext4 = new Janus.Windows.EditControls.UIButton();
			this.uiTabPage4 = new Janus.Windows.UI.Tab.UITabPage();
			this.ucThresholds1 = new ucThresholds();
			this.uiGroupBox2 = new Janus.Windows.EditControls.UIGroupBox();
			this.label8 = new System.Windows.Forms.Label();
			this.cmdTipsThreshold = new Janus.Windows.EditControls.UIButton();
			this.cmdOK = new Janus.Windows.EditControls.UIButton();
			this.cmdCancel = new Janus.Windows.EditControls.UIButton();
			this.cmdHelp = new Janus.Windows.EditControls.UIButton();
			((System.ComponentModel.ISupportInitialize)(this.TabMain)).BeginInit();
			this.TabMain.SuspendLayout();
			this.uiTabPage1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBox3)).BeginInit();
			this.uiGroupBox3.SuspendLayout();
			this.uiTabPage2.SuspendLayout();
			this.uiTabPage3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.GRD)).BeginInit();
			this.uiTabPage5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdNormalize)).BeginInit();
			this.uiTabPage4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBox2)).BeginInit();
			this.uiGroupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// TabMain
			// 
			resources.ApplyResources(this.TabMain, "TabMain");
			this.TabMain.Name = "TabMain";
			this.TabMain.TabPages.AddRange(new Janus.Windows.UI.Tab.UITabPage[] {
				this.uiTabPage1,
				this.uiTabPage2,
				this.uiTabPage3,
				this.uiTabPage5,
				this.uiTabPage4});
			this.TabMain.VisualStyle = Janus.Windows.UI.Tab.TabVisualStyle.Standard;
			this.TabMain.ChangingSelectedTab += new Janus.Windows.UI.Tab.TabCancelEventHandler(this.TabMain_ChangingSelectedTab);
			// 
			// uiTabPage1
			// 
			this.uiTabPage1.Controls.Add(this.uiGroupBox3);
			this.uiTabPage1.Controls.Add(this.cmdNext1);
			this.uiTabPage1.Key = "tbDatabase";
			resources.ApplyResources(this.uiTabPage1, "uiTabPage1");
			this.uiTabPage1.Name = "uiTabPage1";
			this.uiTabPage1.TabStop = true;
			// 
			// uiGroupBox3
			// 
			this.uiGroupBox3.BackColor = System.Drawing.Color.Transparent;
			this.uiGroupBox3.Controls.Add(this.lblTable);
			this.uiGroupBox3.Controls.Add(this.lblStatus);
			this.uiGroupBox3.Controls.Add(this.label4);
			this.uiGroupBox3.Controls.Add(this.label3);
			this.uiGroupBox3.Controls.Add(this.txtConnectionString);
			this.uiGroupBox3.Controls.Add(this.uiButton2);
			this.uiGroupBox3.Controls.Add(this.cmdOpenDatabase);
			this.uiGroupBox3.Controls.Add(this.cboDataSource);
			this.uiGroupBox3.Controls.Add(this.label1);
			this.uiGroupBox3.Controls.Add(this.label2);
			resources.ApplyResources(this.uiGroupBox3, "uiGroupBox3");
			this.uiGroupBox3.Name = "uiGroupBox3";
			// 
			// lblTable
			// 
			resources.ApplyResources(this.lblTable, "lblTable");
			this.lblTable.BackColor = System.Drawing.Color.Transparent;
			this.lblTable.Name = "lblTable";
			// 
			// lblStatus
			// 
			resources.ApplyResources(this.lblStatus, "lblStatus");
			this.lblStatus.BackColor = System.Drawing.Color.Transparent;
			this.lblStatus.Name = "lblStatus";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Name = "label4";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Name = "label3";
			// 
			// txtConnectionString
			// 
			resources.ApplyResources(this.txtConnectionString, "txtConnectionString");
			this.txtConnectionString.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.txtConnectionString.Name = "txtConnectionString";
			this.txtConnectionString.ReadOnly = true;
			// 
			// uiButton2
			// 
			resources.ApplyResources(this.uiButton2, "uiButton2");
			this.uiButton2.Name = "uiButton2";
			// 
			// cmdOpenDatabase
			// 
			resources.ApplyResources(this.cmdOpenDatabase, "cmdOpenDatabase");
			this.cmdOpenDatabase.Name = "cmdOpenDatabase";
			this.cmdOpenDatabase.Click += new System.EventHandler(this.cmdOpenDatabase_Click);
			// 
			// cboDataSource
			// 
			this.cboDataSource.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
			resources.ApplyResources(this.cboDataSource, "cboDataSource");
			this.cboDataSource.MaxDropDownItems = 10;
			this.cboDataSource.Name = "cboDataSource";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Name = "label1";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Name = "label2";
			// 
			// cmdNext1
			// 
			resources.ApplyResources(this.cmdNext1, "cmdNext1");
			this.cmdNext1.Name = "cmdNext1";
			this.cmdNext1.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			this.cmdNext1.Click += new System.EventHandler(this.cmdNext1_Click);
			// 
			// uiTabPage2
			// 
			this.uiTabPage2.Controls.Add(this.cboIdentity);
			this.uiTabPage2.Controls.Add(this.cmdNext2);
			this.uiTabPage2.Controls.Add(this.label7);
			this.uiTabPage2.Controls.Add(this.label6);
			this.uiTabPage2.Controls.Add(this.label5);
			this.uiTabPage2.Key = "tbSpecialFields";
			resources.ApplyResources(this.uiTabPage2, "uiTabPage2");
			this.uiTabPage2.Name = "uiTabPage2";
			this.uiTabPage2.TabStop = true;
			// 
			// cboIdentity
			// 
			this.cboIdentity.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
			resources.ApplyResources(this.cboIdentity, "cboIdentity");
			this.cboIdentity.Name = "cboIdentity";
			this.cboIdentity.SelectedIndexChanged += new System.EventHandler(this.cboIdentity_SelectedIndexChanged);
			// 
			// cmdNext2
			// 
			resources.ApplyResources(this.cmdNext2, "cmdNext2");
			this.cmdNext2.Name = "cmdNext2";
			this.cmdNext2.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			this.cmdNext2.Click += new System.EventHandler(this.cmdNext2_Click);
			// 
			// label7
			// 
			resources.ApplyResources(this.label7, "label7");
			this.label7.BackColor = System.Drawing.Color.Transparent;
			this.label7.MaximumSize = new System.Drawing.Size(320, 0);
			this.label7.Name = "label7";
			this.label7.UseMnemonic = false;
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.BackColor = System.Drawing.Color.Transparent;
			this.label6.MaximumSize = new System.Drawing.Size(320, 0);
			this.label6.Name = "label6";
			this.label6.UseMnemonic = false;
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.Name = "label5";
			// 
			// uiTabPage3
			// 
			this.uiTabPage3.Controls.Add(this.cmdTipsFields);
			this.uiTabPage3.Controls.Add(this.cmdNext3);
			this.uiTabPage3.Controls.Add(this.GRD);
			this.uiTabPage3.Key = "tbFields";
			resources.ApplyResources(this.uiTabPage3, "uiTabPage3");
			this.uiTabPage3.Name = "uiTabPage3";
			this.uiTabPage3.TabStop = true;
			// 
			// cmdTipsFields
			// 
			resources.ApplyResources(this.cmdTipsFields, "cmdTipsFields");
			this.cmdTipsFields.Name = "cmdTipsFields";
			this.cmdTipsFields.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			this.cmdTipsFields.Click += new System.EventHandler(this.cmdTipsFields_Click);
			// 
			// cmdNext3
			// 
			resources.ApplyResources(this.cmdNext3, "cmdNext3");
			this.cmdNext3.Name = "cmdNext3";
			this.cmdNext3.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			this.cmdNext3.Click += new System.EventHandler(this.cmdNext3_Click);
			// 
			// GRD
			// 
			resources.ApplyResources(this.GRD, "GRD");
			this.GRD.Name = "GRD";
			this.GRD.CellValueChanged += new Janus.Windows.GridEX.ColumnActionEventHandler(this.GRD_CellValueChanged);
			// 
			// uiTabPage5
			// 
			this.uiTabPage5.Controls.Add(this.grdNormalize);
			this.uiTabPage5.Controls.Add(this.cmdNext4);
			this.uiTabPage5.Key = "tbNormalize";
			resources.ApplyResources(this.uiTabPage5, "uiTabPage5");
			this.uiTabPage5.Name = "uiTabPage5";
			this.uiTabPage5.TabStop = true;
			// 
			// grdNormalize
			// 
			this.grdNormalize.GroupByBoxVisible = false;
			resources.ApplyResources(this.grdNormalize, "grdNormalize");
			this.grdNormalize.Name = "grdNormalize";
			this.grdNormalize.CellValueChanged += new Janus.Windows.GridEX.ColumnActionEventHandler(this.grdNormalize_CellValueChanged);
			// 
			// cmdNext4
			// 
			resources.ApplyResources(this.cmdNext4, "cmdNext4");
			this.cmdNext4.Name = "cmdNext4";
			this.cmdNext4.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			this.cmdNext4.Click += new System.EventHandler(this.cmdNext4_Click);
			// 
			// uiTabPage4
			// 
			this.uiTabPage4.Controls.Add(this.ucThresholds1);
			this.uiTabPage4.Controls.Add(this.uiGroupBox2);
			this.uiTabPage4.Controls.Add(this.cmdTipsThreshold);
			this.uiTabPage4.Key = "tbOptions";
			resources.ApplyResources(this.uiTabPage4, "uiTabPage4");
			this.uiTabPage4.Name = "uiTabPage4";
			this.uiTabPage4.TabStop = true;
			// 
			// ucThresholds1
			// 
			this.ucThresholds1.BackColor = System.Drawing.Color.Transparent;
			this.ucThresholds1.ClusterThreshold = 0.6666666666666666;
			resources.ApplyResources(this.ucThresholds1, "ucThresholds1");
			this.ucThresholds1.Name = "ucThresholds1";
			this.ucThresholds1.Threshold = 90;
			// 
			// uiGroupBox2
			// 
			this.uiGroupBox2.BackColor = System.Drawing.Color.Transparent;
			this.uiGroupBox2.Controls.Add(this.label8);
			this.uiGroupBox2.FrameStyle = Janus.Windows.EditControls.FrameStyle.Top;
			resources.ApplyResources(this.uiGroupBox2, "uiGroupBox2");
			this.uiGroupBox2.Name = "uiGroupBox2";
			// 
			// label8
			// 
			resources.ApplyResources(this.label8, "label8");
			this.label8.MaximumSize = new System.Drawing.Size(360, 0);
			this.label8.Name = "label8";
			// 
			// cmdTipsThreshold
			// 
			resources.ApplyResources(this.cmdTipsThreshold, "cmdTipsThreshold");
			this.cmdTipsThreshold.Name = "cmdTipsThreshold";
			this.cmdTipsThreshold.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			this.cmdTipsThreshold.Click += new System.EventHandler(this.cmdTipsThreshold_Click);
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
			resources.ApplyResources(this.cmdCancel, "cmdCancel");
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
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
			// frmProjectWizard
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.cmdHelp);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.TabMain);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmProjectWizard";
			this.ShowInTaskbar = false;
			this.SystemColorsChanged += new System.EventHandler(this.frmProjectWizard_SystemColorsChanged);
			this.Load += new System.EventHandler(this.frmProjectWizard_Load);
			((System.ComponentModel.ISupportInitialize)(this.TabMain)).EndInit();
			this.TabMain.ResumeLayout(false);
			this.uiTabPage1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBox3)).EndInit();
			this.uiGroupBox3.ResumeLayout(false);
			this.uiGroupBox3.PerformLayout();
			this.uiTabPage2.ResumeLayout(false);
			this.uiTabPage2.PerformLayout();
			this.uiTabPage3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.GRD)).EndInit();
			this.uiTabPage5.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grdNormalize)).EndInit();
			this.uiTabPage4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBox2)).EndInit();
			this.uiGroupBox2.ResumeLayout(false);
			this.uiGroupBox2.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
	
		private void frmProjectWizard_Load(object sender, System.EventArgs e)
		{
			// Selects index 0 of the data source list; SetDataSource overrides that in edit mode.
			FillDataSources();
			pProject = new clsProject();
			// Passes the form's visual style manager on to the project's database object.
			pProject.UDB.VisualStyleManager1 = VisualStyleManager1;
			// Both grids must exist before OpenProject, which fills their tables.
			InitGrid();
			InitGridNormalize(); 

			if (NewMode)
			{
				this.Text = Properties.Resources.PWNew; 
			}
			else
			{
				this.Text = Properties.Resources.PWEdit + " - " + Strings.GetFilename(modGlobal.Project.ProjPath);
				// OpenProject replaces pProject with a clone, so the clsProject created above is
				// kept only in new mode.
				OpenProject();
			}

			EnableControls();
			// The flags are reset after filling, because selecting the ID in FillGrid fires the
			// combo handler and sets bChanged.
			bChanged = false;
			bConnectionChanged = false;
			pProject.Dirty = false;
			ucThresholds1.ResetDataChanged();

			// Project is outdated and needs to be resaved
			if (!NewMode && modGlobal.Project.VersionMajor < 5)
			{
				// A project below major version 5 counts as changed, so OK marks it dirty and
				// writes it back to the global project.
				bChanged = true;
			}
		}

		/// <summary>
		///  Opens the current project and fills in all controls with its field data
		/// </summary>
		public void OpenProject()
		{
			// Must come first: every later step reads the new pProject.
			SetProjectSettings();
			SetDataSource();
			txtConnectionString.Text = pProject.UDB.dbName;
			lblStatus.Text = Properties.Resources.PWConnected + " " + pProject.UDB.DBFTypeString;
			lblTable.Text = pProject.UDB.Tablename;
			FillGrid();
			FillGridNormalize(); 
			ucThresholds1.Threshold = pProject.Threshold;
			ucThresholds1.ClusterThreshold = pProject.ClusterThreshold;
			// Recording the loaded names keeps the first UpdateFields from refilling and
			// discarding what was just loaded.
			LastDBName = pProject.UDB.dbName;
			LastTableName = pProject.UDB.Tablename;
			// Resets the flags that were set as side effects of filling the controls above.
			bChanged = false;
			bTableChanged = false;
			bIDChanged = false;
		}

		/// <summary>
		/// Fills in combo box that lists different data sources available
		/// </summary>
		private void FillDataSources()
		{
		
			// Item values 0 to 8 match the combo indexes used by SetDataSource and
			// cmdOpenDatabase_Click, so a new source needs an entry in all three places.
			cboDataSource.Items.Clear();
			cboDataSource.Items.Add(Properties.Resources.PWDDS_Access, 0);
			cboDataSource.Items.Add(Properties.Resources.PWDDS_SQLServer, 1);
			cboDataSource.Items.Add(Properties.Resources.PWDDS_Excel, 2);
			cboDataSource.Items.Add(Properties.Resources.PWDDS_CSV, 3);
			cboDataSource.Items.Add(Properties.Resources.PWDDS_Outlook, 4);
			cboDataSource.Items.Add(Properties.Resources.PWDDS_Wab, 5);
			cboDataSource.Items.Add(Properties.Resources.PWDDS_Sharepoint, 6);
			cboDataSource.Items.Add(Properties.Resources.PWDDS_BulkMailer, 7);
			cboDataSource.Items.Add(Properties.Resources.PWDDS_ODBC, 8);
			cboDataSource.SelectedIndex = 0;
		}
	
		private void frmProjectWizard_SystemColorsChanged(object sender, System.EventArgs e)
		{
		}
	
		/// <summary>
		/// Sets the data source combo box to match the currently selected project
		/// </summary>
		private void SetDataSource()
		{
			// Maps the stored database type to its combo index; an unrecognised type falls back to
			// index 0, the first entry.
			switch (pProject.UDB.dbType)
			{
				case UniversalDB.DBFTypes.DBFTypeAccess:
					cboDataSource.SelectedIndex = 0;
					break;
				case UniversalDB.DBFTypes.DBFTypeMSSqlServer:
					cboDataSource.SelectedIndex = 1;
					break;
				case UniversalDB.DBFTypes.DBFTypeExcel:
					cboDataSource.SelectedIndex = 2;
					break;
				case UniversalDB.DBFTypes.DBFTypeText:
					cboDataSource.SelectedIndex = 3;
					break;
				case UniversalDB.DBFTypes.DBFTypeOutlook:
					cboDataSource.SelectedIndex = 4;
					break;
				case UniversalDB.DBFTypes.DBFTypeWAB:
					cboDataSource.SelectedIndex = 5;
					break;
				case UniversalDB.DBFTypes.DBFSharePoint:
					cboDataSource.SelectedIndex = 6;
					break;
				case UniversalDB.DBFTypes.DBFBulkMailer3:
					cboDataSource.SelectedIndex = 7;
					break;
				case UniversalDB.DBFTypes.DBFTypeDatalink:
					cboDataSource.SelectedIndex = 8;
					break;
				default:
					cboDataSource.SelectedIndex = 0;
					break;
			}
		}
	
		/// <summary>
		/// Copies the current project into the work project of the wizard.
		/// </summary>
		private void SetProjectSettings()
		{
			// The result of Clone(true) becomes the work project; modGlobal.Project itself is
			// reassigned only in cmdOK_Click.
			pProject = modGlobal.Project.Clone(true);
		}

		/// <summary>
		/// Verifies all data is coherent, and if so, saves
		/// the data in the user controls back into the current project.
		/// Also closes the form.
		/// </summary>
		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			if (!NewMode)
			{
				// In edit mode, a changed database or table refills the grids first; if FillGrid
				// finds no dataset, OK stops with the form still open.
				if (!UpdateFields())
				{
					return;
				}
			}
			
			// Commits pending cell edits into the DataTables before their rows are read.
			GRD.UpdateData();
			grdNormalize.UpdateData();
			pProject.DBMS = pProject.UDB.dbType;
			pProject.ConnectionParams= pProject.UDB.ConnectionParams;
			pProject.Threshold = ucThresholds1.Threshold;
			pProject.ClusterThreshold = ucThresholds1.ClusterThreshold;
	
			FieldOptions Opt;
			System.Data.DataRow Row; 

			// Each field-grid row is added to the collection or updated in it; fields already in
			// the collection but absent from the grid stay there unchanged.
			foreach( System.Data.DataRow Row2 in DSOptions.Tables[0].Rows)
			{
				// Add fields from the options grid (first grid) into the project
				Opt = pProject.CollFields.GetItem(Strings.GetSafeString(Row2["Field"]));
				if (Opt == null)
				{
					Opt = new FieldOptions();
					Opt.Fieldname = Strings.GetSafeString(Row2["Field"]);
					pProject.CollFields.Add(Opt);
				}

				Opt.Cluster = Strings.GetSafeBool(Row2["Cluster"]);
				Opt.CompareNull = Strings.GetSafeBool(Row2["CompareNull"]);
				Opt.DSearch = Strings.GetSafeBool(Row2["DSearch"]);
				// A weight that cannot be read as a number becomes 1, the Normal entry of the
				// weight list.
				Opt.Weight = Strings.GetSafeDouble(Row2["Weight"], 1);

				// Find field in normalization grid (2nd grid).  If not found it gets the default (standard) 
				// normalization. Or add (over)write normalization standard, rule1, rule2 and rule3
				Row = DSNormalize.Tables[0].Rows.Find(Opt.Fieldname);

				// No normalization row means the field is neither cluster nor dupe search, or its
				// weight is above 2.5; it gets the standard setting with rule "DEFAULT".
				if (Row == null)
				{
					Opt.NormalizeStandard = true;
					Opt.NormalizeRule1 = "DEFAULT";
					Opt.NormalizeRule2 = "";
					Opt.NormalizeRule3 = "";
				}
				else
				{
					Opt.NormalizeStandard = Strings.GetSafeBool(Row["Standard"]);
					Opt.NormalizeRule1 = Strings.GetSafeString(Row["Rule1"]);
					Opt.NormalizeRule2 = Strings.GetSafeString(Row["Rule2"]);
					Opt.NormalizeRule3 = Strings.GetSafeString(Row["Rule3"]);
				}
			}
			// Copied from the combo text, so it can be empty when the first entry is selected. The
			// combo has no items before the fields tab was filled: the preset ID stays then.
			if (cboIdentity.Items.Count > 0) pProject.ID = cboIdentity.Text; //Update ID field as set in 3rd tab.
			
			// Runs after pProject has been updated; on failure the global project is untouched and
			// the user stays on the tab IsValid selected.
			if (!IsValid())
			{
				//Goto first tab with error
				return;
			}

			// Mark project wizard as having been updated.
			pProject.Dirty =  NewMode || bChanged || ucThresholds1.DataChanged;
			// When nothing changed, the global project keeps its reference and the work copy is
			// dropped.
			if (pProject.Dirty)
			{
				modGlobal.Project = pProject;
			}
			
			bOK = true;
			this.Close();
		}

		/// <summary>
		/// Set form's control states
		/// </summary>
		private void EnableControls()
		{
			
		}

		/// <summary>
		/// Initializes the dataset that will be bound to the first grid (fields)
		/// and various grid's settings.
		/// </summary>
		private void InitGrid()
		{
			DSOptions = new System.Data.DataSet();
			System.Data.DataTable Tbl = new System.Data.DataTable();
			Tbl.Columns.Add("Field",System.Type.GetType("System.String"));
			Tbl.Columns.Add("Cluster",System.Type.GetType("System.Boolean"));
			Tbl.Columns.Add("DSearch",System.Type.GetType("System.Boolean"));
			Tbl.Columns.Add("Weight",System.Type.GetType("System.Double"));
			Tbl.Columns.Add("CompareNull",System.Type.GetType("System.Boolean"));
			// Field as primary key lets other methods look rows up by field name.
			Tbl.PrimaryKey = new System.Data.DataColumn[] {Tbl.Columns["Field"]};

			DSOptions.Tables.Add(Tbl);
		
			Janus.Windows.GridEX.GridEXColumn Col;
			GRD.DataSource = DSOptions.Tables[0].DefaultView;
			// RetrieveStructure builds grid columns from the bound view; the RootTable.Columns
			// lookups below depend on it.
			GRD.RetrieveStructure();
			GRD.Refetch();
			GRD.GroupByBoxVisible = false;

			Col = GRD.RootTable.Columns["Field"];
			Col.Caption = Properties.Resources.PW_Column;
			Col.EditType = Janus.Windows.GridEX.EditType.NoEdit;

			Col = GRD.RootTable.Columns["Cluster"];
			Col.Width = 60;
			Col.Caption = "Cluster";
			Col.EditType = Janus.Windows.GridEX.EditType.CheckBox;
			Col.AllowSize = false;
		
			Col = GRD.RootTable.Columns["DSearch"];
			Col.Width = 90;
			Col.Caption = Properties.Resources.PW_Dupesearch;
			Col.EditType = Janus.Windows.GridEX.EditType.CheckBox;
			Col.AllowSize = false;

			Col = GRD.RootTable.Columns["Weight"];
			Col.Width = 80;
			Col.Caption = Properties.Resources.PW_Weight;
			Col.EditType = Janus.Windows.GridEX.EditType.Combo;
			Col.HasValueList = true;
			// Stored weights are 2 High, 1 Normal, 0 Low, 3 Identical and 4 Not identical.
			// FillGridNormalize treats any value above 2.5 as excluded from normalization, so only
			// 3 and 4 drop a field from that grid.
			Col.ValueList.Add(new Janus.Windows.GridEX.GridEXValueListItem(2, Properties.Resources.PW_Weight_High));
			Col.ValueList.Add(new Janus.Windows.GridEX.GridEXValueListItem(1, Properties.Resources.PW_Weight_Normal));
			Col.ValueList.Add(new Janus.Windows.GridEX.GridEXValueListItem(0, Properties.Resources.PW_Weight_Low));
			Col.ValueList.Add(new Janus.Windows.GridEX.GridEXValueListItem(3, Properties.Resources.PW_Weight_Identical));
			Col.ValueList.Add(new Janus.Windows.GridEX.GridEXValueListItem(4, Properties.Resources.PW_Weight_NotIdentical));
			// New rows default to 1, Normal.
			Col.DefaultValue = 1;
			Col.AllowSize = false;
	
			Col = GRD.RootTable.Columns["CompareNull"];
			Col.Width = 90;
			Col.Caption = Properties.Resources.PW_NullCompare;
			Col.EditType = Janus.Windows.GridEX.EditType.CheckBox;
			Col.AllowSize = false;

			GRD.AutoSizeColumns();
			GRD.ColumnAutoResize = true;

			Janus.Windows.GridEX.GridEXFormatCondition f;
			// Shows rows whose DSearch box is checked in bold.
			f = new Janus.Windows.GridEX.GridEXFormatCondition();
			f.Column = GRD.RootTable.Columns["DSearch"];
			f.ConditionOperator = Janus.Windows.GridEX.ConditionOperator.Equal;
			f.Value1 = true;
			f.FormatStyle.FontBold = Janus.Windows.GridEX.TriState.True;
			GRD.RootTable.FormatConditions.Add(f);
		}

		/// <summary>
		/// Sets up the dataset and grid for normalization grid (2nd grid).
		/// Determines standard list of normalization rules from the "Normalize.xml" file
		/// in the app directory, and adds those rules to all 3 fields (columns) 
		/// in the normalization grid
		/// </summary>
		private void InitGridNormalize()
		{
			DSNormalize = new System.Data.DataSet();
			System.Data.DataTable Tbl = new System.Data.DataTable();
			Tbl.Columns.Add("Field",System.Type.GetType("System.String"));
			Tbl.Columns.Add("Standard",System.Type.GetType("System.Boolean"));
			Tbl.Columns.Add("Rule1",System.Type.GetType("System.String"));
			Tbl.Columns.Add("Rule2",System.Type.GetType("System.String"));
			Tbl.Columns.Add("Rule3",System.Type.GetType("System.String"));
			Tbl.PrimaryKey = new System.Data.DataColumn[] {Tbl.Columns["Field"]};
			// New normalization rows start with the standard normalization switched on.
			Tbl.Columns["Standard"].DefaultValue = true;
			DSNormalize.Tables.Add(Tbl);
		
			Janus.Windows.GridEX.GridEXColumn Col;
			grdNormalize.DataSource = DSNormalize.Tables[0].DefaultView;
			grdNormalize.RetrieveStructure();
			grdNormalize.Refetch();
			grdNormalize.GroupByBoxVisible = false;

			Col = grdNormalize.RootTable.Columns["Field"]; 
			Col.Caption = Properties.Resources.PW_Column;
			Col.EditType = Janus.Windows.GridEX.EditType.NoEdit;

			Col = grdNormalize.RootTable.Columns["Standard"];
			Col.Width = 60;
			Col.Caption = Properties.Resources.PW_Standard;
			Col.EditType = Janus.Windows.GridEX.EditType.CheckBox;
			Col.AllowSize = false;
			
			System.Data.DataSet ds = new System.Data.DataSet();
			// Reads the rule list from Normalize.xml in the application folder; if the file is
			// missing or fails to read (the error is shown), ds stays empty and each rule list
			// holds only the blank entry.
			string FN = Strings.ApplicationPath(true) + "Normalize.xml";
			if (HelperFunctions.FileExists(FN))
			{
				try
				{
					ds.ReadXml(FN);
				}
				catch(Exception ex)
				{
					modGlobal.ErrMsgBox(ex.Message);
				}
			}

			// 3 normalization tules exist.
			for (int  i =1; i <= 3; i++)
			{
				Col = grdNormalize.RootTable.Columns["Rule" + i.ToString()];	
				Col.Width =100;
				Col.Caption = Properties.Resources.PW_Normalization + " " + i.ToString();
				Col.EditType = Janus.Windows.GridEX.EditType.Combo;
				Col.HasValueList = true;
				Col.ValueList.Add(new Janus.Windows.GridEX.GridEXValueListItem("", ""));
				if (ds.Tables.Count > 0)
				{
					foreach( System.Data.DataRow Row in ds.Tables["Formats"].Rows)
					{
						string Key = Strings.GetSafeString(Row["ID"]);
						string Text = Strings.GetSafeString(Row["FormatName"]);
						if (Key != "STANDARD") Col.ValueList.Add(new Janus.Windows.GridEX.GridEXValueListItem(Key,Text));
					}
				}
				Col.ValueList.Sort();
				Col.DefaultValue = 0;
				Col.AllowSize = false;
			}
			grdNormalize.AutoSizeColumns();
			grdNormalize.ColumnAutoResize = true;
		}

		///<summary>
		///Fill the second grid (normalization grid) with data from the clsProject object
		///</summary>
		private bool FillGridNormalize()
		{
			string Field;
			bool bCluster, bDSearch, bWeight;

			FieldOptions Opt;
			// All three rule columns share the same entries, so the Rule1 list serves to check
			// every stored rule.
			Janus.Windows.GridEX.GridEXValueListItemCollection ColValues = grdNormalize.RootTable.Columns["Rule1"].ValueList;
			System.Data.DataRow Row;
			// First pass adds rows only for fields not yet in the grid, so rule edits made on an
			// earlier visit survive when the tab is revisited.
			foreach( System.Data.DataRow Row2 in DSOptions.Tables[0].Rows)
			{
				Field = Strings.GetSafeString(Row2["Field"]);
				if (!DSNormalize.Tables[0].Rows.Contains(Field))
				{
					bCluster = Strings.GetSafeBool(Row2["Cluster"]);
					bDSearch = Strings.GetSafeBool(Row2["DSearch"]);
					// For example, weight 3 (Identical) gives true and weight 2 (High) gives
					// false.
					bWeight = Strings.GetSafeDouble(Row2["Weight"], 1) > 2.5;
	
					if (bCluster || bDSearch)
					{
						// Normalization grid (2nd) shows only fields that are marked as cluster or dupesearch 
						// Normalization grid (2nd) shows only fields that do not marked as identical to use as weights
						if (!bWeight)	
						{
							Row = DSNormalize.Tables[0].NewRow();
							Row["Field"] = Field;
							Opt = pProject.CollFields.GetItem(Field);
							if (Opt != null)
							{
								Row["Standard"] = Opt.NormalizeStandard;
								// A stored rule is shown only when the list holds it; any other
								// value leaves the cell empty.
								if (ColValues.Contains(Strings.ConvertNull(Opt.NormalizeRule1)))	 
								{
									Row["Rule1"] = Strings.ConvertNull(Opt.NormalizeRule1);
								}
								if (ColValues.Contains(Strings.ConvertNull(Opt.NormalizeRule2)))
								{
									Row["Rule2"] = Strings.ConvertNull(Opt.NormalizeRule2);
								}
								if (ColValues.Contains(Strings.ConvertNull(Opt.NormalizeRule3)))	
								{
									Row["Rule3"] = Strings.ConvertNull(Opt.NormalizeRule3);
								}
							}
							else
							{
								// A field without saved options starts with the standard
								// normalization and rule "DEFAULT".
								Row["Standard"] = true;
								Row["Rule1"] = "DEFAULT";
							}
							DSNormalize.Tables[0].Rows.Add(Row);
						}
					}
				}
			}
			
			// Delete from 2nd grid field that also appear in 1st grid but are 
			// no longer cluster or dupesearch or are weighted by identical/not identical
			System.Collections.ArrayList RowToDelete = new System.Collections.ArrayList();
			foreach(System.Data.DataRow Row1 in DSNormalize.Tables[0].Rows)
			{
				Field = Strings.GetSafeString(Row1["Field"]);
				Row = DSOptions.Tables[0].Rows.Find(Field);
				// The field is no longer in the fields grid, for example after the table changed.
				if (Row == null)
				{
					RowToDelete.Add(Row1);
				}
				else
				{
					bCluster = Strings.GetSafeBool(Row["Cluster"]);
					bDSearch = Strings.GetSafeBool(Row["DSearch"]);
					bWeight = Strings.GetSafeDouble(Row["Weight"], 1) > 2.5;
					if ((!bCluster  && !bDSearch) || bWeight)
					{
						RowToDelete.Add(Row1);
					}
				}
			}

			foreach(object R in RowToDelete)
			{
				DSNormalize.Tables[0].Rows.Remove((System.Data.DataRow) R);
			}
			RowToDelete.Clear();
			// Always true; UpdateFields passes this on as its result.
			return true; //Normalize grid updated
		}

		/// <summary>
		/// Standard fields for Outlook are set 
		/// </summary>
		private void SetOutlookStandardFields()
		{
			//Standard parameters:  FieldName, Cluster, DupeSearch, Weight, UseNull, Normalize, Rule1, Rule2, Rule3
			pProject.CollFields.Add("Email", true, true, 1.0, false, true, "EMAIL", "", "");
			// Adds a fixed Outlook field set; FillGrid later shows these settings only for columns
			// that exist in the opened table. LastName is the only field here with the null
			// comparison flag set.
			pProject.CollFields.Add("DisplayName",true, true, 1.0, false, true, "FULLNAME", "COMPANYBRANCH", "");	
			pProject.CollFields.Add("Title",false, true, 1.0, false, true, "TITLE", "", "");	
			pProject.CollFields.Add("FirstName",false, true, 1.0, false, true, "FIRSTNAME", "", "");	
			pProject.CollFields.Add("MiddleName",false, true, 1.0, false, true, "FIRSTNAME", "", "");	
			pProject.CollFields.Add("LastName",true, true, 1.0, true, true, "LASTNAME", "", "");	
			pProject.CollFields.Add("HomeTelephoneNumber",false, true, 1.0, false, true, "PHONENUMBER", "", "");	
			pProject.CollFields.Add("BusinessTelephoneNumber",false, true, 1.0, false, true, "PHONENUMBER", "", "");	
			pProject.CollFields.Add("CompanyName",false, true, 1.0, false, true, "COMPANYBRANCH", "", "");	
			pProject.CollFields.Add("Department",false, true, 1.0, false, true, "", "", "");	
			pProject.CollFields.Add("OfficeLocation",false, true, 1.0, false, true, "STREETADDRESS", "", "");	
			pProject.CollFields.Add("HomeAddressPostalCode",false, true, 1.0, false, true, "ZIPCODE", "", "");	
			pProject.CollFields.Add("HomeAddressStreet",true, true, 1.0, false, true, "STREETADDRESS", "", "");	
			pProject.CollFields.Add("HomeAddressCity",true, true, 1.0, false, true, "CITY", "", "");	
			pProject.CollFields.Add("HomeAddressCountry",false, true, 1.0, false, true, "COUNTRY", "", "");	
			pProject.CollFields.Add("HomeAddressState",false, true, 1.0, false, true, "STATE", "", "");	
			pProject.CollFields.Add("BusinessAddressPostalCode",false, true, 1.0, false, true, "ZIPCODE", "", "");	
			pProject.CollFields.Add("BusinessAddressStreet",true, true, 1.0, false, true, "STREETADDRESS", "", "");	
			pProject.CollFields.Add("BusinessAddressCity",true, true, 1.0, false, true, "CITY", "", "");	
			pProject.CollFields.Add("BusinessAddressCountry",false, true, 1.0, false, true, "COUNTRY", "", "");	
			pProject.CollFields.Add("BusinessAddressState",false, true, 1.0, false, true, "STATE", "", "");

			// FillGrid later clears and refills the combo and reselects using pProject.ID, so the
			// ID assignment is the one that lasts.
			pProject.ID = "EntryID";		//EntryID for outlook
			cboIdentity.Text = "EntryID";	//EntryID for outlook
		}

		/// <summary>
		/// Standard fields for WAB are set 
		/// </summary>
		private void SetWabStandardFields()
		{
			//Standard parameters:  FieldName, Cluster, DupeSearch, Weight, UseNull, Normalize, Rule1, Rule2, Rule3
			pProject.CollFields.Add("Email", true, true, 1.0, false, true, "EMAIL", "", "");
			// Same layout as the Outlook set, with the WAB field names; seven fields are marked
			// for clustering.
			pProject.CollFields.Add("DisplayName",true, true, 1.0, false, true, "FULLNAME", "COMPANYBRANCH", "");	
			pProject.CollFields.Add("Title",false, true, 1.0, false, true, "TITLE", "", "");	
			pProject.CollFields.Add("FirstName",false, true, 1.0, false, true, "FIRSTNAME", "", "");	
			pProject.CollFields.Add("SecondName",false, true, 1.0, false, true, "FIRSTNAME", "", "");	
			pProject.CollFields.Add("LastName",true, true, 1.0, true, true, "LASTNAME", "", "");	
			pProject.CollFields.Add("BusinessPhone",false, true, 1.0, false, true, "PHONENUMBER", "", "");	
			pProject.CollFields.Add("PrivatePhone",false, true, 1.0, false, true, "PHONENUMBER", "", "");	
			pProject.CollFields.Add("CompanyName",false, true, 1.0, false, true, "COMPANYBRANCH", "", "");	
			pProject.CollFields.Add("BusinessDepartment",false, true, 1.0, false, true, "", "", "");	
			pProject.CollFields.Add("BusinessOffice",false, true, 1.0, false, true, "STREETADDRESS", "", "");	
			pProject.CollFields.Add("BusinessPostalCode",false, true, 1.0, false, true, "ZIPCODE", "", "");	
			pProject.CollFields.Add("BusinessStreet",true, true, 1.0, false, true, "STREETADDRESS", "", "");	
			pProject.CollFields.Add("BusinessCity",true, true, 1.0, false, true, "CITY", "", "");	
			pProject.CollFields.Add("BusinessCountry",false, true, 1.0, false, true, "COUNTRY", "", "");	
			pProject.CollFields.Add("BusinessState",false, true, 1.0, false, true, "STATE", "", "");	
			pProject.CollFields.Add("PrivatePostalCode",false, true, 1.0, false, true, "ZIPCODE", "", "");	
			pProject.CollFields.Add("PrivateStreet",true, true, 1.0, false, true, "STREETADDRESS", "", "");	
			pProject.CollFields.Add("PrivateCity",true, true, 1.0, false, true, "CITY", "", "");	
			pProject.CollFields.Add("PrivateCountry",false, true, 1.0, false, true, "COUNTRY", "", "");	
			pProject.CollFields.Add("PrivateState",false, true, 1.0, false, true, "STATE", "", "");
		
			// As for Outlook, pProject.ID decides the selection after FillGrid rebuilds the combo.
			pProject.ID = "EntryID";		//EntryID for WAB
			cboIdentity.Text = "EntryID";	//EntryID for WAB
		}

		/// <summary>
		/// Standard fields for Sharepoint lists are set 
		/// </summary>
		private void SetSharepointFields()
		{
			//Standard parameters:  FieldName, Cluster, DupeSearch, Weight, UseNull, Normalize, Rule1, Rule2, Rule3
			pProject.CollFields.Add("Email", true, true, 1.0, false, true, "EMAIL", "", "");
			// A shorter set for SharePoint lists; FirstName and LastName also get TITLE as their
			// second rule.
			pProject.CollFields.Add("DisplayName",true, true, 1.0, false, true, "FULLNAME", "COMPANYBRANCH", "");	
			pProject.CollFields.Add("FirstName",false, true, 1.0, false, true, "FIRSTNAME", "TITLE", "");	
			pProject.CollFields.Add("LastName",true, true, 1.0, true, true, "LASTNAME", "TITLE", "");	
			pProject.CollFields.Add("WorkPhone",false, true, 1.0, false, true, "PHONENUMBER", "", "");	
			pProject.CollFields.Add("HomePhone",false, true, 1.0, false, true, "PHONENUMBER", "", "");	
			pProject.CollFields.Add("Company",false, true, 1.0, false, true, "COMPANYBRANCH", "", "");	
			pProject.CollFields.Add("WorkZip",false, true, 1.0, false, true, "ZIPCODE", "", "");	
			pProject.CollFields.Add("WorkAddress",true, true, 1.0, false, true, "STREETADDRESS", "", "");	
			pProject.CollFields.Add("WorkCity",true, true, 1.0, false, true, "CITY", "", "");	
			pProject.CollFields.Add("WorkCountry",false, true, 1.0, false, true, "COUNTRY", "", "");	
			pProject.CollFields.Add("WorkState",false, true, 1.0, false, true, "STATE", "", "");
			
			// SharePoint lists use "ID" as the record key here instead of "EntryID".
			pProject.ID = "ID";		//ID for sharepoint
			cboIdentity.Text = "ID";//ID for sharepoint
		}

		/// <summary>
		/// Standard fields for Bulkmailer lists are set 
		/// </summary>
		private void SetBulkMailerFields()
		{
			//Standard parameters:  FieldName, Cluster, DupeSearch, Weight, UseNull, Normalize, Rule1, Rule2, Rule3
			pProject.CollFields.Add("EMail", true, true, 1.0, false, true, "EMAIL", "", "");
			// BulkMailer field set; note the field name "EMail", which differs in case from the
			// other sets.
			pProject.CollFields.Add("DisplayName",true, true, 1.0, false, true, "FULLNAME", "", "");	
			pProject.CollFields.Add("Title",false, true, 1.0, false, true, "TITLE", "", "");	
			pProject.CollFields.Add("FirstName",false, true, 1.0, false, true, "FIRSTNAME", "", "");	
			pProject.CollFields.Add("SecondName",false, true, 1.0, false, true, "FIRSTNAME", "", "");	
			pProject.CollFields.Add("NickName",false, true, 1.0, false, true, "FIRSTNAME", "", "");
			pProject.CollFields.Add("LastName",true, true, 1.0, true, true, "LASTNAME", "", "");
			pProject.CollFields.Add("Business_Company",false, true, 1.0, false, true, "COMPANYBRANCH", "", "");
			pProject.CollFields.Add("Business_Department",false, true, 1.0, false, true, "", "", "");
			pProject.CollFields.Add("Business_Office",false, true, 1.0, false, true, "STREETADDRESS", "", "");
			pProject.CollFields.Add("Business_PostalCode",false, true, 1.0, false, true, "ZIPCODE", "", "");
			pProject.CollFields.Add("Business_Street",true, true, 1.0, false, true, "STREETADDRESS", "", "");
			pProject.CollFields.Add("Business_City",true, true, 1.0, false, true, "CITY", "", "");
			pProject.CollFields.Add("Business_Country",false, true, 1.0, false, true, "COUNTRY", "", "");
			pProject.CollFields.Add("Business_State",false, true, 1.0, false, true, "STATE", "", "");
			pProject.CollFields.Add("Business_Phone",false, true, 1.0, false, true, "PHONENUMBER", "", "");
			pProject.CollFields.Add("Private_PostalCode",false, true, 1.0, false, true, "ZIPCODE", "", "");
			pProject.CollFields.Add("Private_Street",true, true, 1.0, false, true, "STREETADDRESS", "", "");
			pProject.CollFields.Add("Private_City",true, true, 1.0, false, true, "CITY", "", "");
			pProject.CollFields.Add("Private_Country",false, true, 1.0, false, true, "COUNTRY", "", "");
			pProject.CollFields.Add("Private_State",false, true, 1.0, false, true, "STATE", "", "");
			pProject.CollFields.Add("Private_Phone",false, true, 1.0, false, true, "PHONENUMBER", "", "");
			pProject.CollFields.Add("Gender",false, true, 1.0, false, true, "", "", "");

			// As in the other presets, pProject.ID is what FillGrid uses to reselect the combo.
			pProject.ID = "ID";		//ID
			cboIdentity.Text = "ID";//ID
		}


		/// <summary>
		/// Fills the first grid (fields grid) with the fields from the current table.
		/// </summary>
		/// <returns></returns>
		private bool FillGrid()
		{
			// The leading empty item lets index 0 stand for no ID field.
			cboIdentity.Items.Clear();
			cboIdentity.Items.Add("");
			// Clearing drops unsaved grid edits; rows are rebuilt from the table columns and the
			// saved field options.
			DSOptions.Tables[0].Clear();
			// Without a dataset the grid stays empty and false is returned, so UpdateFields fails
			// and navigation or OK is blocked.
			if (pProject.UDB.DS == null) return false;
			if (pProject.UDB.DS.Tables.Count == 0) return false;
		
			System.Data.DataTable tbl = pProject.UDB.DS.Tables[0];
			for( int i =0; i < tbl.Columns.Count; i++)	
			{
				// The "_Line#" column is left out of both the grid and the ID list.
				if (tbl.Columns[i].ColumnName != "_Line#")	// Don't show '_line#' field
				{
					cboIdentity.Items.Add(tbl.Columns[i].ColumnName);
					System.Data.DataRow Row;
					Row = DSOptions.Tables[0].NewRow();
					Row["Field"] = tbl.Columns[i].ColumnName;
			
					FieldOptions Opt = pProject.CollFields.GetItem(tbl.Columns[i].ColumnName);
					// Columns without saved options start unchecked with weight 1 (Normal).
					if (Opt == null)
					{
						Row["Cluster"] = false;
						Row["DSearch"] = false;
						Row["Weight"] = 1;
						Row["CompareNull"] = false;
					} else
					{
						Row["Cluster"] = Opt.Cluster;
						Row["DSearch"] = Opt.DSearch;
						Row["Weight"] = Opt.Weight;
						Row["CompareNull"] = Opt.CompareNull;
					}
					DSOptions.Tables[0].Rows.Add(Row);
				}
			}
		
			//Set the ID correctly in combo box at 3rd tab
			if (pProject.ID != "")
			{
				// Selecting fires SelectedIndexChanged, which sets bChanged and bIDChanged; if the
				// selection throws, the blank entry is selected instead.
				try
				{
					cboIdentity.SelectedValue = pProject.ID;
				}
				catch (Exception)
				{
					cboIdentity.SelectedIndex = 0;
				}		
			}
			else
			{
				cboIdentity.SelectedIndex = 0;
			}
			return true;
		}

		/// <summary>
		/// Checks if table or db have changed and update both grids if needed
		/// </summary>
		/// <returns></returns>
		private bool UpdateFields()
		{
			// Returns false only when FillGrid fails; the names are then left unchanged, so the
			// next call tries again.
			bool Return = true;
			// The grids are refilled only when the database name or table name differs from the
			// last loaded ones, or bTableChanged is set; a refill remembers the loaded names.
			if (LastDBName != pProject.UDB.dbName || 
				LastTableName != pProject.UDB.Tablename || 
				bTableChanged)
			{
				Return = FillGrid();
				if(Return)
				{
					Return = FillGridNormalize();
					LastDBName = pProject.UDB.dbName;
					LastTableName = pProject.UDB.Tablename;
					bTableChanged = false;
				}
			}
			return Return;
		}

		//Next >>
		private void cmdNext1_Click(object sender, System.EventArgs e)
		{
			// An empty connection text means no database has been opened.
			if (txtConnectionString.Text == "")
			{
				modGlobal.ErrMsgBox(Properties.Resources.PW_ConnectMessage);
				return;
			}

			if (!UpdateFields())
			{
				return;
			}
			// Selecting the tab raises ChangingSelectedTab, which runs UpdateFields again; the
			// names now match, so there is no second refill.
			TabMain.TabPages["tbSpecialFields"].Selected = true;
		}

		private void TabMain_ChangingSelectedTab(object sender, Janus.Windows.UI.Tab.TabCancelEventArgs e)
		{
			// SelectedTab is still the tab being left, so the checks below apply to leaving that
			// tab, and e.Cancel keeps the user on it.
			if (TabMain.SelectedTab == null) return;
			switch (TabMain.SelectedTab.Key)
			{
				case "tbDatabase":
					if (txtConnectionString.Text == "")
					{
						modGlobal.ErrMsgBox(Properties.Resources.PW_ConnectMessage);
						e.Cancel = true;
						return;
					}

					if (!UpdateFields())
					{
						e.Cancel = true;
						return;
					}
					break;
				case "tbFields":
					// Commits the latest checkbox edits so the normalization grid is rebuilt from
					// current values.
					GRD.UpdateData();
					FillGridNormalize();
					break;
			}
		}

		//Next >>
		private void cmdNext2_Click(object sender, System.EventArgs e)
		{
			// The move goes through ChangingSelectedTab, like every tab change.
			TabMain.TabPages["tbFields"].Selected = true;
		}

		//Next >>
		private void cmdNext3_Click(object sender, System.EventArgs e)
		{
			// Leaving the fields tab here rebuilds the normalization grid through
			// ChangingSelectedTab.
			TabMain.TabPages["tbNormalize"].Selected = true;
		}

		//Next >>
		private void cmdNext4_Click(object sender, System.EventArgs e)
		{
			// Moves to the thresholds tab, the last one.
			TabMain.TabPages["tbOptions"].Selected = true;
		}

		/// <summary>
		/// Checks is current settings are valid.  Clusters and dupe search 
		/// fields must be specified, and on the first tab it has to be tested that 
		/// a database connection is open.
		/// 
		/// Those conditions will normally be found before OK is clicked, but this test
		/// will be done before OK is clicked.
		/// </summary>
		/// <returns></returns>
		private bool IsValid()
		{
			// Each failing check selects the tab to fix and shows a message before returning
			// false.
			if (txtConnectionString.Text == "")
			{
				TabMain.TabPages["tbDatabase"].Selected = true;
				modGlobal.ErrMsgBox(Properties.Resources.PW_ConnectMessage);
				return false;
			}
	
			int i;
			bool bDupeSearch = false;	//Tracks if at least one dupesearch field specified
			bool bCluster = false;		//Tracks if at least on cluster field specified
		
			// Checks the project's field collection rather than the grid, so fields kept in the
			// collection from another table also count.
			if (pProject.CollFields != null)
			{
				for( i =0; i < pProject.CollFields.Count; i++)
				{
					if (pProject.CollFields[i].DSearch)
					{
						bDupeSearch = true;
					}
					if (pProject.CollFields[i].Cluster)
					{
						bCluster = true;
					}
				}
			}

			// Cluster is checked before dupe search; checking Cluster in the grid also checks
			// DSearch, so one cluster field usually satisfies both.
			if (!bCluster)
			{
				TabMain.TabPages["tbFields"].Selected = true;
				modGlobal.ErrMsgBox(Properties.Resources.PW_ClusterMessage);
				return false;
			}
			if (!bDupeSearch)
			{
				TabMain.TabPages["tbFields"].Selected = true;
				modGlobal.ErrMsgBox(Properties.Resources.PW_DupeMessage);
				return false;
			}
			return true;
		}

		// When dupesearch or cluster is changed, reset bchanged so the 
		// normalization grid (2nd) gets updated correctly when accessed
		private void GRD_CellValueChanged(object sender, Janus.Windows.GridEX.ColumnActionEventArgs e)
		{
			//If a cluster box is checked, automatically also check the dupe search box, and compare nulls box
			if (e.Column.Key == "Cluster")
			{
				// Commits the Cluster edit so the row reads its new value.
				GRD.UpdateData();
				Janus.Windows.GridEX.GridEXRow Row = GRD.CurrentRow;
				if (Row != null)
				{
					// Checking Cluster also checks DSearch and CompareNull; unchecking it clears
					// both.
					if (Strings.GetSafeBool(Row.Cells["Cluster"].Value))
					{
						Row.Cells["DSearch"].Value = true;
						Row.Cells["CompareNull"].Value = true;
						GRD.UpdateData();
					}
					else
					{
						Row.Cells["DSearch"].Value = false;
						Row.Cells["CompareNull"].Value = false;
						GRD.UpdateData();
					}
				}
			}

			// Any cell change in the fields grid marks the project as changed.
			bChanged = true;
		}

		private void txtConnectionString_TextChanged(object sender, System.EventArgs e)
		{
			bChanged = true;
		}

		private void cboIdentity_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Also fires when FillGrid selects the ID while the grids are filled.
			bChanged = true;
			bIDChanged = true;
		}

		private void grdNormalize_CellValueChanged(object sender, Janus.Windows.GridEX.ColumnActionEventArgs e)
		{
			// Rule or standard edits mark the project as changed.
			bChanged = true;
		}

		/// <summary>
		/// Opens the database.
		/// </summary>
		private void cmdOpenDatabase_Click(object sender, System.EventArgs e)
		{
			bool Open = false;

			// Limits reading to one record; FillGrid uses only the columns of the loaded dataset.
			pProject.UDB.MaxRecords = 1;
			// Set only for the open call and cleared again once the open attempt is over.
			pProject.UDB.ParentForm = this;

			// The indexes follow the item order built in FillDataSources.
			switch (cboDataSource.SelectedIndex)
			{
				case 0:
					Open = pProject.UDB.OpenAccess();
					break;
				case 1:	
					Open = pProject.UDB.OpenSQLServer();
					break;
				case 2:
					Open = pProject.UDB.OpenExcel();
					break;
				case 3:
					Open = pProject.UDB.OpenCSV("", true);
					break;
				case 4:
					Open = pProject.UDB.OpenOutlook();
					// Preset fields are added only when the open succeeds.
					if (Open)
					{
						SetOutlookStandardFields();
					}
					break;
				case 5:	
					Open = pProject.UDB.OpenWAB();
					if (Open)
					{
						SetWabStandardFields();
					}
					break;
				case 6:	
					Open = pProject.UDB.OpenSharePoint();
					if (Open)
					{
						SetSharepointFields();
					}
					break;
				case 7:
					Open = pProject.UDB.OpenBulkMailer3();
					if (Open)
					{
						SetBulkMailerFields();
					}
					break;
				case 8:
					Open = pProject.UDB.OpenDatalink();
					break;
			}
			pProject.UDB.ParentForm = null;
			
			// The grids are not refilled here; UpdateFields does that later, since dbName or
			// Tablename now differs from the last loaded names.
			if (Open)
			{
				txtConnectionString.Text = pProject.UDB.dbName;
				lblStatus.Text = Properties.Resources.PWConnected + " " + pProject.UDB.DBFTypeString;
				lblTable.Text = pProject.UDB.Tablename;
				bChanged = true;
				bConnectionChanged = true;
			}
		}

		private void cmdHelp_Click(object sender, System.EventArgs e)
		{
			// Each help button opens its own help context.
			modHelp.ShowHelp(modHelp.HelpKeys.CTX_Wizard);
		}

		private void cmdTipsFields_Click(object sender, System.EventArgs e)
		{
			modHelp.ShowHelp(modHelp.HelpKeys.CTX_WizardTips);
		}

		private void cmdTipsThreshold_Click(object sender, System.EventArgs e)
		{
			modHelp.ShowHelp(modHelp.HelpKeys.CTX_WizardOptions);
		}
	}
}

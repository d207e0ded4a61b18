/*
 * Modal dialog that gathers options for deleting from a list: a field picked from a drop-down
 * list, ascending or descending order, and whether to keep the first or last record. Callers read
 * the public controls directly once the form closes, after checking bOK.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
namespace FuzzyDupes
{
	public class frmDeleteListOptions : KS.VisualStyles.VistaWindow
	{
		/// <summary>
		/// Stays false unless OK is clicked, so Cancel, Escape and the close box all leave it
		/// false; callers must test it before trusting the control values.
		/// </summary>
		public bool bOK = false;
		private System.ComponentModel.IContainer components = null;
		private Janus.Windows.EditControls.UIButton cmdHelp;
		private Janus.Windows.EditControls.UIButton cmdCancel;
		private Janus.Windows.EditControls.UIButton cmdOK;
		private Label label1;
		public Janus.Windows.EditControls.UIComboBox cboFields;
		public Janus.Windows.EditControls.UIRadioButton radSortAscending;
		public Janus.Windows.EditControls.UIRadioButton radSortDescending;
		private Janus.Windows.EditControls.UIGroupBox uiGroupBox1;
		public Janus.Windows.EditControls.UIRadioButton radKeepFirstRecord;
		public Janus.Windows.EditControls.UIRadioButton radKeepLastRecord;
		public frmDeleteListOptions()
		{
			InitializeComponent();
		}

		private void cmdOK_Click(object sender, EventArgs e)
		{
			// Set before Close so the flag is already true when the caller's ShowDialog returns.
			this.bOK = true;
			this.Close();
		}

		private void cmdHelp_Click(object sender, EventArgs e)
		{
			modHelp.ShowHelp(modHelp.HelpKeys.CTX_DeleteListOptions);
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDeleteListOptions));
			this.cmdHelp = new Janus.Windows.EditControls.UIButton();
			this.cmdCancel = new Janus.Windows.EditControls.UIButton();
			this.cmdOK = new Janus.Windows.EditControls.UIButton();
			this.label1 = new System.Windows.Forms.Label();
			this.cboFields = new Janus.Windows.EditControls.UIComboBox();
			this.radSortAscending = new Janus.Windows.EditControls.UIRadioButton();
			this.radSortDescending = new Janus.Windows.EditControls.UIRadioButton();
			this.uiGroupBox1 = new Janus.Windows.EditControls.UIGroupBox();
			this.radKeepFirstRecord = new Janus.Windows.EditControls.UIRadioButton();
			this.radKeepLastRecord = new Janus.Windows.EditControls.UIRadioButton();
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBox1)).BeginInit();
			this.uiGroupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// cmdHelp
			// 
			resources.ApplyResources(this.cmdHelp, "cmdHelp");
			this.cmdHelp.Name = "cmdHelp";
			this.cmdHelp.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			this.cmdHelp.Click += new System.EventHandler(this.cmdHelp_Click);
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
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// cboFields
			// 
			this.cboFields.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
			resources.ApplyResources(this.cboFields, "cboFields");
			this.cboFields.Name = "cboFields";
			this.cboFields.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			// 
			// radSortAscending
			// 
			this.radSortAscending.Checked = true;
			resources.ApplyResources(this.radSortAscending, "radSortAscending");
			this.radSortAscending.Name = "radSortAscending";
			this.radSortAscending.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			// 
			// radSortDescending
			// 
			resources.ApplyResources(this.radSortDescending, "radSortDescending");
			this.radSortDescending.Name = "radSortDescending";
			this.radSortDescending.TabStop = false;
			this.radSortDescending.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			// 
			// uiGroupBox1
			// 
			this.uiGroupBox1.Controls.Add(this.radKeepFirstRecord);
			this.uiGroupBox1.Controls.Add(this.radKeepLastRecord);
			resources.ApplyResources(this.uiGroupBox1, "uiGroupBox1");
			this.uiGroupBox1.Name = "uiGroupBox1";
			this.uiGroupBox1.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.System;
			// 
			// radKeepFirstRecord
			// 
			resources.ApplyResources(this.radKeepFirstRecord, "radKeepFirstRecord");
			this.radKeepFirstRecord.Name = "radKeepFirstRecord";
			this.radKeepFirstRecord.TabStop = false;
			this.radKeepFirstRecord.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			// 
			// radKeepLastRecord
			// 
			this.radKeepLastRecord.Checked = true;
			resources.ApplyResources(this.radKeepLastRecord, "radKeepLastRecord");
			this.radKeepLastRecord.Name = "radKeepLastRecord";
			this.radKeepLastRecord.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			// 
			// frmDeleteListOptions
			// 
			this.AcceptButton = this.cmdOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cmdCancel;
			this.Controls.Add(this.uiGroupBox1);
			this.Controls.Add(this.radSortDescending);
			this.Controls.Add(this.radSortAscending);
			this.Controls.Add(this.cboFields);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cmdHelp);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmDeleteListOptions";
			this.ShowInTaskbar = false;
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBox1)).EndInit();
			this.uiGroupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion
	}
}

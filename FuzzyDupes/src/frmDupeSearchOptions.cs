/*
 * Modal dialog for a duplicate search that sets the match and cluster thresholds, held by an
 * embedded ucThresholds control, and chooses whether the results hold only duplicates or all
 * records. Its properties pass straight through to the controls, so the caller sets them before
 * showing the form and reads them back only if bOK is true. The designer defaults are a threshold
 * of 90, a cluster threshold of about two thirds, and duplicates only.
 */
using VALSANO.FuzzyDupesNet;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace FuzzyDupes
{
	public class frmDupeSearchOptions : KS.VisualStyles.VistaWindow
	{
		private System.ComponentModel.IContainer components;
		private ucThresholds ucThresholds1;
		private Janus.Windows.EditControls.UIGroupBox uiGroupBox1;
		private Janus.Windows.EditControls.UIRadioButton radAllRecords;
		private Janus.Windows.EditControls.UIRadioButton radDupes;
		private Janus.Windows.EditControls.UIButton cmdHelp;
		private Janus.Windows.EditControls.UIButton cmdCancel;
		private Janus.Windows.EditControls.UIButton cmdOK;
		/// <summary>
		/// Set only by the OK button; cancelling or closing the form leaves it false.
		/// </summary>
		public bool bOK = false;
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDupeSearchOptions));
			this.ucThresholds1 = new FuzzyDupes.ucThresholds();
			this.uiGroupBox1 = new Janus.Windows.EditControls.UIGroupBox();
			this.radAllRecords = new Janus.Windows.EditControls.UIRadioButton();
			this.radDupes = new Janus.Windows.EditControls.UIRadioButton();
			this.cmdHelp = new Janus.Windows.EditControls.UIButton();
			this.cmdCancel = new Janus.Windows.EditControls.UIButton();
			this.cmdOK = new Janus.Windows.EditControls.UIButton();
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBox1)).BeginInit();
			this.uiGroupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// ucThresholds1
			// 
			this.ucThresholds1.BackColor = System.Drawing.Color.Transparent;
			this.ucThresholds1.ClusterThreshold = 0.6666666666666666;
			resources.ApplyResources(this.ucThresholds1, "ucThresholds1");
			this.ucThresholds1.Name = "ucThresholds1";
			this.ucThresholds1.Threshold = 90D;
			// 
			// uiGroupBox1
			// 
			this.uiGroupBox1.Controls.Add(this.radAllRecords);
			this.uiGroupBox1.Controls.Add(this.radDupes);
			resources.ApplyResources(this.uiGroupBox1, "uiGroupBox1");
			this.uiGroupBox1.Name = "uiGroupBox1";
			// 
			// radAllRecords
			// 
			resources.ApplyResources(this.radAllRecords, "radAllRecords");
			this.radAllRecords.Name = "radAllRecords";
			this.radAllRecords.TabStop = false;
			// 
			// radDupes
			// 
			this.radDupes.Checked = true;
			resources.ApplyResources(this.radDupes, "radDupes");
			this.radDupes.Name = "radDupes";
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
			resources.ApplyResources(this.cmdCancel, "cmdCancel");
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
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
			// frmDupeSearchOptions
			// 
			this.AcceptButton = this.cmdOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cmdCancel;
			this.Controls.Add(this.cmdHelp);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.uiGroupBox1);
			this.Controls.Add(this.ucThresholds1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmDupeSearchOptions";
			this.ShowInTaskbar = false;
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBox1)).EndInit();
			this.uiGroupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		public double Threshold
		{
			set { ucThresholds1.Threshold = value; }
			get { return ucThresholds1.Threshold; }
		}
		public double ClusterThreshold
		{
			set { ucThresholds1.ClusterThreshold = value; }
			get { return ucThresholds1.ClusterThreshold; }
		}
		/// <summary>
		/// On set, any value other than DupesOnly checks the all-records button, so on get an
		/// unexpected input comes back as AllRecords.
		/// </summary>
		public VALSANO.FuzzyDupesNet.DupeReturnResults DupeSearchOption
		{
			get { 
				if (radDupes.Checked)
					return DupeReturnResults.DupesOnly;
				return DupeReturnResults.AllRecords;
			}
			set {
				if (value == DupeReturnResults.DupesOnly) radDupes.Checked = true;
				else  radAllRecords.Checked = true;
			}

		}

		public frmDupeSearchOptions()
		{
			InitializeComponent();
		}
		private void cmdOK_Click(object sender, EventArgs e)
		{
			bOK = true;
			this.Close();
		}

		private void cmdHelp_Click(object sender, EventArgs e)
		{
			modHelp.ShowHelp(modHelp.HelpKeys.CTX_DupeCheck);

		}
	}
}

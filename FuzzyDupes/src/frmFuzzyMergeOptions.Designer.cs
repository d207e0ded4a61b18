namespace FuzzyDupes
{
    partial class frmFuzzyMergeOptions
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFuzzyMergeOptions));
            this.cmdHelp = new Janus.Windows.EditControls.UIButton();
            this.cmdCancel = new Janus.Windows.EditControls.UIButton();
            this.cmdOK = new Janus.Windows.EditControls.UIButton();
            this.uiGroupBox1 = new Janus.Windows.EditControls.UIGroupBox();
            this.radMergeClean = new Janus.Windows.EditControls.UIRadioButton();
            this.radMergeDupes = new Janus.Windows.EditControls.UIRadioButton();
            this.radMergeAll = new Janus.Windows.EditControls.UIRadioButton();
            this.radMergeNew = new Janus.Windows.EditControls.UIRadioButton();
            this.ucThresholds1 = new ucThresholds();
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
            // uiGroupBox1
            // 
            this.uiGroupBox1.Controls.Add(this.radMergeClean);
            this.uiGroupBox1.Controls.Add(this.radMergeDupes);
            this.uiGroupBox1.Controls.Add(this.radMergeAll);
            this.uiGroupBox1.Controls.Add(this.radMergeNew);
            resources.ApplyResources(this.uiGroupBox1, "uiGroupBox1");
            this.uiGroupBox1.Name = "uiGroupBox1";
            // 
            // radMergeClean
            // 
            resources.ApplyResources(this.radMergeClean, "radMergeClean");
            this.radMergeClean.Name = "radMergeClean";
            this.radMergeClean.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            // 
            // radMergeDupes
            // 
            resources.ApplyResources(this.radMergeDupes, "radMergeDupes");
            this.radMergeDupes.Name = "radMergeDupes";
            this.radMergeDupes.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            // 
            // radMergeAll
            // 
            resources.ApplyResources(this.radMergeAll, "radMergeAll");
            this.radMergeAll.Name = "radMergeAll";
            this.radMergeAll.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            // 
            // radMergeNew
            // 
            this.radMergeNew.Checked = true;
            resources.ApplyResources(this.radMergeNew, "radMergeNew");
            this.radMergeNew.Name = "radMergeNew";
            this.radMergeNew.TabStop = true;
            this.radMergeNew.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            // 
            // ucThresholds1
            // 
            this.ucThresholds1.BackColor = System.Drawing.Color.Transparent;
            this.ucThresholds1.ClusterThreshold = 0.6666666666666666;
            resources.ApplyResources(this.ucThresholds1, "ucThresholds1");
            this.ucThresholds1.Name = "ucThresholds1";
            this.ucThresholds1.Threshold = 90d;
            // 
            // frmFuzzyMergeOptions
            // 
            this.AcceptButton = this.cmdOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.Controls.Add(this.ucThresholds1);
            this.Controls.Add(this.uiGroupBox1);
            this.Controls.Add(this.cmdHelp);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmFuzzyMergeOptions";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupBox1)).EndInit();
            this.uiGroupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private Janus.Windows.EditControls.UIButton cmdHelp;
        private Janus.Windows.EditControls.UIButton cmdCancel;
        private Janus.Windows.EditControls.UIButton cmdOK;
        private Janus.Windows.EditControls.UIGroupBox uiGroupBox1;
        public Janus.Windows.EditControls.UIRadioButton radMergeClean;
        public Janus.Windows.EditControls.UIRadioButton radMergeDupes;
        public Janus.Windows.EditControls.UIRadioButton radMergeAll;
        public Janus.Windows.EditControls.UIRadioButton radMergeNew;
        public ucThresholds ucThresholds1;
    }
}

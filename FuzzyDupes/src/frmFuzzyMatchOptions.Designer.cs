namespace FuzzyDupes
{
    partial class frmFuzzyMatchOptions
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFuzzyMatchOptions));
            this.cmdHelp = new Janus.Windows.EditControls.UIButton();
            this.cmdCancel = new Janus.Windows.EditControls.UIButton();
            this.cmdOK = new Janus.Windows.EditControls.UIButton();
            this.uiGroupBox1 = new Janus.Windows.EditControls.UIGroupBox();
            this.radMatchAll = new Janus.Windows.EditControls.UIRadioButton();
            this.radMatchPositive = new Janus.Windows.EditControls.UIRadioButton();
            this.radMatchNegative = new Janus.Windows.EditControls.UIRadioButton();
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
            this.uiGroupBox1.Controls.Add(this.radMatchAll);
            this.uiGroupBox1.Controls.Add(this.radMatchPositive);
            this.uiGroupBox1.Controls.Add(this.radMatchNegative);
            resources.ApplyResources(this.uiGroupBox1, "uiGroupBox1");
            this.uiGroupBox1.Name = "uiGroupBox1";
            // 
            // radMatchAll
            // 
            resources.ApplyResources(this.radMatchAll, "radMatchAll");
            this.radMatchAll.Name = "radMatchAll";
            this.radMatchAll.TabStop = false;
            this.radMatchAll.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            // 
            // radMatchPositive
            // 
            resources.ApplyResources(this.radMatchPositive, "radMatchPositive");
            this.radMatchPositive.Name = "radMatchPositive";
            this.radMatchPositive.TabStop = false;
            this.radMatchPositive.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            // 
            // radMatchNegative
            // 
            this.radMatchNegative.Checked = true;
            resources.ApplyResources(this.radMatchNegative, "radMatchNegative");
            this.radMatchNegative.Name = "radMatchNegative";
            this.radMatchNegative.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            // 
            // ucThresholds1
            // 
            this.ucThresholds1.BackColor = System.Drawing.Color.Transparent;
            this.ucThresholds1.ClusterThreshold = 0.6666666666666666;
            resources.ApplyResources(this.ucThresholds1, "ucThresholds1");
            this.ucThresholds1.Name = "ucThresholds1";
            this.ucThresholds1.Threshold = 90d;
            // 
            // frmFuzzyMatchOptions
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
            this.Name = "frmFuzzyMatchOptions";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupBox1)).EndInit();
            this.uiGroupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private Janus.Windows.EditControls.UIButton cmdHelp;
        private Janus.Windows.EditControls.UIButton cmdCancel;
        private Janus.Windows.EditControls.UIButton cmdOK;
        private Janus.Windows.EditControls.UIGroupBox uiGroupBox1;
        public Janus.Windows.EditControls.UIRadioButton radMatchAll;
        public Janus.Windows.EditControls.UIRadioButton radMatchPositive;
        public Janus.Windows.EditControls.UIRadioButton radMatchNegative;
        public ucThresholds ucThresholds1;
    }
}

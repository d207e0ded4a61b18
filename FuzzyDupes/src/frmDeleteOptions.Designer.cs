namespace FuzzyDupes
{
    partial class frmDeleteOptions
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDeleteOptions));
            this.cmdHelp = new Janus.Windows.EditControls.UIButton();
            this.cmdCancel = new Janus.Windows.EditControls.UIButton();
            this.cmdOK = new Janus.Windows.EditControls.UIButton();
            this.radDeleteList = new Janus.Windows.EditControls.UIRadioButton();
            this.radDeletePhysical = new Janus.Windows.EditControls.UIRadioButton();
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
            // radDeleteList
            // 
            this.radDeleteList.Checked = true;
            resources.ApplyResources(this.radDeleteList, "radDeleteList");
            this.radDeleteList.Name = "radDeleteList";
            this.radDeleteList.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            // 
            // radDeletePhysical
            // 
            resources.ApplyResources(this.radDeletePhysical, "radDeletePhysical");
            this.radDeletePhysical.Name = "radDeletePhysical";
            this.radDeletePhysical.TabStop = false;
            this.radDeletePhysical.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            // 
            // frmDeleteOptions
            // 
            this.AcceptButton = this.cmdOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.Controls.Add(this.radDeletePhysical);
            this.Controls.Add(this.radDeleteList);
            this.Controls.Add(this.cmdHelp);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDeleteOptions";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }

        private Janus.Windows.EditControls.UIButton cmdHelp;
        private Janus.Windows.EditControls.UIButton cmdCancel;
        private Janus.Windows.EditControls.UIButton cmdOK;
        public Janus.Windows.EditControls.UIRadioButton radDeleteList;
        public Janus.Windows.EditControls.UIRadioButton radDeletePhysical;
    }
}

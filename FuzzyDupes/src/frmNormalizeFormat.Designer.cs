namespace FuzzyDupes
{
    partial class frmNormalizeFormat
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmNormalizeFormat));
            this.cmdCancel = new Janus.Windows.EditControls.UIButton();
            this.cmdOK = new Janus.Windows.EditControls.UIButton();
            this.label1 = new System.Windows.Forms.Label();
            this.txtFormatName = new Janus.Windows.GridEX.EditControls.EditBox();
            this.chkRequiresStandard = new Janus.Windows.EditControls.UICheckBox();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            this.cmdCancel.AccessibleDescription = null;
            this.cmdCancel.AccessibleName = null;
            resources.ApplyResources(this.cmdCancel, "cmdCancel");
            this.cmdCancel.BackgroundImage = null;
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Font = null;
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            // 
            // cmdOK
            // 
            this.cmdOK.AccessibleDescription = null;
            this.cmdOK.AccessibleName = null;
            resources.ApplyResources(this.cmdOK, "cmdOK");
            this.cmdOK.BackgroundImage = null;
            this.cmdOK.Font = null;
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Font = null;
            this.label1.Name = "label1";
            // 
            // txtFormatName
            // 
            this.txtFormatName.AccessibleDescription = null;
            this.txtFormatName.AccessibleName = null;
            resources.ApplyResources(this.txtFormatName, "txtFormatName");
            this.txtFormatName.BackgroundImage = null;
            this.txtFormatName.Font = null;
            this.txtFormatName.Image = null;
            this.txtFormatName.Name = "txtFormatName";
            this.txtFormatName.VisualStyle = Janus.Windows.GridEX.VisualStyle.VS2005;
            // 
            // chkRequiresStandard
            // 
            this.chkRequiresStandard.AccessibleDescription = null;
            this.chkRequiresStandard.AccessibleName = null;
            resources.ApplyResources(this.chkRequiresStandard, "chkRequiresStandard");
            this.chkRequiresStandard.BackgroundImage = null;
            this.chkRequiresStandard.Checked = true;
            this.chkRequiresStandard.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkRequiresStandard.Font = null;
            this.chkRequiresStandard.Icon = null;
            this.chkRequiresStandard.Image = null;
            this.chkRequiresStandard.Name = "chkRequiresStandard";
            // 
            // frmNormalizeFormat
            // 
            this.AcceptButton = this.cmdOK;
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.CancelButton = this.cmdCancel;
            this.Controls.Add(this.chkRequiresStandard);
            this.Controls.Add(this.txtFormatName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmNormalizeFormat";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Janus.Windows.EditControls.UIButton cmdCancel;
        private Janus.Windows.EditControls.UIButton cmdOK;
        private System.Windows.Forms.Label label1;
        public Janus.Windows.GridEX.EditControls.EditBox txtFormatName;
        public Janus.Windows.EditControls.UICheckBox chkRequiresStandard;
    }
}

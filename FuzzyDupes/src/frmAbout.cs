/*
 * About dialog. The layout built by InitializeComponent is filled in at construction with the
 * version of the assembly that holds modGlobal and with licence details. Clicking the link label
 * opens its own text as a URL.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using KS.VisualStyles;

namespace FuzzyDupes
{
    public class frmAbout : VistaWindow
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.PictureBox pictureBox1;
        private Janus.Windows.EditControls.UIGroupBox uiGroupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.Label lblLicense;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.LinkLabel lblKSURL;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private Janus.Windows.EditControls.UIButton cmdClose;
        private System.Windows.Forms.Label lblBarallelEdition;

        /// <summary>
        /// Disposes the designer's component container before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form Designer generierter Code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAbout));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.uiGroupBox1 = new Janus.Windows.EditControls.UIGroupBox();
            this.cmdClose = new Janus.Windows.EditControls.UIButton();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.lblLicense = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblKSURL = new System.Windows.Forms.LinkLabel();
            this.lblBarallelEdition = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupBox1)).BeginInit();
            this.uiGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::FuzzyDupes.Properties.Resources.about;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // uiGroupBox1
            // 
            this.uiGroupBox1.Controls.Add(this.cmdClose);
            this.uiGroupBox1.Controls.Add(this.label5);
            this.uiGroupBox1.Controls.Add(this.label4);
            this.uiGroupBox1.FrameStyle = Janus.Windows.EditControls.FrameStyle.Bottom;
            resources.ApplyResources(this.uiGroupBox1, "uiGroupBox1");
            this.uiGroupBox1.Name = "uiGroupBox1";
            this.uiGroupBox1.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
            // 
            // cmdClose
            // 
            this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.cmdClose, "cmdClose");
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.MaximumSize = new System.Drawing.Size(280, 0);
            this.label5.Name = "label5";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // lblVersion
            // 
            resources.ApplyResources(this.lblVersion, "lblVersion");
            this.lblVersion.Name = "lblVersion";
            // 
            // lblLicense
            // 
            resources.ApplyResources(this.lblLicense, "lblLicense");
            this.lblLicense.MaximumSize = new System.Drawing.Size(228, 0);
            this.lblLicense.MinimumSize = new System.Drawing.Size(228, 0);
            this.lblLicense.Name = "lblLicense";
            this.lblLicense.UseMnemonic = false;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // lblKSURL
            // 
            resources.ApplyResources(this.lblKSURL, "lblKSURL");
            this.lblKSURL.Name = "lblKSURL";
            this.lblKSURL.TabStop = true;
            this.lblKSURL.UseMnemonic = false;
            this.lblKSURL.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lblKSURL.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblKSURL_LinkClicked);
            // 
            // lblBarallelEdition
            // 
            resources.ApplyResources(this.lblBarallelEdition, "lblBarallelEdition");
            this.lblBarallelEdition.Name = "lblBarallelEdition";
            // 
            // frmAbout
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdClose;
            this.Controls.Add(this.lblBarallelEdition);
            this.Controls.Add(this.lblKSURL);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lblLicense);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.uiGroupBox1);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAbout";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupBox1)).EndInit();
            this.uiGroupBox1.ResumeLayout(false);
            this.uiGroupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        public frmAbout()
        {
            InitializeComponent();
            System.Reflection.Assembly ExecAssembly = typeof(modGlobal).Assembly;
            System.Version ExecVersion = ExecAssembly.GetName().Version;
            // The version shows as Major.Minor.Build, and the revision is appended only when it is
            // above zero, e.g. "2.1.5 - Revision 3".
            string strVersion = ExecVersion.Major + "." + ExecVersion.Minor + "." + ExecVersion.Build;
            if (ExecVersion.Revision > 0)
            {
                strVersion += " - Revision " + ExecVersion.Revision;
            }
            lblVersion.Text = "Version " + strVersion;

            // The version suffix from modGlobal is appended only when it is not empty.
            if (modGlobal.VersionZusatz != "")
            {
                lblVersion.Text += " " + modGlobal.VersionZusatz;
            }

            if (modGlobal.bLicensed)
            {
                // Licensed copies append the user name to the resource text. Otherwise the text is
                // replaced by 30 minus modLicense.DaysRun(), so 12 days run gives "Demo Version,
                // 18 " plus the DaysLeft resource.
                lblLicense.Text += " " + modGlobal.LicUser;
            }
            else
            {
                lblLicense.Text = "Demo Version, " + (30 - modLicense.DaysRun()).ToString() + " " + FuzzyDupes.Properties.Resources.DaysLeft;
            }
        }

        private void lblKSURL_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The link's displayed text is itself used as the URL.
            modGlobal.OpenURL(lblKSURL.Text);
        }
    }
}

/*
 * Shows a modal dialog where the user types a connection string, and reports whether it was
 * confirmed with OK. GetConnectionString fills the text box with the last accepted value, blocks
 * until the dialog closes and returns the flag. The OK handler trims the text, stores it and sets
 * the flag. Cancel closes the form through CancelButton and leaves both untouched.
 */
using System;
using System.Windows.Forms;
using KS.VisualStyles;

namespace VALSANO.UniversalDB
{
    /// <summary>
    /// Asks for the OLE DB connection string of a data link, e.g.
    /// "Provider=MSDASQL;DSN=Adressen" or "Provider=MSDASQL;Driver={PostgreSQL Unicode};Server=...;Database=...".
    /// </summary>
    public class clsDatalinkDialog : VistaWindow
    {
        private bool bOK;
        /// <summary>
        /// Last accepted, trimmed text; it starts empty, so the first showing has an empty box.
        /// </summary>
        private string pConnectionString = "";

        private System.ComponentModel.IContainer components;
        internal System.Windows.Forms.Label label1;
        internal System.Windows.Forms.TextBox txtConnectionString;
        internal Janus.Windows.EditControls.UIButton cmdOK;
        internal Janus.Windows.EditControls.UIButton cmdCancel;

        public clsDatalinkDialog()
        {
            InitializeComponent();
        }

        public string ConnectionString
        {
            get { return pConnectionString; }
        }

        /// <summary>
        /// Shows the dialog modal to the window with this handle (IntPtr.Zero: none). False when
        /// it is canceled.
        /// </summary>
        public bool GetConnectionString(IntPtr ParentHwnd)
        {
            // Filling the box with the previous value lets a later call edit what was entered
            // before.
            txtConnectionString.Text = pConnectionString;
            ShowDialog(Control.FromHandle(ParentHwnd));
            return bOK;
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            // After trimming, leading and trailing blanks never reach ConnectionString.
            pConnectionString = txtConnectionString.Text.Trim();
            bOK = true;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(clsDatalinkDialog));
            label1 = new System.Windows.Forms.Label();
            txtConnectionString = new System.Windows.Forms.TextBox();
            cmdOK = new Janus.Windows.EditControls.UIButton();
            cmdCancel = new Janus.Windows.EditControls.UIButton();
            SuspendLayout();
            //
            // label1
            //
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            //
            // txtConnectionString
            //
            resources.ApplyResources(txtConnectionString, "txtConnectionString");
            txtConnectionString.Name = "txtConnectionString";
            //
            // cmdOK
            //
            resources.ApplyResources(cmdOK, "cmdOK");
            cmdOK.Name = "cmdOK";
            cmdOK.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
            cmdOK.Click += new EventHandler(cmdOK_Click);
            //
            // cmdCancel
            //
            cmdCancel.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(cmdCancel, "cmdCancel");
            cmdCancel.Name = "cmdCancel";
            cmdCancel.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
            //
            // clsDatalinkDialog
            //
            AcceptButton = cmdOK;
            resources.ApplyResources(this, "$this");
            CancelButton = cmdCancel;
            Controls.Add(label1);
            Controls.Add(txtConnectionString);
            Controls.Add(cmdOK);
            Controls.Add(cmdCancel);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "clsDatalinkDialog";
            ShowInTaskbar = false;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}

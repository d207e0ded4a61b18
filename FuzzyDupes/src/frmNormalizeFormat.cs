/*
 * Dialog for entering a format name and a RequiresStandard flag. It starts in new mode, and
 * SetEditmode prefills it for editing. OK sets bOK only after IsValid accepts the name.
 */
using System;
using System.Windows.Forms;
using FuzzyDupes.Properties;
using KS.VisualStyles;
using Janus.Windows.GridEX.EditControls;
using Janus.Windows.EditControls;

namespace FuzzyDupes
{
    public partial class frmNormalizeFormat : KS.VisualStyles.VistaWindow
    {
        /// <summary>
        /// Stays true until SetEditmode runs, so callers can tell a new entry from an edit.
        /// </summary>
        public bool bNewMode = true;

        public frmNormalizeFormat()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only an exactly empty name is rejected; a name made of spaces passes.
        /// </summary>
        private bool IsValid()
        {
            if (txtFormatName.Text == "")
            {
                modGlobal.ErrMsgBox(Resources.NormalizeEnterFormat);
                txtFormatName.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Call before showing the dialog: it fills both controls, changes the title, and clears
        /// bNewMode.
        /// </summary>
        public void SetEditmode(string FormatName, bool RequiresStandard)
        {
            this.txtFormatName.Text = FormatName;
            this.chkRequiresStandard.Checked = RequiresStandard;
            this.Text = Resources.EditNormalizeFormat;
            bNewMode = false;
        }
        public bool bOK;

        /// <summary>
        /// When validation fails, the dialog stays open and bOK stays false.
        /// </summary>
        private void cmdOK_Click(object sender, EventArgs e)
        {
            if (!IsValid()) return;
            bOK = true;
            this.Close();
        }
    }
}

/*
 * Delete-options dialog with two public radio buttons, radDeleteList checked by default; only OK
 * sets bOK, and callers read bOK and the radio states after it closes.
 */
using System;
using System.Windows.Forms;
using FuzzyDupes.Properties;
using KS.VisualStyles;

namespace FuzzyDupes
{
    public partial class frmDeleteOptions : KS.VisualStyles.VistaWindow
    {
        /// <summary>
        /// Stays false on Cancel or on closing the window.
        /// </summary>
        public bool bOK;        
        public frmDeleteOptions()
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
            modHelp.ShowHelp(modHelp.HelpKeys.CTX_DeleteOptions);
        }

    }
}

/*
 * Merge-options dialog exposing four radio buttons (radMergeNew checked by default) and a
 * thresholds control preset to 90 and 0.6666…; only OK sets bOK, which callers check before
 * reading the choices.
 */
using System;
using System.Windows.Forms;
using FuzzyDupes.Properties;
using KS.VisualStyles;

namespace FuzzyDupes
{
    public partial class frmFuzzyMergeOptions : KS.VisualStyles.VistaWindow
    {
        public frmFuzzyMergeOptions()
        {
            InitializeComponent();
        }

        public bool bOK;
        
        private void cmdOK_Click(object sender, EventArgs e)
        {
            bOK = true;
            this.Close();
        }

        private void cmdHelp_Click(object sender, EventArgs e)
        {
            modHelp.ShowHelp(modHelp.HelpKeys.CTX_ImportOptions);
        }


    }
}

/*
 * Match-options dialog exposing three radio buttons (radMatchNegative checked by default) and a
 * thresholds control preset to 90 and 0.6666…; callers check bOK, which only OK sets, before
 * reading them.
 */
using System;
using System.Windows.Forms;
using FuzzyDupes.Properties;
using KS.VisualStyles;

namespace FuzzyDupes
{
    public partial class frmFuzzyMatchOptions : KS.VisualStyles.VistaWindow
    {
        public bool bOK = false;
        public frmFuzzyMatchOptions()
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
            modHelp.ShowHelp(modHelp.HelpKeys.CTX_RobinsonOptions);
        }
    }
}

using System;
using System.Windows.Forms;

namespace VALSANO.FuzzyDupesNet
{
    /// <summary>
    /// Progress of a running search. FuzzyDupes hooks the Cancel button and the timer, which
    /// updates the bar and closes the window when the search has ended.
    /// </summary>
    internal partial class frmProgress : Form
    {
        public frmProgress()
        {
            InitializeComponent();
            this.Text = modGlobal.DialogTitle;
        }

        public void SetProgress(Int32 done, Int32 total)
        {
            this.pbProgress.Maximum = Math.Max(total, 1);
            this.pbProgress.Value = Math.Min(done, this.pbProgress.Maximum);
        }
    }
}

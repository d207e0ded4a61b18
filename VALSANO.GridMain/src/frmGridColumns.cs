using System;

namespace VALSANO.GridMain;

/// <summary>
/// Lists the grid's columns as CSVExportColumnItem, to check the ones to show or to export.
/// </summary>
public partial class frmGridColumns : KS.VisualStyles.VistaWindow {
    public bool bOK;

    public frmGridColumns() {
        InitializeComponent();
    }

    /// <summary>
    /// bOK stays false when the dialog is closed any other way than with OK.
    /// </summary>
    private void cmdOK_Click(object sender, EventArgs e) {
        bOK = true;
        Close();
    }
}

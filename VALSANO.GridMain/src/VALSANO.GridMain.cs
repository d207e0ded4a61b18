/*
 * Reads rows out of a KSGridMain and provides three modal dialogs used around it: a concurrency
 * prompt, a search prompt and print options. clsGridRowEnumerator keeps its own cursor and EOF
 * flag over one of three sources: the grid's underlying DataTable, its visible grid rows or its
 * selected items. In every mode it hands back DataRow objects. InitRead must run before Read or
 * the table property, because both rely on the grid it stores. Each dialog signals acceptance only
 * through its public bOK flag, which its confirm button handlers set just before closing. Callers
 * show the form modally and then inspect bOK and the form's properties or controls.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using Janus.Windows.GridEX.EditControls;

namespace VALSANO.GridMain;

#region subclasses

/// <summary>
/// Forward-only reader over a grid's rows. Call InitRead first, then call Read until EOF is true.
/// </summary>
public class clsGridRowEnumerator {
    /// <summary>
    /// AllRecords walks the DataTable itself. VisibleRecords and SelectedRecords walk grid rows and
    /// skip any row whose RowType is not Record.
    /// </summary>
    public enum GridReaderModes {
        AllRecords = 0,
        VisibleRecords,
        SelectedRecords
    }

    private KSGridMain pGrid;
    private GridReaderModes pReaderMode;
    private bool bEOF;
    /// <summary>
    /// In the grid modes this indexes GetRow or SelectedItems and points at the next row Read
    /// returns. In AllRecords it only counts reads, so EOF comes after pRecordCount calls. Example:
    /// a table of 2 rows moves it to 1, then 2, with EOF after the second Read.
    /// </summary>
    private int pRowPosition;
    private int pRecordCount;
    private DataView vw;
    private DataTable tbl;
    /// <summary>
    /// Set only in AllRecords mode, where Read advances it with MoveNext.
    /// </summary>
    private IEnumerator ENU;

    /// <summary>
    /// Loaded lazily from the grid's DataView. It needs a grid, so read it only after InitRead.
    /// </summary>
    public DataTable table {
        // Once tbl is set it is kept, so a later InitRead in a grid mode does not refresh it. Only
        // InitRead in AllRecords mode reassigns it.
        get {
            if (tbl is null) {
                vw = (DataView)pGrid.GRD.DataSource;
                tbl = vw.Table;
            }
            return tbl;
        }
    }

    public bool EOF => bEOF;

    /// <summary>
    /// In the grid modes this is the number of grid rows or selected items, group rows included,
    /// not the number of records Read will return.
    /// </summary>
    public int RecordCount {
        get {
            return pRecordCount;
        }
    }

    /// <summary>
    /// Can be called again to restart. It resets the position and EOF, then sets the count and
    /// first position for the chosen mode.
    /// </summary>
    public void InitRead(KSGridMain Grid, GridReaderModes ReaderMode) {
        pGrid = Grid;
        pReaderMode = ReaderMode;
        bEOF = false;
        pRowPosition = 0;

        switch (pReaderMode) {
            // Reads the underlying DataTable directly, so the grid's filter and sort order do not
            // apply. DataTable.Rows also holds rows marked Deleted until changes are accepted.
            case GridReaderModes.AllRecords:
                // The grid's DataSource must be a DataView, or this cast throws.
                vw = (DataView)pGrid.GRD.DataSource;
                tbl = vw.Table;
                // Reset places the enumerator before the first row, so the first MoveNext in Read
                // yields row 0.
                ENU = tbl.Rows.GetEnumerator();
                ENU.Reset();
                pRecordCount = tbl.Rows.Count;
                if (pRecordCount <= 0) {
                    bEOF = true;
                    return;
                }
                break;
            case GridReaderModes.VisibleRecords:
                pRecordCount = pGrid.GRD.RowCount;
                if (pRecordCount == 0) {
                    bEOF = true;
                    return;
                }
                // RowCount also counts non-record rows such as group headers, so skip ahead to the
                // first real record; if there is none, the reader starts at EOF.
                while (pRowPosition < RecordCount && pGrid.GRD.GetRow(pRowPosition).RowType != RowType.Record) {
                    pRowPosition += 1;
                }
                if (pRowPosition >= pRecordCount) {
                    bEOF = true;
                    return;
                }
                break;
            case GridReaderModes.SelectedRecords:
                pRecordCount = pGrid.GRD.SelectedItems.Count;
                if (pRecordCount == 0) {
                    bEOF = true;
                    return;
                }
                // Same skip as VisibleRecords, but it indexes SelectedItems, so records come back
                // in the order of that collection.
                while (pRowPosition < RecordCount && pGrid.GRD.SelectedItems[pRowPosition].GetRow().RowType != RowType.Record) {
                    pRowPosition += 1;
                }
                if (pRowPosition >= pRecordCount) {
                    bEOF = true;
                    return;
                }
                break;
        }
    }

    /// <summary>
    /// Call only while EOF is false. In the grid modes the row at pRowPosition is read without a
    /// bounds check.
    /// </summary>
    public DataRow Read() {
        DataRow funcResult = null;
        DataRowView drvRow = null;
        switch (pReaderMode) {
            case GridReaderModes.AllRecords:
                // When MoveNext returns false, Read returns null. EOF is still decided by the
                // position check below.
                if (ENU.MoveNext()) {
                    funcResult = (DataRow)ENU.Current;
                }
                else {
                    funcResult = null;
                }
                pRowPosition += 1;
                break;
            case GridReaderModes.VisibleRecords:
                // DataRowView.Row maps the grid row back to its underlying DataRow, so callers
                // always receive table rows.
                drvRow = (DataRowView)pGrid.GRD.GetRow(pRowPosition).DataRow;
                funcResult = drvRow.Row;
                pRowPosition += 1;
                // Continuing the example: after reading row 1 the position moves to 2, a record,
                // so the loop stops. The next Read returns row 2, moves to 3 and sets EOF.
                while (pRowPosition < RecordCount && pGrid.GRD.GetRow(pRowPosition).RowType != RowType.Record) {
                    pRowPosition += 1;
                }
                break;
            case GridReaderModes.SelectedRecords:
                // Here pRowPosition indexes SelectedItems, not grid rows. Each item's GetRow gives
                // the grid row whose DataRow is cast to DataRowView.
                drvRow = (DataRowView)pGrid.GRD.SelectedItems[pRowPosition].GetRow().DataRow;
                funcResult = drvRow.Row;
                pRowPosition += 1;
                while (pRowPosition < RecordCount && pGrid.GRD.SelectedItems[pRowPosition].GetRow().RowType != RowType.Record) {
                    pRowPosition += 1;
                }
                break;
        }
        // For the grid modes, EOF is set once no record remains after the skip. For AllRecords, it
        // is set after the last table row has been returned.
        if (pRowPosition >= pRecordCount) {
            bEOF = true;
        }
        return funcResult;
    }
}
#endregion

#region forms
/// <summary>
/// The constructor leaves label and button visibility to the designer resources. Only the
/// ConcurrencyMethod setter aligns them, so set it before showing the form.
/// </summary>
public class frmConcurrencyMsg : KS.VisualStyles.VistaWindow {

    public enum ConcurrencyMethods {
        ccmUpdated = 0,
        ccmDeleted = 1
    }

    #region local variables

    /// <summary>
    /// Set to true by Save or New and never cleared by this form, so read it from a fresh instance
    /// after it closes.
    /// </summary>
    public bool bOK;

    private ConcurrencyMethods pConcurrencyMethod;
    #endregion

    private System.ComponentModel.Container components;
    internal System.Windows.Forms.Label lblUpdated;
    internal Janus.Windows.EditControls.UIButton cmdSave;
    internal Janus.Windows.EditControls.UIButton cmdCancel;
    internal Janus.Windows.EditControls.UIButton cmdNew;
    internal System.Windows.Forms.Label lblDeleted;

    #region properties

    /// <summary>
    /// Shows only the label and button that fit the case: Save for an updated record, New for a
    /// deleted one.
    /// </summary>
    public ConcurrencyMethods ConcurrencyMethod {
        get { return pConcurrencyMethod; }
        set {
            pConcurrencyMethod = value;
            lblDeleted.Visible = ConcurrencyMethod == ConcurrencyMethods.ccmDeleted;
            lblUpdated.Visible = ConcurrencyMethod == ConcurrencyMethods.ccmUpdated;
            cmdSave.Visible = ConcurrencyMethod == ConcurrencyMethods.ccmUpdated;
            cmdNew.Visible = ConcurrencyMethod == ConcurrencyMethods.ccmDeleted;
        }
    }
    #endregion

    #region form events

    public frmConcurrencyMsg() {
        InitializeComponent();
    }

    protected override void Dispose(bool disposing) {
        if (disposing && components != null) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    [System.Diagnostics.DebuggerStepThrough]
    private void InitializeComponent()
    {
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(frmConcurrencyMsg));
        this.lblUpdated = new System.Windows.Forms.Label();
        this.cmdSave = new Janus.Windows.EditControls.UIButton();
        this.cmdCancel = new Janus.Windows.EditControls.UIButton();
        this.cmdNew = new Janus.Windows.EditControls.UIButton();
        this.lblDeleted = new System.Windows.Forms.Label();
        this.SuspendLayout();
        // 
        // lblUpdated
        // 
        resources.ApplyResources(this.lblUpdated, "lblUpdated");
        this.lblUpdated.Name = "lblUpdated";
        this.lblUpdated.UseMnemonic = false;
        // 
        // cmdSave
        // 
        resources.ApplyResources(this.cmdSave, "cmdSave");
        this.cmdSave.Name = "cmdSave";
        this.cmdSave.VisualStyle = Janus.Windows.UI.VisualStyle.VS2005;
        this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
        // 
        // cmdCancel
        // 
        this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        resources.ApplyResources(this.cmdCancel, "cmdCancel");
        this.cmdCancel.Name = "cmdCancel";
        this.cmdCancel.VisualStyle = Janus.Windows.UI.VisualStyle.VS2005;
        // 
        // cmdNew
        // 
        resources.ApplyResources(this.cmdNew, "cmdNew");
        this.cmdNew.Name = "cmdNew";
        this.cmdNew.VisualStyle = Janus.Windows.UI.VisualStyle.VS2005;
        this.cmdNew.Click += new System.EventHandler(this.cmdNew_Click);
        // 
        // lblDeleted
        // 
        resources.ApplyResources(this.lblDeleted, "lblDeleted");
        this.lblDeleted.Name = "lblDeleted";
        this.lblDeleted.UseMnemonic = false;
        // 
        // frmConcurrencyMsg
        // 
        resources.ApplyResources(this, "$this");
        this.CancelButton = this.cmdCancel;
        this.Controls.Add(this.cmdCancel);
        this.Controls.Add(this.cmdNew);
        this.Controls.Add(this.cmdSave);
        this.Controls.Add(this.lblUpdated);
        this.Controls.Add(this.lblDeleted);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "frmConcurrencyMsg";
        this.ShowInTaskbar = false;
        this.ResumeLayout(false);
    }

    /// <summary>
    /// Save and New both set bOK. The caller tells them apart by ConcurrencyMethod. Cancel closes
    /// through CancelButton and leaves bOK false.
    /// </summary>
    private void cmdSave_Click(object sender, EventArgs e) {
        bOK = true;
        Close();
    }

    private void cmdNew_Click(object sender, EventArgs e) {
        bOK = true;
        Close();
    }
    #endregion
}

/// <summary>
/// Collects a search text, one of three match options and a case-sensitivity flag. No property
/// exposes the text, so code in the same assembly reads txtSearch after bOK is true.
/// </summary>
public class frmGridSearchDlg : KS.VisualStyles.VistaWindow {
    public bool bOK;

    private System.ComponentModel.Container components;
    internal Janus.Windows.EditControls.UIButton cmdCancel;
    internal System.Windows.Forms.Label Label1;
    internal Janus.Windows.GridEX.EditControls.EditBox txtSearch;
    internal Janus.Windows.EditControls.UIGroupBox UiGroupBox1;
    internal Janus.Windows.EditControls.UIButton cmdOK;
    internal Janus.Windows.EditControls.UIRadioButton optSearch1;
    internal Janus.Windows.EditControls.UIRadioButton optSearch2;
    internal Janus.Windows.EditControls.UIRadioButton optSearch3;
    internal Janus.Windows.EditControls.UICheckBox chkOptCaseSensitive;

    /// <summary>
    /// Values start at 1, so default(SearchOptions) is 0 and matches no option.
    /// </summary>
    public enum SearchOptions {
        soImFeld = 1,
        soFeldAnfang,
        soGanzesFeld
    }

    #region properties

    /// <summary>
    /// Checks the first two buttons in order and falls back to soGanzesFeld, so the getter returns
    /// that value even when no button is checked. The designer checks optSearch1 by default.
    /// </summary>
    public SearchOptions SearchOption {
        get {
            SearchOptions funcResult = default;

            if (optSearch1.Checked) {
                funcResult = SearchOptions.soImFeld;
            }
            else if (optSearch2.Checked) {
                funcResult = SearchOptions.soFeldAnfang;
            }
            else {
                funcResult = SearchOptions.soGanzesFeld;
            }

            return funcResult;
        }
        set {
            // A value outside the three options leaves the radio buttons as they are.
            switch (value) {
                case SearchOptions.soImFeld:
                    optSearch1.Checked = true;
                    break;
                case SearchOptions.soFeldAnfang:
                    optSearch2.Checked = true;
                    break;
                case SearchOptions.soGanzesFeld:
                    optSearch3.Checked = true;
                    break;
            }
        }
    }


    /// <summary>
    /// Reads and writes the check box directly, so the value reflects the user's current choice
    /// while the form is open.
    /// </summary>
    public bool CaseSensitive {
        get {
            return chkOptCaseSensitive.Checked;
        }
        set {
            chkOptCaseSensitive.Checked = value;
        }
    }
    #endregion

    /// <summary>
    /// Used as the caption of the message box that IsValid shows for an empty search text.
    /// </summary>
    public string DialogTitle = "VALSANO-Grid";
    #region form events

    public frmGridSearchDlg() {
        InitializeComponent();
    }

    protected override void Dispose(bool disposing) {
        if (disposing && components != null) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    [System.Diagnostics.DebuggerStepThrough]
    private void InitializeComponent()
    {
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGridSearchDlg));
        this.cmdOK = new Janus.Windows.EditControls.UIButton();
        this.cmdCancel = new Janus.Windows.EditControls.UIButton();
        this.Label1 = new System.Windows.Forms.Label();
        this.txtSearch = new Janus.Windows.GridEX.EditControls.EditBox();
        this.UiGroupBox1 = new Janus.Windows.EditControls.UIGroupBox();
        this.optSearch3 = new Janus.Windows.EditControls.UIRadioButton();
        this.optSearch2 = new Janus.Windows.EditControls.UIRadioButton();
        this.optSearch1 = new Janus.Windows.EditControls.UIRadioButton();
        this.chkOptCaseSensitive = new Janus.Windows.EditControls.UICheckBox();
        ((System.ComponentModel.ISupportInitialize)(this.UiGroupBox1)).BeginInit();
        this.UiGroupBox1.SuspendLayout();
        this.SuspendLayout();
        // 
        // cmdOK
        // 
        resources.ApplyResources(this.cmdOK, "cmdOK");
        this.cmdOK.Name = "cmdOK";
        this.cmdOK.VisualStyle = Janus.Windows.UI.VisualStyle.VS2005;
        this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
        // 
        // cmdCancel
        // 
        this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        resources.ApplyResources(this.cmdCancel, "cmdCancel");
        this.cmdCancel.Name = "cmdCancel";
        this.cmdCancel.VisualStyle = Janus.Windows.UI.VisualStyle.VS2005;
        // 
        // Label1
        // 
        resources.ApplyResources(this.Label1, "Label1");
        this.Label1.Name = "Label1";
        // 
        // txtSearch
        // 
        resources.ApplyResources(this.txtSearch, "txtSearch");
        this.txtSearch.Name = "txtSearch";
        this.txtSearch.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
        this.txtSearch.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
        // 
        // UiGroupBox1
        // 
        this.UiGroupBox1.Controls.Add(this.optSearch3);
        this.UiGroupBox1.Controls.Add(this.optSearch2);
        this.UiGroupBox1.Controls.Add(this.optSearch1);
        resources.ApplyResources(this.UiGroupBox1, "UiGroupBox1");
        this.UiGroupBox1.Name = "UiGroupBox1";
        // 
        // optSearch3
        // 
        resources.ApplyResources(this.optSearch3, "optSearch3");
        this.optSearch3.Name = "optSearch3";
        this.optSearch3.VisualStyle = Janus.Windows.UI.VisualStyle.VS2005;
        // 
        // optSearch2
        // 
        resources.ApplyResources(this.optSearch2, "optSearch2");
        this.optSearch2.Name = "optSearch2";
        this.optSearch2.VisualStyle = Janus.Windows.UI.VisualStyle.VS2005;
        // 
        // optSearch1
        // 
        resources.ApplyResources(this.optSearch1, "optSearch1");
        this.optSearch1.Checked = true;
        this.optSearch1.Name = "optSearch1";
        this.optSearch1.TabStop = true;
        this.optSearch1.VisualStyle = Janus.Windows.UI.VisualStyle.VS2005;
        // 
        // chkOptCaseSensitive
        // 
        resources.ApplyResources(this.chkOptCaseSensitive, "chkOptCaseSensitive");
        this.chkOptCaseSensitive.Name = "chkOptCaseSensitive";
        this.chkOptCaseSensitive.VisualStyle = Janus.Windows.UI.VisualStyle.VS2005;
        // 
        // frmGridSearchDlg
        // 
        this.AcceptButton = this.cmdOK;
        resources.ApplyResources(this, "$this");
        this.CancelButton = this.cmdCancel;
        this.Controls.Add(this.chkOptCaseSensitive);
        this.Controls.Add(this.UiGroupBox1);
        this.Controls.Add(this.txtSearch);
        this.Controls.Add(this.cmdCancel);
        this.Controls.Add(this.cmdOK);
        this.Controls.Add(this.Label1);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "frmGridSearchDlg";
        this.ShowInTaskbar = false;
        ((System.ComponentModel.ISupportInitialize)(this.UiGroupBox1)).EndInit();
        this.UiGroupBox1.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    private bool IsValid() {
        // Only an empty string is rejected. Text made of spaces passes.
        if (txtSearch.Text == "") {
            modGlobal.ErrMsgBox(Properties.Resources.GRDSearch1, DialogTitle);
            txtSearch.Focus();
            return false;
        }
        return true;
    }

    /// <summary>
    /// bOK is set only for a non-empty search text. On failure the dialog stays open with focus in
    /// the text box.
    /// </summary>
    private void cmdOK_Click(object sender, EventArgs e) {
        if (!IsValid()) {
            return;
        }
        bOK = true;
        Close();
    }
    #endregion
}

/// <summary>
/// Holds one exportable column. The constructor stores both values as given, without checking for
/// null or empty strings.
/// </summary>
internal class CSVExportColumnItem {
    public string Caption = "";
    public string Key = "";

    public CSVExportColumnItem(string strCaption, string strKey) {
        Caption = strCaption;
        Key = strKey;
    }

    /// <summary>
    /// List controls show the caption, while Key keeps the column key for the export.
    /// </summary>
    public override string ToString() {
        return Caption;
    }
}

/// <summary>
/// Offers fit-to-page, repeat-headers and all-or-selection printing, with fit to page, repeat
/// headers and print all checked by default. It has no properties, so callers read the internal
/// controls after bOK is true.
/// </summary>
public class frmGridPrintOptions : KS.VisualStyles.VistaWindow {
    public bool bOK;

    private System.ComponentModel.Container components;
    internal Janus.Windows.EditControls.UIButton cmdCancel;
    internal Janus.Windows.EditControls.UIButton cmdOK;
    internal Janus.Windows.EditControls.UICheckBox optFitToPage;
    internal Janus.Windows.EditControls.UICheckBox optRepeatHeaders;
    internal Janus.Windows.EditControls.UIRadioButton optPrintAll;
    internal Janus.Windows.EditControls.UIRadioButton optPrintSelection;

    public frmGridPrintOptions() {
        InitializeComponent();
    }

    protected override void Dispose(bool disposing) {
        if (disposing && components != null) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    [System.Diagnostics.DebuggerStepThrough]
    private void InitializeComponent()
    {
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGridPrintOptions));
        this.cmdCancel = new Janus.Windows.EditControls.UIButton();
        this.cmdOK = new Janus.Windows.EditControls.UIButton();
        this.optFitToPage = new Janus.Windows.EditControls.UICheckBox();
        this.optRepeatHeaders = new Janus.Windows.EditControls.UICheckBox();
        this.optPrintAll = new Janus.Windows.EditControls.UIRadioButton();
        this.optPrintSelection = new Janus.Windows.EditControls.UIRadioButton();
        this.SuspendLayout();
        // 
        // cmdCancel
        // 
        this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        resources.ApplyResources(this.cmdCancel, "cmdCancel");
        this.cmdCancel.Name = "cmdCancel";
        this.cmdCancel.VisualStyle = Janus.Windows.UI.VisualStyle.VS2005;
        // 
        // cmdOK
        // 
        resources.ApplyResources(this.cmdOK, "cmdOK");
        this.cmdOK.Name = "cmdOK";
        this.cmdOK.VisualStyle = Janus.Windows.UI.VisualStyle.VS2005;
        this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
        // 
        // optFitToPage
        // 
        resources.ApplyResources(this.optFitToPage, "optFitToPage");
        this.optFitToPage.Checked = true;
        this.optFitToPage.CheckState = System.Windows.Forms.CheckState.Checked;
        this.optFitToPage.Name = "optFitToPage";
        this.optFitToPage.VisualStyle = Janus.Windows.UI.VisualStyle.VS2005;
        // 
        // optRepeatHeaders
        // 
        resources.ApplyResources(this.optRepeatHeaders, "optRepeatHeaders");
        this.optRepeatHeaders.Checked = true;
        this.optRepeatHeaders.CheckState = System.Windows.Forms.CheckState.Checked;
        this.optRepeatHeaders.Name = "optRepeatHeaders";
        this.optRepeatHeaders.VisualStyle = Janus.Windows.UI.VisualStyle.VS2005;
        // 
        // optPrintAll
        // 
        resources.ApplyResources(this.optPrintAll, "optPrintAll");
        this.optPrintAll.Checked = true;
        this.optPrintAll.Name = "optPrintAll";
        this.optPrintAll.TabStop = true;
        this.optPrintAll.VisualStyle = Janus.Windows.UI.VisualStyle.VS2005;
        // 
        // optPrintSelection
        // 
        resources.ApplyResources(this.optPrintSelection, "optPrintSelection");
        this.optPrintSelection.Name = "optPrintSelection";
        this.optPrintSelection.VisualStyle = Janus.Windows.UI.VisualStyle.VS2005;
        // 
        // frmGridPrintOptions
        // 
        this.AcceptButton = this.cmdOK;
        resources.ApplyResources(this, "$this");
        this.CancelButton = this.cmdCancel;
        this.Controls.Add(this.optPrintSelection);
        this.Controls.Add(this.optPrintAll);
        this.Controls.Add(this.optRepeatHeaders);
        this.Controls.Add(this.optFitToPage);
        this.Controls.Add(this.cmdCancel);
        this.Controls.Add(this.cmdOK);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "frmGridPrintOptions";
        this.ShowInTaskbar = false;
        this.ResumeLayout(false);
    }

    /// <summary>
    /// bOK stays false when the dialog is closed any other way than with OK.
    /// </summary>
    private void cmdOK_Click(object sender, EventArgs e) {
        bOK = true;
        Close();
    }
}
#endregion

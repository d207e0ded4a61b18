/*
 * Shows the first table of a DataSet in a GridEX grid and lets the user search, filter on a cell
 * value, choose columns, copy, export to CSV and print through a preview. The host loads the data
 * and hands it over with SetDataset. The control tells the host of user requests through events
 * such as AfterRequery, MaxRecordsChanged, ShowPopUp and UpdateEditMenu, and reports long work
 * through ProgressChange and StatusChange. Export, print and copy read their rows through
 * clsGridRowEnumerator in a visible-records or selected-records mode. Search, filter, copy,
 * export, print and the column dialog return at once while GRD.RootTable is null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using Janus.Windows.UI.CommandBars;
using VALSANO.GridMain.Properties;

namespace VALSANO.GridMain;

/// <summary>
/// The grid with its caption bar and toolbar. SetDataset binds Tables[0].DefaultView to GRD.
/// </summary>
public partial class KSGridMain : UserControl, KS.VisualStyles.ISupportsEdit {
    public delegate void ProgressChangeEventHandler(int PercentDone, string Status);
    public delegate void StatusChangeEventHandler(string Status, bool bWaitCursor);
    public delegate void GridEventHandler();
    /// <summary>
    /// Result arrives as DialogResult.None and is passed by ref, so the handler writes its answer
    /// straight into the variable that GRD_DeletingRecords then checks.
    /// </summary>
    public delegate void CustomDeleteConfirmEventHandler(ref DialogResult Result);
    /// <summary>
    /// sender is this control, so the host can read its CanCopy and call Copy.
    /// </summary>
    public delegate void UpdateEditMenuEventHandler(KS.VisualStyles.ISupportsEdit sender);

    /// <summary>
    /// 0 starts a run, 100 ends it; every run ends with 100.
    /// </summary>
    public event ProgressChangeEventHandler ProgressChange;
    /// <summary>
    /// "" means idle.
    /// </summary>
    public event StatusChangeEventHandler StatusChange;
    /// <summary>
    /// Raised by the Requery button; the control fetches no data itself, so reloading and calling
    /// SetDataset again are up to the handler.
    /// </summary>
    public event GridEventHandler AfterRequery;
    /// <summary>
    /// Raised only when the user commits a choice in the combo box, after pMaxRecords already holds
    /// the new value.
    /// </summary>
    public event GridEventHandler MaxRecordsChanged;
    /// <summary>
    /// Raised on every right click in the grid, after the clicked row may have become current.
    /// </summary>
    public event GridEventHandler ShowPopUp;
    /// <summary>
    /// Asked before rows are deleted: Yes deletes, any other answer cancels. Without a handler the
    /// grid asks the user itself.
    /// </summary>
    public event CustomDeleteConfirmEventHandler CustomDeleteConfirm;
    public event UpdateEditMenuEventHandler UpdateEditMenu;

    /// <summary>
    /// The DataSet last given to SetDataset; it is null before the first call and after ClearGrid.
    /// </summary>
    private DataSet pDS;
    /// <summary>
    /// Written by both the MaxRecords setter and the combo box handler, which keep it equal to the
    /// selected item.
    /// </summary>
    private int pMaxRecords;
    private bool pMaxRecordsVisible;
    private bool pTitleVisible = true;

    public KSGridMain() {
        InitializeComponent();
    }

    #region properties

    public bool AllowAddNew { get; set; }
    public bool AllowCopy { get; set; }
    /// <summary>
    /// Read only by SetSelectable, so a new value reaches the grid when that method runs.
    /// </summary>
    public bool AllowEdit { get; set; }
    public bool AllowExport { get; set; }
    public bool AllowPrint { get; set; }
    public string IniFilename { get; set; }
    public bool SelectionToolbarVisible { get; set; }
    public System.Data.Odbc.OdbcConnection ODBCConn { get; set; }
    public System.Data.OleDb.OleDbConnection OLEDBConn { get; set; }
    public System.Data.SqlClient.SqlConnection SQLConn { get; set; }
    public string DialogTitle { get; set; } = "VALSANO-Grid";

    public DataSet DS => pDS;

    /// <summary>
    /// Takes effect on the grid at once.
    /// </summary>
    public bool AllowDelete {
        get { return GRD.AllowDelete == Janus.Windows.GridEX.InheritableBoolean.True; }
        set { GRD.AllowDelete = value ? Janus.Windows.GridEX.InheritableBoolean.True : Janus.Windows.GridEX.InheritableBoolean.False; }
    }

    /// <summary>
    /// The row limit for loading; 0 means no limit. Set in code it raises no MaxRecordsChanged.
    /// </summary>
    public int MaxRecords {
        get { return pMaxRecords; }
        set {
            pMaxRecords = value;
            // The check compares text, so a value outside the list (e.g. 500) is added once and
            // then selected, while a listed value such as 100 just selects the existing item.
            if (!cboMaxRecords.Items.Contains(value.ToString())) {
                cboMaxRecords.Items.Add(value.ToString());
            }
            cboMaxRecords.SelectedItem = value.ToString();
        }
    }

    public bool MaxRecordsVisible {
        get { return pMaxRecordsVisible; }
        set {
            pMaxRecordsVisible = value;
            lblMaxRecords.Visible = value;
            cboMaxRecords.Visible = value;
        }
    }

    public bool TitleVisible {
        get { return pTitleVisible; }
        set {
            pTitleVisible = value;
            pnlTitle.Visible = value;
        }
    }

    public string Title {
        get { return lblTitle.Text; }
        set { lblTitle.Text = value; }
    }

    public string Title2 {
        get { return lblTitle2.Text; }
        set { lblTitle2.Text = value; }
    }

    public string Title3 {
        get { return lblTitle3.Text; }
        set { lblTitle3.Text = value; }
    }

    public bool CanCopy => AllowCopy && GRD.RootTable != null && GRD.SelectedItems.Count > 0;
    #endregion

    #region methods

    public void SetDataset(DataSet ds) {
        // ds must hold at least one table, since Tables[0] is read.
        pDS = ds;
        GRD.DataSource = ds.Tables[0].DefaultView;
        // RetrieveStructure builds the grid's columns from the new view's columns.
        GRD.RetrieveStructure();
        // Resets the button so that the next Filter click in ToggleFilter applies a filter instead
        // of removing one.
        cmdFilter.Checked = Janus.Windows.UI.InheritableBoolean.False;
    }

    /// <summary>
    /// Applies the multi-row selection and AllowEdit to the grid; called after SetDataset and
    /// after AllowEdit changes.
    /// </summary>
    public void SetSelectable() {
        GRD.SelectionMode = Janus.Windows.GridEX.SelectionMode.MultipleSelectionSameTable;
        GRD.AllowEdit = AllowEdit ? Janus.Windows.GridEX.InheritableBoolean.True : Janus.Windows.GridEX.InheritableBoolean.False;
    }

    /// <summary>
    /// Leaves GRD.RootTable null: callers read that as "nothing loaded".
    /// </summary>
    public void ClearGrid() {
        GRD.DataSource = null;
        pDS = null;
    }

    public void ClearGroups() {
        // Call this only with data loaded, as RootTable must not be null.
        GRD.RootTable.Groups.Clear();
    }

    /// <summary>
    /// columnIndex is the column's ordinal in the DataTable.
    /// </summary>
    public void GroupByColumn(int columnIndex) {
        // columnIndex must lie within the root table's columns; each call adds one more grouping
        // level.
        GRD.RootTable.Groups.Add(new GridEXGroup(GRD.RootTable.Columns[columnIndex]));
    }

    public void SelectAll() {
        GRD.SelectAll();
    }

    public void InvertSelection() {
        // The handler is detached while the rows flip, so the host gets one UpdateEditMenu at the
        // end instead of one per row; finally reattaches it even if setting a row throws.
        GRD.SelectionChanged -= GRD_SelectionChanged;
        try {
            for (int i = 0; i < GRD.RowCount; i++) {
                GRD.Rows[i].Selected = !GRD.Rows[i].Selected;
            }
        }
        finally {
            GRD.SelectionChanged += GRD_SelectionChanged;
        }
        UpdateEditMenu?.Invoke(this);
    }

    /// <summary>
    /// Shows or hides columns.
    /// </summary>
    public void ShowFieldListDialog() {
        if (GRD.RootTable == null) {
            return;
        }
        // A null caption keeps the dialog's own title.
        frmGridColumns dlg = ShowColumnsDialog(null);
        if (dlg == null) {
            return;
        }
        for (int i = 0; i < dlg.lstColumns.Items.Count; i++) {
            // Each item carries its column's Key, so the check state maps back to the grid column
            // by key, not by list position.
            GRD.RootTable.Columns[((CSVExportColumnItem)dlg.lstColumns.Items[i]).Key].Visible = dlg.lstColumns.GetItemChecked(i);
        }
    }

    public void CSVExport() {
        if (!AllowExport || GRD.RootTable == null) {
            return;
        }
        // The file is chosen first; cancelling this dialog or the column dialog writes nothing.
        var sfd = new SaveFileDialog();
        sfd.Filter = Resources.GRDExportFilter;
        if (sfd.ShowDialog(this) != DialogResult.OK) {
            return;
        }
        frmGridColumns dlg = ShowColumnsDialog(Resources.GRDExport2);
        if (dlg == null) {
            return;
        }
        try {
            // Only the checked columns are written, including hidden grid columns when the user
            // checks them.
            WriteCSV(sfd.FileName, dlg.lstColumns.CheckedItems.Cast<CSVExportColumnItem>().ToList());
        }
        catch (Exception ex) {
            modGlobal.ErrMsgBox(ex.Message, DialogTitle);
        }
    }

    /// <summary>
    /// Writes the columns in the given order, with their keys as the first line, for the record rows
    /// in grid order (group rows are skipped). The separator is the culture's list separator.
    /// </summary>
    internal void WriteCSV(string FileName, List<CSVExportColumnItem> Columns) {
        // e.g. "," under en-US and ";" under de-DE.
        string sep = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator;
        var Enum = new clsGridRowEnumerator();
        Enum.InitRead(this, clsGridRowEnumerator.GridReaderModes.VisibleRecords);
        ProgressChange?.Invoke(0, Resources.GRDExport1);
        try {
            using (var sw = new StreamWriter(FileName, false, Encoding.UTF8)) {
                sw.WriteLine(string.Join(sep, Columns.Select(c => CSVField(c.Key, sep))));
                int i = 0, percent = 0;
                while (!Enum.EOF) {
                    DataRow R = Enum.Read();
                    sw.WriteLine(string.Join(sep, Columns.Select(c => CSVField(Convert.ToString(R[c.Key]), sep))));
                    i++;
                    // Progress is reported only when the whole percent rises and never at the last
                    // row, so 100 comes only from the finally; e.g. 300 rows report 1 at row 3 and
                    // 99 at row 297.
                    if (i * 100 / Enum.RecordCount > percent && i < Enum.RecordCount) {
                        percent = i * 100 / Enum.RecordCount;
                        ProgressChange?.Invoke(percent, Resources.GRDExport1);
                    }
                }
            }
        }
        finally {
            ProgressChange?.Invoke(100, "");
        }
    }

    private static string CSVField(string s, string sep) {
        // Quotes a field that holds the separator, a quote or a line break, and doubles its
        // quotes; e.g. with "," the text a"b,c becomes "a""b,c".
        if (s.Contains(sep) || s.Contains("\"") || s.Contains("\n") || s.Contains("\r")) {
            return "\"" + s.Replace("\"", "\"\"") + "\"";
        }
        return s;
    }

    /// <summary>
    /// Prints all or the selected records in the visible columns, after frmGridPrintOptions, through
    /// the print preview.
    /// </summary>
    public void Print() {
        if (!AllowPrint || GRD.RootTable == null) {
            return;
        }
        var dlg = new frmGridPrintOptions();
        dlg.ShowDialog(this);
        // Closing the options dialog without OK prints nothing.
        if (!dlg.bOK) {
            return;
        }
        StatusChange?.Invoke(Resources.GRDPrint1, true);
        // The rows are gathered once here, so the preview and a print started from it draw the
        // same list.
        var Rows = new List<DataRow>();
        var Enum = new clsGridRowEnumerator();
        Enum.InitRead(this, dlg.optPrintSelection.Checked ? clsGridRowEnumerator.GridReaderModes.SelectedRecords : clsGridRowEnumerator.GridReaderModes.VisibleRecords);
        while (!Enum.EOF) {
            Rows.Add(Enum.Read());
        }
        List<GridEXColumn> Cols = GetColumns(true);
        bool bFit = dlg.optFitToPage.Checked;
        bool bRepeat = dlg.optRepeatHeaders.Checked;
        // Captured by both handlers, it carries the next row to print from one page to the next.
        int iNext = 0;
        var doc = new PrintDocument();
        doc.DocumentName = Title;
        // The preview renders the pages, and printing from it renders them again.
        doc.BeginPrint += (s, e) => iNext = 0;
        // The header goes on the first page always and on later pages only with bRepeat; iNext ==
        // 0 is read before PrintPage advances it.
        doc.PrintPage += (s, e) => iNext = PrintPage(e, Rows, Cols, iNext, bFit, bRepeat || iNext == 0);
        // The status is cleared before the preview opens, because the pages are drawn while the
        // preview shows.
        StatusChange?.Invoke("", false);
        using (var prv = new PrintPreviewDialog()) {
            prv.Document = doc;
            prv.ShowDialog(this);
        }
    }

    /// <summary>
    /// Prints the rows from iNext on that fit on the page; returns the next row to print.
    /// </summary>
    private int PrintPage(PrintPageEventArgs e, List<DataRow> Rows, List<GridEXColumn> Cols, int iNext, bool bFit, bool bHeader) {
        Rectangle m = e.MarginBounds;
        // With fit, every column width is scaled to the margin width; e.g. columns of 300 and 500
        // on a 650-wide margin give a scale of 0.8125. Max(1, sum) avoids a division by zero when
        // no column is visible.
        float scale = bFit ? m.Width / (float)Math.Max(1, Cols.Sum(c => c.Width)) : 1;
        var fmt = new StringFormat(StringFormatFlags.NoWrap);
        fmt.Trimming = StringTrimming.EllipsisCharacter;
        using (var font = new Font(Font.FontFamily, 8))
        using (var bold = new Font(font, FontStyle.Bold)) {
            // The line height is the 8-point font's height plus 2, the same step PrintLine uses
            // for its cells.
            float h = font.GetHeight(e.Graphics) + 2;
            float y = m.Top;
            if (bHeader) {
                PrintLine(e.Graphics, Cols, c => c.Caption, bold, m, y, scale, fmt);
                y += h;
            }
            // A row is printed only when it fits whole above the bottom margin; the remaining rows
            // wait for the next page.
            while (iNext < Rows.Count && y + h <= m.Bottom) {
                DataRow R = Rows[iNext];
                PrintLine(e.Graphics, Cols, c => Convert.ToString(R[c.Key]), font, m, y, scale, fmt);
                y += h;
                iNext++;
            }
        }
        // While this is true, the print system asks for another page and calls PrintPage again.
        e.HasMorePages = iNext < Rows.Count;
        return iNext;
    }

    private static void PrintLine(Graphics g, List<GridEXColumn> Cols, Func<GridEXColumn, string> Text, Font font, Rectangle m, float y, float scale, StringFormat fmt) {
        float x = m.Left;
        float h = font.GetHeight(g) + 2;
        foreach (GridEXColumn c in Cols) {
            float w = c.Width * scale;
            // Columns that start at or past the right margin are skipped, and the column crossing
            // it is clipped; NoWrap with EllipsisCharacter trims long text to its cell with an
            // ellipsis.
            if (x < m.Right) {
                g.DrawString(Text(c), font, Brushes.Black, new RectangleF(x, y, Math.Min(w, m.Right - x), h), fmt);
            }
            x += w;
        }
    }

    /// <summary>
    /// The selected records, one line each, their visible columns separated by tabs.
    /// </summary>
    public void Copy() {
        if (!CanCopy) {
            return;
        }
        List<GridEXColumn> Cols = GetColumns(true);
        var sb = new StringBuilder();
        var Enum = new clsGridRowEnumerator();
        Enum.InitRead(this, clsGridRowEnumerator.GridReaderModes.SelectedRecords);
        while (!Enum.EOF) {
            DataRow R = Enum.Read();
            // Convert.ToString turns DBNull into "", so empty cells keep their tab.
            sb.AppendLine(string.Join("\t", Cols.Select(c => Convert.ToString(R[c.Key]))));
        }
        // An empty result leaves the clipboard untouched, since Clipboard.SetText rejects an empty
        // string.
        if (sb.Length > 0) {
            Clipboard.SetText(sb.ToString());
        }
    }

    /// <summary>
    /// Moves to the first record with a visible cell that matches the dialog's text and options.
    /// </summary>
    internal bool FindRow(frmGridSearchDlg dlg) {
        StringComparison cmp = dlg.CaseSensitive ? StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase;
        string s = dlg.txtSearch.Text;
        frmGridSearchDlg.SearchOptions opt = dlg.SearchOption;
        List<GridEXColumn> Cols = GetColumns(true);
        // The search always starts at row 0, so running it again stops at the same first match.
        for (int i = 0; i < GRD.RowCount; i++) {
            GridEXRow row = GRD.GetRow(i);
            // Group rows and any other rows that are not records are skipped.
            if (row.RowType != RowType.Record) {
                continue;
            }
            foreach (GridEXColumn c in Cols) {
                string v = Convert.ToString(row.Cells[c.Key].Value);
                // soImFeld tests whether the cell contains the text, soFeldAnfang whether it
                // starts with it, and any other option tests equality; e.g. "eie" finds "Meier"
                // only with soImFeld, while "Mei" also finds it with soFeldAnfang.
                if (opt == frmGridSearchDlg.SearchOptions.soImFeld ? v.IndexOf(s, cmp) >= 0
                    : opt == frmGridSearchDlg.SearchOptions.soFeldAnfang ? v.StartsWith(s, cmp) : string.Equals(v, s, cmp)) {
                    GRD.MoveTo(i);
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// The grid's columns in display order.
    /// </summary>
    private List<GridEXColumn> GetColumns(bool bVisibleOnly) {
        return GRD.RootTable.Columns.Where(c => c.Visible || !bVisibleOnly).OrderBy(c => c.Position).ToList();
    }

    /// <summary>
    /// Lists the columns, visible ones checked; returns the dialog after OK, otherwise null.
    /// </summary>
    private frmGridColumns ShowColumnsDialog(string Caption) {
        var dlg = new frmGridColumns();
        if (Caption != null) {
            dlg.Text = Caption;
        }
        foreach (GridEXColumn c in GetColumns(false)) {
            dlg.lstColumns.Items.Add(new CSVExportColumnItem(c.Caption, c.Key), c.Visible);
        }
        dlg.ShowDialog(this);
        return dlg.bOK ? dlg : null;
    }
    #endregion

    #region events

    private void ToolBar1_CommandClick(object sender, CommandEventArgs e) {
        switch (e.Command.Key) {
            case "cmdRequery":
                AfterRequery?.Invoke();
                break;
            case "cmdSearch":
                if (GRD.RootTable == null) {
                    return;
                }
                var dlg = new frmGridSearchDlg();
                dlg.DialogTitle = DialogTitle;
                dlg.ShowDialog(this);
                // Cancelling the search dialog shows nothing; only an OK that finds no match gives
                // the message.
                if (dlg.bOK && !FindRow(dlg)) {
                    modGlobal.ErrMsgBox(Resources.GRDSearch2, DialogTitle);
                }
                break;
            case "cmdFilter":
                ToggleFilter();
                break;
        }
    }

    /// <summary>
    /// Shows only the records with the current cell's value in its column; the next click shows
    /// all records again.
    /// </summary>
    private void ToggleFilter() {
        if (GRD.RootTable == null) {
            return;
        }
        if (cmdFilter.Checked == Janus.Windows.UI.InheritableBoolean.True) {
            GRD.RootTable.ApplyFilter(null);
            cmdFilter.Checked = Janus.Windows.UI.InheritableBoolean.False;
        }
        else if (GRD.CurrentCell != null && GRD.CurrentRow != null && GRD.CurrentRow.RowType == RowType.Record) {
            var fc = new GridEXFilterCondition();
            // The filter column is found by the current cell's column name, and the filter keeps
            // the rows whose value there equals the current row's.
            fc.Column = GRD.RootTable.Columns[GRD.CurrentCell.OwningColumn.Name];
            fc.ConditionOperator = ConditionOperator.Equal;
            fc.Value = GRD.CurrentRow.Cells[fc.Column.Key].Value;
            GRD.RootTable.ApplyFilter(fc);
            cmdFilter.Checked = Janus.Windows.UI.InheritableBoolean.True;
        }
    }

    private void cboMaxRecords_SelectionChangeCommitted(object sender, EventArgs e) {
        // The items are digit strings, including any the MaxRecords setter added, so int.Parse
        // gets a number.
        pMaxRecords = int.Parse((string)cboMaxRecords.SelectedItem);
        MaxRecordsChanged?.Invoke();
    }

    private void GRD_DeletingRecords(object sender, CancelEventArgs e) {
        DialogResult Result = DialogResult.None;
        if (CustomDeleteConfirm != null) {
            CustomDeleteConfirm(ref Result);
        }
        else {
            Result = MessageBox.Show(Resources.GRDDelete1, DialogTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }
        // A handler that leaves Result at None therefore cancels the deletion.
        e.Cancel = Result != DialogResult.Yes;
    }

    private void GRD_SelectionChanged(object sender, EventArgs e) {
        // This handler is also wired to Enter, so the host's edit menu follows this grid when it
        // gets focus.
        UpdateEditMenu?.Invoke(this);
    }

    /// <summary>
    /// A right click first moves to an unselected row, then asks the host for its menu.
    /// </summary>
    private void GRD_MouseUp(object sender, MouseEventArgs e) {
        if (e.Button != MouseButtons.Right) {
            return;
        }
        // RowIndex is below 0 when no row is under the mouse; then only the menu is raised.
        int i = GRD.HitTest(e.X, e.Y).RowIndex;
        // A right click on a row that is already selected keeps the multi-row selection as it is.
        if (i >= 0 && !GRD.Rows[i].Selected) {
            GRD.MoveTo(i);
        }
        ShowPopUp?.Invoke();
    }
    #endregion
}

/*
 * Tests KSGridMain bound to a four-row table grouped by its key column: CSV export, searching
 * through the search dialog's options, and reading rows with clsGridRowEnumerator. The constructor
 * builds a new grid and table for each test and groups by FuzzyDupesID. The grid shows group A
 * (Meier, Maier) before group B (Müller, Mueller), each group row ahead of its records. Each test
 * then works on that grid order.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using VALSANO.GridMain;
using Xunit;

namespace FuzzyDupes.Tests
{
	// The grid control KSGridMain over a small dupe result, grouped by its key as frmMain groups it
	public class GridMainTests
	{
		private readonly KSGridMain grid = new KSGridMain();
		private readonly DataTable table = new DataTable("Dupes");

		public GridMainTests()
		{
			table.Columns.Add("Name");
			table.Columns.Add("City");
			table.Columns.Add("FuzzyDupesID");
			table.Rows.Add("Bernd Müller", "Hamburg", "B");
			table.Rows.Add("Anna Meier", "Berlin", "A");
			// This city holds a semicolon and quotes, for the CSV quoting check.
			table.Rows.Add("Bernd Mueller", "Hamburg; \"Nord\"", "B");
			table.Rows.Add("Anna Maier", "Berlin", "A");
			var ds = new DataSet();
			ds.Tables.Add(table);
			grid.SetDataset(ds);
			grid.SetSelectable();
			grid.ClearGroups();
			// Column 2 is FuzzyDupesID. Grid positions are then 0 [A], 1 Meier, 2 Maier, 3 [B], 4
			// Müller, 5 Mueller.
			grid.GroupByColumn(2);
		}

		[Fact]
		public void CsvExportWritesTheChosenColumnsOfTheRecordsInGridOrder()
		{
			// The expected lines are built with the current culture's list separator.
			string sep = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator;
			string file = Path.GetTempFileName();
			var percents = new List<int>();
			grid.ProgressChange += (p, s) => percents.Add(p);
			try {
				// Columns are written in the list's order, City before Name; the header reads
				// City, not Ort.
				grid.WriteCSV(file, new List<CSVExportColumnItem> { new CSVExportColumnItem("Ort", "City"), new CSVExportColumnItem("Name", "Name") });
				string[] lines = File.ReadAllLines(file);
				// group rows are not records; a field holding the separator or a quote is quoted
				Assert.Equal(new[] {
					"City" + sep + "Name",
					"Berlin" + sep + "Anna Meier",
					"Berlin" + sep + "Anna Maier",
					"Hamburg" + sep + "Bernd Müller",
					"\"Hamburg; \"\"Nord\"\"\"" + sep + "Bernd Mueller" }, lines);
			} finally {
				File.Delete(file);
			}
			Assert.Equal(0, percents.First());
			Assert.Equal(100, percents.Last());
		}

		[Fact]
		public void SearchMovesToTheFirstRecordMatchingTheOptions()
		{
			var dlg = new frmGridSearchDlg();
			// Upper and lower case differ from the record, yet the first search still succeeds.
			dlg.txtSearch.Text = "bernd mueller";
			dlg.SearchOption = frmGridSearchDlg.SearchOptions.soGanzesFeld;
			Assert.True(grid.FindRow(dlg));
			Assert.Equal("Bernd Mueller", grid.GRD.CurrentRow.Cells["Name"].Value);

			// The flag stays set for the later searches, whose texts match the records' case.
			dlg.CaseSensitive = true;
			Assert.False(grid.FindRow(dlg));

			dlg.txtSearch.Text = "Hamburg;";
			dlg.SearchOption = frmGridSearchDlg.SearchOptions.soFeldAnfang;
			Assert.True(grid.FindRow(dlg));
			Assert.Equal("Bernd Mueller", grid.GRD.CurrentRow.Cells["Name"].Value);

			dlg.txtSearch.Text = "Maier";
			dlg.SearchOption = frmGridSearchDlg.SearchOptions.soFeldAnfang;
			// Maier only occurs after Anna, so this option finds nothing, while soImFeld does.
			Assert.False(grid.FindRow(dlg));
			dlg.SearchOption = frmGridSearchDlg.SearchOptions.soImFeld;
			Assert.True(grid.FindRow(dlg));
			Assert.Equal("Anna Maier", grid.GRD.CurrentRow.Cells["Name"].Value);
		}

		[Fact]
		public void RowEnumeratorReadsSelectedRecordsAndAllTableRows()
		{
			// frmMain's Unassign: the selection, group rows included, gives only its records
			grid.GRD.SelectedItems.Clear();
			grid.GRD.SelectedItems.Add(0);
			grid.GRD.SelectedItems.Add(2);
			// Positions 0, 2 and 4 are group row A, Anna Maier and Bernd Müller; the group row
			// yields nothing, leaving table rows 3 and 0 in grid order.
			grid.GRD.SelectedItems.Add(4);
			var e = new clsGridRowEnumerator();
			e.InitRead(grid, clsGridRowEnumerator.GridReaderModes.SelectedRecords);
			var read = new List<DataRow>();
			while (!e.EOF) {
				read.Add(e.Read());
			}
			Assert.Equal(new[] { table.Rows[3], table.Rows[0] }, read);

			// frmMain's CheckDupes: every table row, whatever the grid shows
			grid.GRD.RootTable.ApplyFilter(new Janus.Windows.GridEX.GridEXFilterCondition { Column = grid.GRD.RootTable.Columns["FuzzyDupesID"], Value = "A" });
			// The filter hides group B, yet AllRecords still reads all four table rows in table
			// order.
			e.InitRead(grid, clsGridRowEnumerator.GridReaderModes.AllRecords);
			read.Clear();
			while (!e.EOF) {
				read.Add(e.Read());
			}
			Assert.Equal(table.Rows.Cast<DataRow>(), read);
		}
	}
}

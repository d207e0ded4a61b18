using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using VALSANO.GridMain;
using Xunit;

namespace FuzzyDupes.Tests
{
	// The grid rules a grouped dupe result rests on: the group rows count in the grid positions
	// with RowType.GroupHeader before the records of their group, so frmMain's
	// GetCurrentGroupIndices and DeleteFromGroup find and remove the current group.
	public class GridEXTests : IDisposable
	{
		private readonly Form form = new Form();
		private readonly KSGridMain grid = new KSGridMain { Dock = DockStyle.Fill };
		private readonly DataTable T = new DataTable("Dupes");

		public GridEXTests()
		{
			T.Columns.Add("Name", typeof(string));
			T.Columns.Add("FuzzyDupesID", typeof(string));
			T.Columns.Add("FuzzyDupesDeleteFlag", typeof(bool));
			foreach (string[] R in new[] { new[] { "Meier", "B" }, new[] { "Schulz", "A" }, new[] { "Maier", "B" }, new[] { "Kunz", "C" }, new[] { "Schultz", "A" }, new[] { "Mayer", "B" } })
				T.Rows.Add(R[0], R[1], false);
			DataSet DS = new DataSet();
			DS.Tables.Add(T);
			form.Controls.Add(grid);
			form.Show();
			// As frmMain shows a DupeSearch result: grouped by the group key before the delete flag.
			grid.SetDataset(DS);
			grid.SetSelectable();
			grid.GroupByColumn(grid.GRD.RootTable.Columns.Count - 2);
			grid.GRD.MoveFirst();
		}

		public void Dispose() => form.Dispose();

		// Group rows as [key], records by name, in grid positions.
		private string Layout() => string.Join(" ", Enumerable.Range(0, grid.GRD.RowCount).Select(i => grid.GRD.GetRow(i))
			.Select(R => R.RowType == RowType.GroupHeader ? "[" + R.Cells["FuzzyDupesID"].Value + "]" : (string)R.Cells["Name"].Value));

		// frmMain's own method; it reads only the grid it is given, so frmMain is not constructed.
		private static List<int> GetCurrentGroupIndices(KSGridMain GRD)
		{
			object frm = FormatterServices.GetUninitializedObject(typeof(frmMain));
			GC.SuppressFinalize(frm);
			var arr = (IEnumerable<int>)typeof(frmMain).GetMethod("GetCurrentGroupIndices", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(frm, new object[] { GRD });
			return arr.OrderBy(i => i).ToList();
		}

		[Fact]
		public void GroupRowsPrecedeTheRecordsOfTheirGroupAndBoundTheCurrentGroup()
		{
			Assert.Equal("[A] Schulz Schultz [B] Meier Maier Mayer [C] Kunz", Layout());
			grid.GRD.MoveTo(5);
			Assert.Equal(new[] { 4, 5, 6 }, GetCurrentGroupIndices(grid));
		}

		[Fact]
		public void DeleteFromGroupRemovesTheWholeGroupAfterTheConfirmation()
		{
			// As DeleteFromGroup: a group of two is selected whole and deleted once
			// CustomDeleteConfirm answers Yes.
			grid.CustomDeleteConfirm += (ref DialogResult Result) => Result = DialogResult.Yes;
			grid.GRD.MoveTo(1);
			foreach (int i in GetCurrentGroupIndices(grid)) grid.GRD.SelectedItems.Add(i);
			grid.AllowDelete = true;
			grid.GRD.Delete();
			grid.AllowDelete = false;

			Assert.Equal("[B] Meier Maier Mayer [C] Kunz", Layout());
			Assert.Equal(4, T.Rows.Count);
		}
	}
}

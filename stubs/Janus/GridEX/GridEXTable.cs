// Stand-in for the Janus control suite (Janus.Windows.GridEX), written from the program's calls.
// The grid's layout (RootTable with its columns, sort keys, groups, format conditions and filter)
// and its rows, cells and selected items. A row keeps its DataRow, so it still reads and deletes
// its own record after other rows are gone.
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using Janus.Windows.Common;

namespace Janus.Windows.GridEX
{
	public class GridEXTable
	{
		internal readonly GridEX Grid;
		internal GridEXFilterCondition Filter;

		internal GridEXTable(GridEX grid)
		{
			Grid = grid;
			Columns = new GridEXColumnCollection { Attach = c => { c.Table = this; c.Index = Columns.IndexOf(c); grid.SyncColumn(c); } };
			SortKeys = new GridEXSortKeyCollection { Changed = grid.LayoutChanged };
			Groups = new GridEXGroupCollection { Changed = grid.LayoutChanged };
			FormatConditions = new GridEXFormatConditionCollection { Changed = grid.Invalidate };
		}

		public GridEXColumnCollection Columns { get; }
		public GridEXSortKeyCollection SortKeys { get; }
		public GridEXGroupCollection Groups { get; }
		public GridEXFormatConditionCollection FormatConditions { get; }

		// Ersetzt einen vorher gesetzten Filter
		public void ApplyFilter(GridEXFilterCondition condition)
		{
			Filter = condition;
			Grid.LayoutChanged();
		}
	}

	public class GridEXColumnCollection : NotifyingCollection<GridEXColumn>
	{
		public GridEXColumn this[string key] => this.FirstOrDefault(c => string.Equals(c.Key, key, StringComparison.OrdinalIgnoreCase));
	}

	public class GridEXColumn
	{
		internal GridEXTable Table;
		internal System.Windows.Forms.DataGridViewColumn GridColumn;
		private string caption;
		private int width = 100;
		private bool visible = true, allowSize = true, allowSort = true, hasValueList;
		private EditType editType;
		private Image headerImage;

		internal GridEXColumn(string key, EditType editType)
		{
			Key = key;
			this.editType = editType;
			ValueList = new GridEXValueListItemCollection { Changed = Sync };
		}

		public string Key { get; }
		// Ordinalzahl der Spalte in der Tabelle
		public int Index { get; internal set; }
		public string Caption { get => caption ?? Key; set => Set(ref caption, value); }
		public int Width
		{
			get => GridColumn?.Width ?? width;
			set
			{
				width = value;
				if (GridColumn != null) GridColumn.Width = Math.Max(5, value);
				Table?.Grid.FitColumns();
			}
		}

		internal int BaseWidth => width;
		public bool Visible { get => visible; set => Set(ref visible, value); }
		public bool AllowSize { get => allowSize; set => Set(ref allowSize, value); }
		public bool AllowSort { get => allowSort; set => Set(ref allowSort, value); }
		public EditType EditType { get => editType; set => Set(ref editType, value); }
		public bool HasValueList { get => hasValueList; set => Set(ref hasValueList, value); }
		public Image HeaderImage { get => headerImage; set => Set(ref headerImage, value); }
		public GridEXValueListItemCollection ValueList { get; }
		public bool Selectable { get; set; } = true;
		public SelectableCells SelectableCells { get; set; }
		public FilterEditType FilterEditType { get; set; }
		// Wert für neue Zeilen
		public object DefaultValue { get; set; }
		public object CheckBoxTrueValue { get; set; }
		public object CheckBoxFalseValue { get; set; }
		public object CheckBoxNullValue { get; set; }

		// 0 zeigt die Spalte als erste
		public int Position
		{
			get => GridColumn?.DisplayIndex ?? Index;
			set => Table?.Grid.MoveColumn(this, value);
		}

		private void Set<T>(ref T field, T value)
		{
			field = value;
			Sync();
		}

		private void Sync() => Table?.Grid.SyncColumn(this);

		// Wert der Datenzeile -> Wert der Zelle
		internal object ToCell(object value)
		{
			if (editType == EditType.CheckBox)
			{
				if (value == null || value is DBNull) value = CheckBoxNullValue;
				return CheckBoxTrueValue != null ? GridEX.ValuesEqual(value, CheckBoxTrueValue) : value is bool b && b;
			}
			if (editType == EditType.Combo && hasValueList)
				return ValueList.FirstOrDefault(i => GridEX.ValuesEqual(i.Value, value))?.Text;
			return value is DBNull ? null : value;
		}

		// Wert der Zelle -> Wert der Datenzeile
		internal object FromCell(object value)
		{
			if (editType == EditType.CheckBox)
				return value is bool b && b ? CheckBoxTrueValue ?? true : CheckBoxFalseValue ?? false;
			if (editType == EditType.Combo && hasValueList)
			{
				GridEXValueListItem item = ValueList.FirstOrDefault(i => i.Text == value as string);
				if (item != null) return item.Value;
			}
			return value ?? DBNull.Value;
		}
	}

	public class GridEXSortKey
	{
		public GridEXSortKey(GridEXColumn column, SortOrder sortOrder)
		{
			Column = column;
			SortOrder = sortOrder;
		}

		public GridEXColumn Column { get; }
		public SortOrder SortOrder { get; }
	}

	public class GridEXSortKeyCollection : NotifyingCollection<GridEXSortKey>
	{
		public GridEXSortKey Add(GridEXColumn column, SortOrder sortOrder)
		{
			var key = new GridEXSortKey(column, sortOrder);
			Add(key);
			return key;
		}
	}

	// Gruppen werden aufsteigend nach ihrem Wert gezeigt
	public class GridEXGroup
	{
		public GridEXGroup(GridEXColumn column) { Column = column; }

		public GridEXColumn Column { get; }
	}

	public class GridEXGroupCollection : NotifyingCollection<GridEXGroup> { }

	public class GridEXFilterCondition
	{
		public GridEXColumn Column { get; set; }
		public ConditionOperator ConditionOperator { get; set; }
		public object Value { get; set; }
	}

	public class GridEXFormatStyle
	{
		public Color ForeColor { get; set; }
		public TriState FontBold { get; set; }
		public TriState FontStrikeout { get; set; }
	}

	public class GridEXFormatCondition
	{
		public GridEXColumn Column { get; set; }
		public ConditionOperator ConditionOperator { get; set; }
		public object Value1 { get; set; }
		public GridEXFormatStyle FormatStyle { get; } = new GridEXFormatStyle();
	}

	public class GridEXFormatConditionCollection : NotifyingCollection<GridEXFormatCondition> { }

	public class GridEXValueListItem
	{
		public GridEXValueListItem(object value, string text)
		{
			Value = value;
			Text = text;
		}

		public object Value { get; }
		public string Text { get; }
	}

	public class GridEXValueListItemCollection : NotifyingCollection<GridEXValueListItem>
	{
		// Vergleicht nach Umwandlung (z.B. double-Zelle gegen int-Eintrag)
		public bool Contains(object value) => this.Any(i => GridEX.ValuesEqual(i.Value, value));

		// Nach Text; der leere Eintrag bleibt vorn
		public void Sort()
		{
			var sorted = Items.OrderBy(i => i.Text ?? "", StringComparer.CurrentCulture).ToList();
			Items.Clear();
			foreach (GridEXValueListItem i in sorted) Items.Add(i);
			Changed?.Invoke();
		}
	}

	public class GridEXRow
	{
		private readonly GridEX grid;
		internal readonly System.Data.DataRow Row;
		private readonly object item;
		internal object GroupValue;
		internal GridEXColumn GroupColumn;
		internal string GroupKey, GroupCaption;

		internal GridEXRow(GridEX grid, RowType rowType, System.Data.DataRow row, object item, int rowIndex)
		{
			this.grid = grid;
			RowType = rowType;
			Row = row;
			this.item = item;
			RowIndex = rowIndex;
			Cells = new GridEXCellCollection(this);
		}

		public RowType RowType { get; }
		public int Position { get; internal set; }
		// Index in der gebundenen Liste; -1 für Zeilen ohne Datensatz
		public int RowIndex { get; }
		// Das gebundene Element: DataRowView bei einer DataView, DataRow bei einer DataTable
		public object DataRow => item ?? Row;
		public GridEXCellCollection Cells { get; }

		// Schlüssel, unter dem die Zeile einen Neuaufbau übersteht
		internal object Id => Row ?? (object)("\u0001" + GroupKey);

		public void Delete()
		{
			if (Row != null && Row.RowState != DataRowState.Deleted && Row.RowState != DataRowState.Detached) Row.Delete();
		}

		internal object GetValue(string key)
		{
			if (Row == null) return GroupColumn != null && GroupColumn.Key == key ? GroupValue : null;
			if (Row.RowState == DataRowState.Deleted || Row.RowState == DataRowState.Detached && RowType != RowType.NewRecord) return null;
			DataColumn column = Row.Table.Columns[key];
			return column != null ? Row[column] : null;
		}

		internal void SetValue(string key, object value)
		{
			if (Row == null) return;
			// Leere Eingabe in einer Nicht-Text-Spalte ist DBNull
			if (value is string s && s.Length == 0 && Row.Table.Columns[key].DataType != typeof(string)) value = null;
			Row[key] = value ?? DBNull.Value;
			if (RowType == RowType.NewRecord) grid.Invalidate();
		}
	}

	public class GridEXCell
	{
		private readonly GridEXRow row;
		private readonly string key;

		internal GridEXCell(GridEXRow row, string key)
		{
			this.row = row;
			this.key = key;
		}

		public object Value { get => row.GetValue(key); set => row.SetValue(key, value); }
	}

	public class GridEXCellCollection
	{
		private readonly GridEXRow row;

		internal GridEXCellCollection(GridEXRow row) { this.row = row; }

		public GridEXCell this[string key] => new GridEXCell(row, key);
	}

	public class GridEXSelectedItem
	{
		private readonly GridEXRow row;

		internal GridEXSelectedItem(GridEXRow row) { this.row = row; }

		public RowType RowType => row.RowType;
		public int Position => row.Position;
		public GridEXRow GetRow() => row;
	}

	// Die markierten Zeilen in Anzeigereihenfolge
	public class GridEXSelectedItemCollection
	{
		private readonly GridEX grid;
		private System.Collections.Generic.List<int> positions;

		internal GridEXSelectedItemCollection(GridEX grid)
		{
			this.grid = grid;
			positions = grid.SelectedPositions();
		}

		public int Count => positions.Count;
		public GridEXSelectedItem this[int index] => new GridEXSelectedItem(grid.GetRow(positions[index]));

		public void Add(int position)
		{
			grid.SelectPosition(position);
			positions = grid.SelectedPositions();
		}

		public void Clear()
		{
			grid.ClearSelection();
			positions.Clear();
		}
	}
}

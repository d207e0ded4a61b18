// Stand-in for the Janus control suite (Janus.Windows.GridEX), written from the program's calls.
// The grid: a DataGridView in virtual mode over a DataView or a DataTable. It keeps its own list of
// display rows - the records after filter and sort, with a group row (RowType.GroupHeader) before
// the records of each group and the new-row line at the bottom - so Row, RowCount, GetRow and
// SelectedItems count group rows. The list follows the data source's ListChanged events.
// A DataTable shows its rows in Rows order, so RowIndex is an index into DataTable.Rows; a DataView
// shows them in view order, so RowIndex is an index into the view.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GridSortOrder = Janus.Windows.GridEX.SortOrder;

namespace Janus.Windows.GridEX
{
	public class GridEX : DataGridView
	{
		private object dataSource;
		private DataView view;
		private DataTable boundTable;
		private List<GridEXRow> rows = new List<GridEXRow>();
		private bool dirty, rebuildPosted, restoring, quiet;
		private System.Data.DataRow newRow;
		private bool newRowEdited;
		private GridEXRow addingRow;
		private GridEXSelectedItemCollection selectedItems;
		private GridEXColumn pushedColumn;
		private int lastRow = -1;
		private InheritableBoolean allowAddNew, allowEdit, columnHeaders, rowHeaders;
		private bool columnAutoResize;
		private BorderStyle borderStyle;
		private readonly Dictionary<FontStyle, Font> fonts = new Dictionary<FontStyle, Font>();
		private static readonly IComparer<object> comparer = Comparer<object>.Create(CompareValues);

		public GridEX()
		{
			VirtualMode = true;
			AllowUserToAddRows = false;
			AllowUserToDeleteRows = false;
			AllowUserToResizeRows = false;
			base.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			MultiSelect = false;
			RowHeadersVisible = false;
			BackgroundColor = SystemColors.Window;
		}

		public event CancelEventHandler DeletingRecords;
		public event CancelEventHandler AddingRecord;
		public event RowActionEventHandler RowDoubleClick;
		public event CurrentCellChangingEventHandler CurrentCellChanging;
		public event ColumnActionEventHandler CellEdited;
		// Bei Check- und Combo-Zellen sofort beim Klick, sonst beim Abschluss der Eingabe
		public new event ColumnActionEventHandler CellValueChanged;

		public InheritableBoolean AllowAddNew { get => allowAddNew; set { allowAddNew = value; MarkDirty(); } }
		// Delete() löscht nur bei True
		public InheritableBoolean AllowDelete { get; set; }
		public InheritableBoolean AllowEdit { get => allowEdit; set { allowEdit = value; SyncColumns(); } }
		public InheritableBoolean ColumnHeaders { get => columnHeaders; set { columnHeaders = value; ColumnHeadersVisible = value != InheritableBoolean.False; } }
		/// <summary>
		/// ColumnSetHeaders is only stored and has no effect in this stub, which has no column
		/// sets.
		/// </summary>
		public InheritableBoolean ColumnSetHeaders { get; set; }
		public InheritableBoolean RowHeaders { get => rowHeaders; set { rowHeaders = value; RowHeadersVisible = value == InheritableBoolean.True; } }
		/// <summary>
		/// GroupByBoxVisible, NewRowPosition and VisualStyle are only stored in this stub: no
		/// group-by box is shown, the new row always comes last and no visual style is drawn,
		/// whereas Janus GridEX shows the box and applies these settings.
		/// </summary>
		public bool GroupByBoxVisible { get; set; }
		public HideSelection HideSelection { get; set; }
		public NewRowPosition NewRowPosition { get; set; }
		public VisualStyle VisualStyle { get; set; }

		public new BorderStyle BorderStyle
		{
			get => borderStyle;
			set
			{
				borderStyle = value;
				base.BorderStyle = value == BorderStyle.None ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
			}
		}

		// Spalten füllen die Breite im Verhältnis ihrer Width
		public bool ColumnAutoResize
		{
			get => columnAutoResize;
			set
			{
				columnAutoResize = value;
				FitColumns();
			}
		}

		public new SelectionMode SelectionMode
		{
			get => MultiSelect ? SelectionMode.MultipleSelectionSameTable : SelectionMode.SingleSelection;
			set => MultiSelect = value == SelectionMode.MultipleSelectionSameTable;
		}

		// null, solange keine Struktur da ist und nachdem DataSource auf null gesetzt wurde
		public GridEXTable RootTable { get; private set; }

		// Liefert dasselbe Objekt zurück, das gesetzt wurde
		public new object DataSource
		{
			get => dataSource;
			set
			{
				if (view != null) view.ListChanged -= OnListChanged;
				dataSource = value;
				boundTable = value as DataTable;
				view = value as DataView ?? boundTable?.DefaultView;
				if (view != null) view.ListChanged += OnListChanged;
				newRow = null;
				if (view == null) ClearStructure();
				else if (RootTable != null && RootTable.Columns.Any(c => !view.Table.Columns.Contains(c.Key))) RetrieveStructure();
				else Refetch();
			}
		}

		// Eine Spalte je Datenspalte, Key = ColumnName, in Tabellenreihenfolge
		public void RetrieveStructure()
		{
			ClearStructure();
			if (view == null) return;
			RootTable = new GridEXTable(this);
			foreach (DataColumn dc in view.Table.Columns)
				RootTable.Columns.Add(new GridEXColumn(dc.ColumnName, dc.DataType == typeof(bool) ? EditType.CheckBox : EditType.TextBox));
			Refetch();
		}

		private void ClearStructure()
		{
			// Mono malt eine seitlich verschobene Ansicht ohne Spalten nicht: erst zur ersten Spalte
			restoring = true;
			try { if (CurrentCell != null) SetCurrent(CurrentCellAddress.Y, -1); }
			finally { restoring = false; }
			RootTable = null;
			rows = new List<GridEXRow>();
			selectedItems = null;
			TakeColumns();
			base.Rows.Clear();
		}

		// Nimmt die Spalten von hinten heraus: mit der letzten leert Mono alle Zeilen auf einmal, während
		// Rows.Clear und ein kleinerer RowCount sie einzeln entfernen
		private List<DataGridViewColumn> TakeColumns()
		{
			List<DataGridViewColumn> columns = base.Columns.Cast<DataGridViewColumn>().ToList();
			CurrentCell = null;
			for (int i = columns.Count - 1; i >= 0; i--) base.Columns.RemoveAt(i);
			return columns;
		}

		public void Refetch()
		{
			dirty = true;
			EnsureRows();
		}

		public override void Refresh()
		{
			Refetch();
			base.Refresh();
		}

		// Übernimmt die offene Eingabe in die Datenzeile
		public void UpdateData()
		{
			if (IsCurrentCellInEditMode || IsCurrentCellDirty) EndEdit();
			CommitNewRow(CurrentCellAddress.Y);
		}

		public new void Update()
		{
			UpdateData();
			base.Update();
		}

		// Breite nach Kopf und Inhalt der ersten 500 Zeilen (Monos GetPreferredWidth misst nicht)
		public void AutoSizeColumns()
		{
			EnsureRows();
			foreach (DataGridViewColumn dc in base.Columns)
			{
				if (!dc.Visible) continue;
				GridEXColumn c = Col(dc.Index);
				int w = TextRenderer.MeasureText(c.Caption, ColumnHeadersDefaultCellStyle.Font ?? Font).Width + (c.HeaderImage != null ? 40 : 24);
				if (c.EditType != EditType.CheckBox)
					foreach (GridEXRow r in rows.Take(500))
						if (r.RowType != RowType.GroupHeader) w = Math.Max(w, TextRenderer.MeasureText(Convert.ToString(c.ToCell(r.GetValue(c.Key))), Font).Width + 8);
				c.Width = w;
			}
		}

		// Bei ColumnAutoResize teilen sich die Spalten mit AllowSize die freie Breite im Verhältnis
		// ihrer Width (Monos Fill-Modus verteilt nicht)
		internal void FitColumns()
		{
			if (!columnAutoResize || RootTable == null) return;
			List<GridEXColumn> visible = RootTable.Columns.Where(c => c.Visible && c.GridColumn != null).ToList();
			List<GridEXColumn> flexible = visible.Where(c => c.AllowSize).ToList();
			int total = flexible.Sum(c => c.BaseWidth);
			int free = ClientSize.Width - (RowHeadersVisible ? RowHeadersWidth : 0) - visible.Where(c => !c.AllowSize).Sum(c => c.GridColumn.Width) - 2
				- (base.RowCount * RowTemplate.Height > ClientSize.Height - ColumnHeadersHeight ? SystemInformation.VerticalScrollBarWidth : 0);
			if (total <= 0 || free < flexible.Count * 20) return;
			foreach (GridEXColumn c in flexible) c.GridColumn.Width = Math.Max(20, free * c.BaseWidth / total);
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			FitColumns();
		}

		public new GridEXRow CurrentRow
		{
			get
			{
				if (addingRow != null) return addingRow;
				EnsureRows();
				int r = CurrentCellAddress.Y;
				return r >= 0 && r < rows.Count ? rows[r] : null;
			}
		}

		// Position der aktuellen Zeile, Gruppenzeilen mitgezählt; -1 ohne aktuelle Zeile
		public int Row
		{
			get
			{
				EnsureRows();
				return CurrentCellAddress.Y;
			}
		}

		public new int RowCount
		{
			get
			{
				EnsureRows();
				return rows.Count;
			}
		}

		public int RecordCount
		{
			get
			{
				EnsureRows();
				return rows.Count(r => r.RowType == RowType.Record);
			}
		}

		public GridEXRow GetRow(int position)
		{
			EnsureRows();
			return position >= 0 && position < rows.Count ? rows[position] : null;
		}

		// Gilt bis zur nächsten Änderung der Markierung oder der Zeilenliste
		public GridEXSelectedItemCollection SelectedItems
		{
			get
			{
				EnsureRows();
				return selectedItems ?? (selectedItems = new GridEXSelectedItemCollection(this));
			}
		}

		public void MoveFirst() => MoveTo(0);

		// Setzt die aktuelle Zeile, markiert nur sie und meldet SelectionChanged genau einmal
		public void MoveTo(int position)
		{
			EnsureRows();
			if (position < 0 || position >= rows.Count) return;
			quiet = true;
			try
			{
				ClearSelection();
				SetCurrent(position, CurrentCellAddress.X);
			}
			finally { quiet = false; }
			OnSelectionChanged(EventArgs.Empty);
		}

		// Markiert alle Zeilen und meldet SelectionChanged genau einmal
		public new void SelectAll()
		{
			quiet = true;
			try { base.SelectAll(); }
			finally { quiet = false; }
			OnSelectionChanged(EventArgs.Empty);
		}

		// rowIndex ist der Index in der gebundenen Liste
		public void MoveToRowIndex(int rowIndex)
		{
			EnsureRows();
			int p = rows.FindIndex(r => r.RowType == RowType.Record && r.RowIndex == rowIndex);
			if (p >= 0) MoveTo(p);
		}

		// Löscht die markierten Datensätze, wenn DeletingRecords nicht abbricht; fragt selbst nicht
		public void Delete()
		{
			EnsureRows();
			if (AllowDelete != InheritableBoolean.True) return;
			List<GridEXRow> records = Selected().Select(p => rows[p]).Where(r => r.RowType == RowType.Record).ToList();
			if (records.Count == 0) return;
			var e = new CancelEventArgs();
			DeletingRecords?.Invoke(this, e);
			if (e.Cancel) return;
			foreach (GridEXRow r in records) r.Delete();
			EnsureRows();
		}

		internal List<int> SelectedPositions()
		{
			EnsureRows();
			return Selected();
		}

		private List<int> Selected() =>
			base.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).Where(i => i >= 0 && i < rows.Count).OrderBy(i => i).ToList();

		internal void SelectPosition(int position)
		{
			EnsureRows();
			if (position >= 0 && position < rows.Count) base.Rows[position].Selected = true;
		}

		private GridEXColumn Col(int index) => (GridEXColumn)base.Columns[index].Tag;

		// Legt die Spalte des Rasters passend zum EditType an und überträgt die Eigenschaften
		internal void SyncColumn(GridEXColumn c)
		{
			Type type = c.EditType == EditType.CheckBox ? typeof(DataGridViewCheckBoxColumn)
				: c.EditType == EditType.Combo && c.HasValueList ? typeof(DataGridViewComboBoxColumn) : typeof(DataGridViewTextBoxColumn);
			DataGridViewColumn dc = c.GridColumn;
			if (dc == null || dc.GetType() != type)
			{
				var n = (DataGridViewColumn)Activator.CreateInstance(type);
				n.Tag = c;
				n.Name = c.Key;
				n.Width = Math.Max(5, c.Width);
				if (n is DataGridViewComboBoxColumn cb) cb.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
				if (dc == null) base.Columns.Add(n);
				else
				{
					List<DataGridViewColumn> order = DisplayOrder();
					order[order.IndexOf(dc)] = n;
					int index = dc.Index;
					base.Columns.RemoveAt(index);
					base.Columns.Insert(index, n);
					SetDisplayOrder(order);
				}
				c.GridColumn = dc = n;
			}
			dc.HeaderText = c.Caption;
			dc.Visible = c.Visible;
			dc.Resizable = c.AllowSize ? DataGridViewTriState.True : DataGridViewTriState.False;
			dc.ReadOnly = c.EditType == EditType.NoEdit || allowEdit == InheritableBoolean.False;
			dc.SortMode = c.AllowSort ? DataGridViewColumnSortMode.Programmatic : DataGridViewColumnSortMode.NotSortable;
			if (dc is DataGridViewComboBoxColumn combo)
			{
				combo.Items.Clear();
				foreach (GridEXValueListItem i in c.ValueList) combo.Items.Add(i.Text ?? "");
			}
			FitColumns();
			Invalidate();
		}

		private List<DataGridViewColumn> DisplayOrder() => base.Columns.Cast<DataGridViewColumn>().OrderBy(d => d.DisplayIndex).ToList();

		// Stellt jede Spalte der Reihe nach ans Ende. Mono ordnet gleiche DisplayIndex-Werte beliebig,
		// Count ist dort frei von Gleichständen; .NET nimmt nur Werte bis Count - 1.
		private void SetDisplayOrder(List<DataGridViewColumn> order)
		{
			foreach (DataGridViewColumn d in order)
				try { d.DisplayIndex = order.Count; }
				catch (ArgumentOutOfRangeException) { d.DisplayIndex = order.Count - 1; }
		}

		internal void MoveColumn(GridEXColumn c, int position)
		{
			if (c.GridColumn == null || position < 0 || position >= ColumnCount) return;
			List<DataGridViewColumn> order = DisplayOrder();
			order.Remove(c.GridColumn);
			order.Insert(position, c.GridColumn);
			SetDisplayOrder(order);
		}

		private void SyncColumns()
		{
			if (RootTable != null) foreach (GridEXColumn c in RootTable.Columns) SyncColumn(c);
		}

		// Sortierung, Gruppen oder Filter geändert
		internal void LayoutChanged()
		{
			if (RootTable == null) return;
			foreach (DataGridViewColumn dc in base.Columns)
				if (dc.SortMode != DataGridViewColumnSortMode.NotSortable) dc.HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.None;
			foreach (GridEXSortKey k in RootTable.SortKeys)
			{
				DataGridViewColumn dc = k.Column?.GridColumn;
				if (dc != null && dc.SortMode != DataGridViewColumnSortMode.NotSortable)
					dc.HeaderCell.SortGlyphDirection = k.SortOrder == GridSortOrder.Ascending ? System.Windows.Forms.SortOrder.Ascending : System.Windows.Forms.SortOrder.Descending;
			}
			MarkDirty();
		}

		private void OnListChanged(object sender, ListChangedEventArgs e)
		{
			if (e.ListChangedType == ListChangedType.ItemChanged && RootTable != null && RootTable.SortKeys.Count == 0
				&& RootTable.Groups.Count == 0 && RootTable.Filter == null)
				Invalidate();
			else
				MarkDirty();
		}

		// Die Zeilenliste wird bei der nächsten Abfrage oder nach dem laufenden Ereignis neu aufgebaut
		private void MarkDirty()
		{
			dirty = true;
			if (rebuildPosted || !IsHandleCreated) return;
			rebuildPosted = true;
			BeginInvoke((MethodInvoker)delegate { rebuildPosted = false; EnsureRows(); });
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			if (dirty) MarkDirty();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && view != null) view.ListChanged -= OnListChanged;
			base.Dispose(disposing);
		}

		// Baut die Zeilenliste neu; aktuelle und markierte Zeilen bleiben auf ihren Datensätzen
		private void EnsureRows()
		{
			if (!dirty) return;
			dirty = false;
			selectedItems = null;
			Point cell = CurrentCellAddress;
			object current = cell.Y >= 0 && cell.Y < rows.Count ? rows[cell.Y].Id : null;
			List<object> selected = Selected().Select(p => rows[p].Id).ToList();
			rows = BuildRows();
			var positions = new Dictionary<object, int>();
			for (int i = 0; i < rows.Count; i++) positions[rows[i].Id] = i;
			int target = current != null && positions.TryGetValue(current, out int p) ? p : Math.Min(cell.Y, rows.Count - 1);
			restoring = true;
			try
			{
				if (ColumnCount > 0 && base.RowCount != rows.Count)
				{
					// Verkleinern: die Spalten kommen heraus und wieder hinein
					if (rows.Count < base.RowCount)
					{
						List<DataGridViewColumn> order = DisplayOrder();
						base.Columns.AddRange(TakeColumns().ToArray());
						SetDisplayOrder(order);
					}
					base.RowCount = rows.Count;
					FitColumns();
				}
				ClearSelection();
				if (target >= 0) SetCurrent(target, cell.X);
				if (MultiSelect)
					foreach (object id in selected)
						if (positions.TryGetValue(id, out p)) base.Rows[p].Selected = true;
				// Eine vorher unmarkierte aktuelle Zeile bleibt unmarkiert
				if (MultiSelect && current != null && target >= 0 && target < base.RowCount && Equals(rows[target].Id, current) && !selected.Contains(current))
					base.Rows[target].Selected = false;
			}
			finally { restoring = false; }
			Invalidate();
			if (target >= 0 && !Equals(rows[target].Id, current)) OnSelectionChanged(EventArgs.Empty);
		}

		private void SetCurrent(int position, int column)
		{
			if (column < 0 || column >= ColumnCount || !base.Columns[column].Visible)
				column = base.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).Select(c => c.Index).DefaultIfEmpty(-1).First();
			if (column < 0 || position >= base.RowCount) return;
			try { CurrentCell = base.Rows[position].Cells[column]; }
			catch (InvalidOperationException) { }
			base.Rows[position].Selected = true;
		}

		private List<GridEXRow> BuildRows()
		{
			var list = new List<GridEXRow>();
			if (view == null || RootTable == null) return list;
			IEnumerable<GridEXRow> records = boundTable != null
				? boundTable.Rows.Cast<System.Data.DataRow>().Select((r, i) => new GridEXRow(this, RowType.Record, r, null, i))
					.Where(r => r.Row.RowState != DataRowState.Deleted && r.Row.RowState != DataRowState.Detached)
				: view.Cast<DataRowView>().Select((v, i) => new GridEXRow(this, RowType.Record, v.Row, v, i));
			GridEXFilterCondition f = RootTable.Filter;
			if (f?.Column != null) records = records.Where(r => Matches(r.GetValue(f.Column.Key), f.ConditionOperator, f.Value));

			// Erst nach den Gruppenspalten, dann nach den SortKeys; OrderBy ist stabil
			List<GridEXColumn> groupColumns = RootTable.Groups.Where(g => g.Column != null).Select(g => g.Column).ToList();
			IOrderedEnumerable<GridEXRow> sorted = null;
			foreach (GridEXSortKey k in groupColumns.Select(c => new GridEXSortKey(c, GridSortOrder.Ascending))
				.Concat(RootTable.SortKeys.Where(k => k.Column != null)))
			{
				string key = k.Column.Key;
				Func<GridEXRow, object> value = r => r.GetValue(key);
				bool desc = k.SortOrder == GridSortOrder.Descending;
				sorted = sorted == null
					? (desc ? records.OrderByDescending(value, comparer) : records.OrderBy(value, comparer))
					: (desc ? sorted.ThenByDescending(value, comparer) : sorted.ThenBy(value, comparer));
			}
			if (sorted != null) records = sorted;

			GridEXRow header = null;
			foreach (GridEXRow r in records)
			{
				if (groupColumns.Count > 0)
				{
					// With several group columns this stub makes one flat group row for each
					// combination of values, captioned with all of them, unlike Janus GridEX,
					// which nests one group level per column.
					string key = string.Join("\u0002", groupColumns.Select(c => Convert.ToString(r.GetValue(c.Key))));
					if (header == null || header.GroupKey != key)
					{
						// Group rows here cannot be collapsed, so their records always follow
						// them, unlike Janus GridEX, where group rows expand and collapse.
						header = new GridEXRow(this, RowType.GroupHeader, null, null, -1)
						{
							GroupKey = key,
							GroupColumn = groupColumns[0],
							GroupValue = r.GetValue(groupColumns[0].Key),
							GroupCaption = string.Join(", ", groupColumns.Select(c => c.Caption + ": " + Convert.ToString(r.GetValue(c.Key))))
						};
						list.Add(header);
					}
				}
				list.Add(r);
			}
			for (int i = 0; i < list.Count; i++)
			{
				if (list[i].RowType != RowType.GroupHeader) continue;
				int j = i + 1;
				while (j < list.Count && list[j].RowType == RowType.Record) j++;
				list[i].GroupCaption += " (" + (j - i - 1) + ")";
			}

			if (allowAddNew == InheritableBoolean.True)
			{
				if (newRow == null)
				{
					newRow = view.Table.NewRow();
					foreach (GridEXColumn c in RootTable.Columns)
						if (c.DefaultValue != null)
							try { newRow[c.Key] = c.DefaultValue; } catch (Exception) { }
				}
				list.Add(new GridEXRow(this, RowType.NewRecord, newRow, null, -1));
			}
			for (int i = 0; i < list.Count; i++) list[i].Position = i;
			return list;
		}

		internal static bool Matches(object value, ConditionOperator op, object compareTo) =>
			ValuesEqual(value, compareTo) == (op == ConditionOperator.Equal);

		// Vergleich nach Umwandlung: 1.0 (double) gleich 1 (int), true gleich "True"
		internal static bool ValuesEqual(object a, object b)
		{
			bool na = a == null || a is DBNull, nb = b == null || b is DBNull;
			if (na || nb) return na && nb;
			if (a.Equals(b)) return true;
			return IsNumber(a) && IsNumber(b) ? Convert.ToDouble(a) == Convert.ToDouble(b) : Convert.ToString(a) == Convert.ToString(b);
		}

		internal static int CompareValues(object a, object b)
		{
			bool na = a == null || a is DBNull, nb = b == null || b is DBNull;
			if (na || nb) return na == nb ? 0 : na ? -1 : 1;
			if (IsNumber(a) && IsNumber(b)) return Convert.ToDouble(a).CompareTo(Convert.ToDouble(b));
			if (a.GetType() == b.GetType() && a is IComparable c) return c.CompareTo(b);
			return string.Compare(Convert.ToString(a), Convert.ToString(b), StringComparison.CurrentCulture);
		}

		private static bool IsNumber(object o)
		{
			TypeCode t = Type.GetTypeCode(o.GetType());
			return t >= TypeCode.SByte && t <= TypeCode.Decimal;
		}

		private Font StyleFont(FontStyle style)
		{
			if (!fonts.TryGetValue(style, out Font f)) fonts[style] = f = new Font(Font, style);
			return f;
		}

		protected override void OnCellValueNeeded(DataGridViewCellValueEventArgs e)
		{
			if (e.RowIndex >= rows.Count || e.ColumnIndex < 0 || rows[e.RowIndex].RowType == RowType.GroupHeader) return;
			GridEXColumn c = Col(e.ColumnIndex);
			e.Value = c.ToCell(rows[e.RowIndex].GetValue(c.Key));
		}

		protected override void OnCellValuePushed(DataGridViewCellValueEventArgs e)
		{
			if (e.RowIndex >= rows.Count || e.ColumnIndex < 0) return;
			GridEXRow r = rows[e.RowIndex];
			GridEXColumn c = Col(e.ColumnIndex);
			if (r.RowType == RowType.GroupHeader) return;
			try { r.SetValue(c.Key, c.FromCell(e.Value)); }
			catch (Exception) { return; }
			if (r.RowType == RowType.NewRecord) newRowEdited = true;
			pushedColumn = c;
		}

		protected override void OnCellBeginEdit(DataGridViewCellCancelEventArgs e)
		{
			if (e.RowIndex >= rows.Count || rows[e.RowIndex].RowType == RowType.GroupHeader) e.Cancel = true;
			base.OnCellBeginEdit(e);
		}

		// Ein Klick in eine Check- oder Combo-Zelle schreibt den Wert sofort in die Datenzeile
		protected override void OnCurrentCellDirtyStateChanged(EventArgs e)
		{
			base.OnCurrentCellDirtyStateChanged(e);
			if (IsCurrentCellDirty && !(CurrentCell is DataGridViewTextBoxCell))
			{
				CommitEdit(DataGridViewDataErrorContexts.Commit);
				RaiseValueChanged();
			}
		}

		protected override void OnCellEndEdit(DataGridViewCellEventArgs e)
		{
			base.OnCellEndEdit(e);
			GridEXColumn edited = pushedColumn;
			RaiseValueChanged();
			if (edited != null) CellEdited?.Invoke(this, new ColumnActionEventArgs(edited));
		}

		private void RaiseValueChanged()
		{
			GridEXColumn c = pushedColumn;
			pushedColumn = null;
			if (c != null) CellValueChanged?.Invoke(this, new ColumnActionEventArgs(c));
		}

		// Die bearbeitete neue Zeile wird beim Verlassen oder mit UpdateData übernommen; AddingRecord
		// sieht sie als CurrentRow. Ohne gültigen Schlüssel wird sie verworfen.
		private void CommitNewRow(int position)
		{
			if (!newRowEdited || position < 0 || position >= rows.Count || rows[position].RowType != RowType.NewRecord) return;
			newRowEdited = false;
			var args = new CancelEventArgs();
			addingRow = rows[position];
			try { AddingRecord?.Invoke(this, args); }
			finally { addingRow = null; }
			if (!args.Cancel)
				try { view.Table.Rows.Add(newRow); } catch (Exception) { }
			newRow = null;
			MarkDirty();
		}

		// Enter und das Verlassen des Rasters übernehmen die neue Zeile auch ohne Zeilenwechsel
		protected override bool ProcessDataGridViewKey(KeyEventArgs e)
		{
			bool done = base.ProcessDataGridViewKey(e);
			if (e.KeyCode == Keys.Enter) CommitNewRow(CurrentCellAddress.Y);
			return done;
		}

		protected override void OnLeave(EventArgs e)
		{
			UpdateData();
			base.OnLeave(e);
		}

		protected override void OnSelectionChanged(EventArgs e)
		{
			selectedItems = null;
			if (!restoring && !quiet) base.OnSelectionChanged(e);
		}

		protected override void OnCurrentCellChanged(EventArgs e)
		{
			int previous = lastRow;
			lastRow = CurrentCellAddress.Y;
			if (restoring) return;
			if (previous != lastRow) CommitNewRow(previous);
			base.OnCurrentCellChanged(e);
		}

		protected override void OnCellLeave(DataGridViewCellEventArgs e)
		{
			base.OnCellLeave(e);
			if (!restoring) CurrentCellChanging?.Invoke(this, new CurrentCellChangingEventArgs());
		}

		protected override void OnCellDoubleClick(DataGridViewCellEventArgs e)
		{
			base.OnCellDoubleClick(e);
			if (e.RowIndex >= 0 && e.RowIndex < rows.Count) RowDoubleClick?.Invoke(this, new RowActionEventArgs());
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete && AllowDelete == InheritableBoolean.True && !IsCurrentCellInEditMode)
			{
				Delete();
				e.Handled = true;
				return;
			}
			base.OnKeyDown(e);
		}

		// Klick auf den Spaltenkopf sortiert nach dieser Spalte, ein zweiter Klick absteigend
		protected override void OnColumnHeaderMouseClick(DataGridViewCellMouseEventArgs e)
		{
			base.OnColumnHeaderMouseClick(e);
			if (RootTable == null || e.Button != MouseButtons.Left || e.ColumnIndex < 0) return;
			GridEXColumn c = Col(e.ColumnIndex);
			if (!c.AllowSort) return;
			bool asc = RootTable.SortKeys.Count == 1 && RootTable.SortKeys[0].Column == c && RootTable.SortKeys[0].SortOrder == GridSortOrder.Ascending;
			RootTable.SortKeys.Clear();
			RootTable.SortKeys.Add(c, asc ? GridSortOrder.Descending : GridSortOrder.Ascending);
		}

		protected override void OnDataError(bool displayErrorDialogIfNoHandler, DataGridViewDataErrorEventArgs e)
		{
			e.ThrowException = false;
		}

		// Formatbedingungen: Zeilen, deren Spalte Value1 gleicht (oder nicht), in deren Farbe und Schrift
		private FontStyle ConditionStyle(int rowIndex, ref Color foreColor)
		{
			FontStyle style = FontStyle.Regular;
			if (RootTable == null || rowIndex < 0 || rowIndex >= rows.Count || rows[rowIndex].RowType != RowType.Record) return style;
			foreach (GridEXFormatCondition fc in RootTable.FormatConditions)
			{
				if (fc.Column == null || !Matches(rows[rowIndex].GetValue(fc.Column.Key), fc.ConditionOperator, fc.Value1)) continue;
				if (!fc.FormatStyle.ForeColor.IsEmpty) foreColor = fc.FormatStyle.ForeColor;
				if (fc.FormatStyle.FontBold == TriState.True) style |= FontStyle.Bold;
				if (fc.FormatStyle.FontStrikeout == TriState.True) style |= FontStyle.Strikeout;
			}
			return style;
		}

		protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
		{
			base.OnCellFormatting(e);
			Color fore = Color.Empty;
			FontStyle style = ConditionStyle(e.RowIndex, ref fore);
			if (!fore.IsEmpty) e.CellStyle.ForeColor = fore;
			if (style != FontStyle.Regular) e.CellStyle.Font = StyleFont(style);
		}

		protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
		{
			if (e.RowIndex >= 0 && e.RowIndex < rows.Count && rows[e.RowIndex].RowType == RowType.GroupHeader)
			{
				// Gruppenzeile: eine Fläche über die ganze Zeile, der Text folgt in OnRowPostPaint
				bool selected = (e.State & DataGridViewElementStates.Selected) != 0;
				using (var b = new SolidBrush(selected ? DefaultCellStyle.SelectionBackColor : SystemColors.Control))
					e.Graphics.FillRectangle(b, e.CellBounds);
				e.Graphics.DrawLine(SystemPens.ControlDark, e.CellBounds.Left, e.CellBounds.Bottom - 1, e.CellBounds.Right, e.CellBounds.Bottom - 1);
				e.Handled = true;
				return;
			}
			if (e.ColumnIndex >= 0 && !(base.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn) && e.CellStyle.Font?.Strikeout == true)
			{
				// Durchgestrichen (Schrift aus OnCellFormatting): Mono zeichnet den Strich der Schrift nicht, also selbst
				Color fore = Color.Empty;
				ConditionStyle(e.RowIndex, ref fore);
				e.Paint(e.ClipBounds, DataGridViewPaintParts.All);
				string text = Convert.ToString(e.FormattedValue);
				if (text.Length > 0)
				{
					bool selected = (e.State & DataGridViewElementStates.Selected) != 0;
					int w = Math.Min(TextRenderer.MeasureText(text, StyleFont(FontStyle.Strikeout), Size.Empty, TextFormatFlags.NoPadding).Width, e.CellBounds.Width - 4);
					int y = e.CellBounds.Y + e.CellBounds.Height / 2;
					using (var pen = new Pen(selected ? DefaultCellStyle.SelectionForeColor : fore.IsEmpty ? ForeColor : fore))
						e.Graphics.DrawLine(pen, e.CellBounds.X + 2, y, e.CellBounds.X + 2 + w, y);
				}
				e.Handled = true;
				return;
			}
			if (e.RowIndex == -1 && e.ColumnIndex >= 0 && Col(e.ColumnIndex).HeaderImage is Image img)
			{
				Rectangle b = e.CellBounds;
				int s = Math.Min(16, b.Height - 4);
				e.PaintBackground(e.ClipBounds, false);
				e.Graphics.DrawImage(img, new Rectangle(b.X + 3, b.Y + (b.Height - s) / 2, s, s));
				TextRenderer.DrawText(e.Graphics, Convert.ToString(e.Value), e.CellStyle.Font, new Rectangle(b.X + s + 6, b.Y, b.Width - s - 8, b.Height),
					e.CellStyle.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
				e.Handled = true;
				return;
			}
			base.OnCellPainting(e);
		}

		protected override void OnRowPostPaint(DataGridViewRowPostPaintEventArgs e)
		{
			base.OnRowPostPaint(e);
			if (e.RowIndex >= rows.Count || rows[e.RowIndex].RowType != RowType.GroupHeader) return;
			int left = (RowHeadersVisible ? RowHeadersWidth : 0) + 4;
			bool selected = (e.State & DataGridViewElementStates.Selected) != 0;
			TextRenderer.DrawText(e.Graphics, rows[e.RowIndex].GroupCaption, StyleFont(FontStyle.Bold),
				new Rectangle(left, e.RowBounds.Y, Math.Max(0, ClientSize.Width - left), e.RowBounds.Height),
				selected ? DefaultCellStyle.SelectionForeColor : ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
		}
	}
}

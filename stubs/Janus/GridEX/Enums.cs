// Stand-in for the Janus control suite (Janus.Windows.GridEX), written from the program's calls.
// The grid's enums, event arguments and delegates. These names live in their own namespace:
// InheritableBoolean, BorderStyle and VisualStyle here are not those of Janus.Windows.UI.
using System;

namespace Janus.Windows.GridEX
{
	public enum InheritableBoolean { Default, True, False }

	public enum BorderStyle { Default, None, Flat }

	public enum HideSelection { Default, Highlight }

	public enum VisualStyle { Standard, Office2007, VS2005 }

	public enum NewRowPosition { Default, BottomRow }

	public enum EditType { NoEdit, TextBox, CheckBox, Combo }

	public enum FilterEditType { TextBox, CheckBox }

	public enum SelectableCells { Default, Column }

	public enum SelectionMode { SingleSelection, MultipleSelectionSameTable }

	public enum SortOrder { Ascending, Descending }

	// Gruppenzeilen melden GroupHeader; frmMain.GetCurrentGroupIndices sucht damit die Gruppengrenze
	public enum RowType { Record, GroupHeader, NewRecord }

	public enum ConditionOperator { Equal, NotEqual }

	public enum TriState { Empty, True, False }

	public enum TextAlignment { Near, Center, Far }

	public class RowActionEventArgs : EventArgs { }

	public class ColumnActionEventArgs : EventArgs
	{
		public ColumnActionEventArgs(GridEXColumn column) { Column = column; }
		public GridEXColumn Column { get; }
	}

	public class CurrentCellChangingEventArgs : EventArgs { }

	public delegate void RowActionEventHandler(object sender, RowActionEventArgs e);

	public delegate void ColumnActionEventHandler(object sender, ColumnActionEventArgs e);

	public delegate void CurrentCellChangingEventHandler(object sender, CurrentCellChangingEventArgs e);
}

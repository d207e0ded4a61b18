/*
 * Edits the normalization formats and their find/replace rules, which share one DataSet that a
 * NormalizationRules object loads from and saves to an XML file beside the application. The format
 * grid is bound to the Formats table's default view. Selecting a format first writes the side
 * panel (description and up to three inherited formats) back to the format being left. After a
 * timer tick it then shows the new format's panel values and filters the rules grid to its
 * FormatID. Rules of every format live in one Rules table, so moving and inserting rules work on
 * table indexes and skip rows of other formats, and a second short timer batches rule-grid events
 * into one toolbar update.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using VALSANO.FuzzyDupesNet;
using KS.Common;

namespace FuzzyDupes
{
	public partial class frmNormalizeListEditor : KS.VisualStyles.VistaWindow
	{

		/// <summary>
		/// Set true only after OK has saved the file successfully; callers can read it once the
		/// dialog has closed.
		/// </summary>
		public bool bOK;
		/// <summary>
		/// ID of the format whose description and inherited sets the side panel shows; empty until
		/// a format is selected. SaveChanges writes the panel to this row before the selection
		/// moves on.
		/// </summary>
		string OldFormGUID = "";
		/// <summary>
		/// Shared with NR: loading and creating take NR's dataset, and SaveFormats hands this one
		/// back to NR before writing.
		/// </summary>
		private DataSet DS;
		/// <summary>
		/// Set by any edit in the side panel and cleared once ShowData fills the panel or
		/// SaveChanges writes it, so an untouched panel is not written back.
		/// </summary>
		private bool bDataChanged;
		/// <summary>
		/// Rules grid row seen at the last current-cell change, used to tell a move to another row
		/// from a move within the same row.
		/// </summary>
		private int pLastRow;

		VALSANO.FuzzyDupesNet.NormalizationRules NR;


		public frmNormalizeListEditor()
			: base()
		{

			//This call is required by the Windows Form Designer.
			InitializeComponent();
			NR = new NormalizationRules();
			// When the default file cannot be loaded (LoadFormats has already shown the error), an
			// empty dataset is built instead, so the grids always have Formats and Rules tables to
			// bind to.
			if (!LoadFormats(DefaultFilename()))
			{
				CreateDataset();
			}
			modGlobal.CursorWait();
			InitGrids();
			modGlobal.CursorDefault();


		}


		private void frmNormalizeListEditor_Load(System.Object sender, System.EventArgs e)
		{
		}

		private void InitGrids()
		{
			// Formats are bound through the default view, so the view's sort and Find apply to
			// what the grid shows.
			grdFormats.DataSource = DS.Tables["Formats"].DefaultView;

			grdFormats.RetrieveStructure();
			grdFormats.Refetch();
			grdFormats.GroupByBoxVisible = false;
			GridEXColumn dc;
			// Only FormatName is visible; the other columns are hidden but stay in the grid so the
			// Current helpers and ShowData can still read their cells.
			dc = grdFormats.RootTable.Columns["ID"];
			dc.Caption = "ID";
			dc.EditType = EditType.NoEdit;
			dc.Visible = false;
			dc = grdFormats.RootTable.Columns["FormatName"];
			dc.Width = 60;
			dc.Caption = "Format Name";
			dc.EditType = EditType.TextBox;
			dc.AllowSize = true;
			dc.Selectable = false;
			dc.SelectableCells = SelectableCells.Column;
			dc = grdFormats.RootTable.Columns["Description"];
			dc.Width = 60;
			dc.Caption = FuzzyDupes.Properties.Resources.FormatDescription;
			dc.EditType = EditType.NoEdit;
			dc.AllowSize = true;
			dc.Visible = false;
			dc = grdFormats.RootTable.Columns["Inherits1"];
			dc.Width = 60;
			dc.Caption = FuzzyDupes.Properties.Resources.FormatInherits + " 1";
			dc.EditType = EditType.NoEdit;
			dc.AllowSize = true;
			dc.Visible = false;
			dc = grdFormats.RootTable.Columns["Inherits2"];
			dc.Width = 60;
			dc.Caption = FuzzyDupes.Properties.Resources.FormatInherits + " 2";
			dc.EditType = EditType.NoEdit;
			dc.AllowSize = true;
			dc.Visible = false;
			dc = grdFormats.RootTable.Columns["Inherits3"];
			dc.Width = 60;
			dc.Caption = FuzzyDupes.Properties.Resources.FormatInherits + " 3";
			dc.EditType = EditType.NoEdit;
			dc.AllowSize = true;
			dc.Visible = false;
			dc = grdFormats.RootTable.Columns["RequiresStandardConversion"];
			dc.Width = 60;
			dc.Caption = FuzzyDupes.Properties.Resources.StandardNormRequired;
			dc.EditType = EditType.NoEdit;
			dc.AllowSize = false;
			dc.Visible = false;
			// New format rows default to requiring standard conversion.
			dc.DefaultValue = true;
			dc = grdFormats.RootTable.Columns["CanEdit"];
			dc.Width = 40;
			dc.Caption = "CanEdit";
			dc.EditType = EditType.NoEdit;
			dc.AllowSize = false;
			dc.Visible = false;
			dc = grdFormats.RootTable.Columns["CanDelete"];
			dc.Width = 40;
			dc.Caption = "CanDelete";
			dc.EditType = EditType.NoEdit;
			dc.AllowSize = false;
			dc.Visible = false;
			grdFormats.AutoSizeColumns();
			grdFormats.ColumnAutoResize = true;
			grdFormats.SelectionMode = Janus.Windows.GridEX.SelectionMode.SingleSelection;

			// Rules are bound to the table itself, and MoveRule and mnuInsertRule_Click use a
			// rules grid RowIndex directly as an index into DS.Tables["Rules"].Rows.
			grdRules.DataSource = DS.Tables["Rules"];

			grdRules.RetrieveStructure();
			grdRules.Refetch();
			grdRules.GroupByBoxVisible = false;
			grdRules.HideSelection = HideSelection.Highlight;
			dc = grdRules.RootTable.Columns["ID"];
			dc.Caption = "ID";
			dc.EditType = EditType.NoEdit;
			dc.Visible = false;
			dc = grdRules.RootTable.Columns["FormatID"];
			dc.Caption = "FormatID";
			dc.EditType = EditType.NoEdit;
			dc.Visible = false;
			// Sorting is turned off for Find and Replace because the order of rows is what
			// MoveRule rearranges.
			dc = grdRules.RootTable.Columns["Find"];
			dc.Width = 60;
			dc.Caption = FuzzyDupes.Properties.Resources.NormFormatSearchLong;
			dc.EditType = EditType.TextBox;
			dc.AllowSize = true;
			dc.AllowSort = false;
			dc = grdRules.RootTable.Columns["Replace"];
			dc.Width = 60;
			dc.Caption = FuzzyDupes.Properties.Resources.NormFormatSearchShort;
			dc.EditType = EditType.TextBox;
			dc.AllowSize = true;
			dc.AllowSort = false;
			grdRules.AutoSizeColumns();
			grdRules.ColumnAutoResize = true;
			grdRules.SelectionMode = Janus.Windows.GridEX.SelectionMode.MultipleSelectionSameTable;

			// ApplyDefaultSort sorts the view by the table's primary key, which DefaultView.Find
			// in EditFormat searches; the grid's own sort key then shows formats by name.
			DS.Tables["Formats"].DefaultView.ApplyDefaultSort = true;
			grdFormats.RootTable.SortKeys.Add(grdFormats.RootTable.Columns["FormatName"], Janus.Windows.GridEX.SortOrder.Ascending);
			// Selecting the first format is left to timer_load, so it runs from the message loop
			// once the form is up rather than inside the constructor.
			timer_load.Enabled = true;

		}

		private void CreateDataset()
		{
			// Empty dataset built by NR, used when no file could be loaded.
			NR.CreateDataset();
			DS = NR.DS;
		}

		private void cmdFormatNew_Click(System.Object sender, System.EventArgs e)
		{
			EditFormat(true);
			// Refreshes the side panel for whichever row is current after the dialog.
			ShowData();
		}

		private void cmdFormatEdit_Click(System.Object sender, System.EventArgs e)
		{
			EditFormat(false);
		}

		private void cmdFormatDelete_Click(System.Object sender, System.EventArgs e)
		{
			// Delete asks for confirmation through grdFormats_DeletingRecords; ShowData then fills
			// the panel for the row that becomes current.
			grdFormats.Delete();
			ShowData();
		}

		/// <summary>
		/// Opens frmNormalizeFormat for a new format or the current one. On OK a new format gets an
		/// upper-case GUID as ID and is selected, while an edited one has its name and
		/// standard-conversion flag written through the grid.
		/// </summary>
		private void EditFormat(bool bNew)
		{
			if (!bNew)
			{
				// Editing first requires CanDelete and returns without a message when it is false;
				// only then are the row type and CanEdit checked, each with a message.
				if (!CurrentCanDelete())
				{
					return;
				}
			}

			frmNormalizeFormat frm = new FuzzyDupes.frmNormalizeFormat();
			this.VisualStyleManager1.AddControl(frm, true);
			GridEXRow g;
			if (!bNew)
			{
				g = grdFormats.CurrentRow;
				if (g == null || g.RowType != RowType.Record)
				{
					modGlobal.ErrMsgBox(FuzzyDupes.Properties.Resources.NormSelectFormat);
					return;
				}
				if (!Strings.GetSafeBool(g.Cells["CanEdit"].Value))
				{
					modGlobal.ErrMsgBox(FuzzyDupes.Properties.Resources.NormFormatNoEdit);
					return;
				}

				// Preloads the dialog with the current name and flag.
				frm.SetEditmode(Strings.GetSafeString(g.Cells["FormatName"].Value), Strings.GetSafeBool(g.Cells["RequiresStandardConversion"].Value));
			}

			frm.ShowDialog(this);
			if (frm.bOK)
			{
				// The dialog's bNewMode, not the bNew argument, decides between adding and
				// updating.
				if (frm.bNewMode)
				{

					string formGUID = Guid.NewGuid().ToString().ToUpper();
					System.Data.DataRow dr = DS.Tables["Formats"].NewRow();
					dr["ID"] = formGUID;
					dr["FormatName"] = frm.txtFormatName.Text.Trim();
					dr["RequiresStandardConversion"] = frm.chkRequiresStandard.Checked;
					DS.Tables["Formats"].Rows.Add(dr);
					// Find searches the view's sort key, the primary key chosen by
					// ApplyDefaultSort; -1 means the row was not found and the grid is not moved.
					int i = DS.Tables["Formats"].DefaultView.Find(formGUID);
					if (i >= 0)
					{
						grdFormats.MoveToRowIndex(i);
					}

				}
				else
				{
					g = grdFormats.CurrentRow;
					if (g == null || g.RowType != RowType.Record)
					{
						modGlobal.ErrMsgBox(FuzzyDupes.Properties.Resources.NormRecordNotFound);
					}
					else
					{
						g.Cells["FormatName"].Value = frm.txtFormatName.Text.Trim();
						g.Cells["RequiresStandardConversion"].Value = frm.chkRequiresStandard.Checked;
						// Commits the changed cells to the bound row.
						grdFormats.Update();
					}
				}
			}
			frm.Dispose();
			frm = null;
			grdFormats.Focus();
		}

		/// <summary>
		/// Pending grid edits are committed first, then the side panel is written to its row, and
		/// only then is the dataset saved, so the file holds the last edits. When saving fails the
		/// editor stays open with its edits.
		/// </summary>
		private void cmdOK_Click(System.Object sender, System.EventArgs e)
		{
			grdFormats.Update();
			grdRules.Update();
			SaveChanges(OldFormGUID);
			if (!SaveFormats(DefaultFilename()))
				return;
			bOK = true;
			this.Close();
		}

		public string DefaultFilename()
		{
			return Strings.ApplicationPath(true) + "Normalize.xml";
		}

		public bool SaveFormats(string Filename)
		{
			modGlobal.CursorWait();
			try
			{
				// Hands the edited dataset to NR so NR writes these tables.
				NR.DS = DS;
				NR.SaveFormats(Filename);

			}
			catch (Exception ex)
			{
				// Failures are reported as a message and false instead of an exception; the wait
				// cursor is reset on both paths.
				modGlobal.CursorDefault();
				modGlobal.ErrMsgBox(ex.Message);
				return false;
			}
			modGlobal.CursorDefault();
			return true;
		}

		public bool LoadFormats(string Filename)
		{
			modGlobal.CursorWait();
			try
			{
				NR.LoadFormats(Filename);
				// Only on success does NR's freshly loaded dataset replace DS; after a failure DS
				// keeps its earlier value, which in the constructor is still unset until
				// CreateDataset runs.
				DS = NR.DS;
			}
			catch (Exception ex)
			{
				modGlobal.CursorDefault();
				modGlobal.ErrMsgBox(ex.Message);
				return false;
			}
			modGlobal.CursorDefault();
			return true;

		}

		private void grdFormats_RowDoubleClick(System.Object sender, Janus.Windows.GridEX.RowActionEventArgs e)
		{
			EditFormat(false);
		}

		/// <summary>
		/// Writes the description and the three inherited sets from the side panel back to the row
		/// with the given ID. This only happens when the panel was edited since it was last filled
		/// or written. It returns false when no set is tracked or the row is gone, for example after
		/// a delete. Empty values are stored through ConvertNull.
		/// </summary>
		private bool SaveChanges(string GUID)
		{
			// An empty ID, as before any format was selected, has no row to write and counts as
			// failure.
			if (GUID == "")
				return false;

			if (!bDataChanged)
				return true;
			// Rows.Find looks rows up by primary key, so the Formats table needs one; without it
			// the call throws.
			System.Data.DataRow r = DS.Tables["Formats"].Rows.Find(GUID);
			if (r != null)
			{
				r["Description"] = Strings.ConvertNull(txtDescription.Text);
				r["Inherits1"] = Strings.ConvertNull(Strings.GetSafeString(cboInherits1.SelectedValue));
				r["Inherits2"] = Strings.ConvertNull(Strings.GetSafeString(cboInherits2.SelectedValue));
				r["Inherits3"] = Strings.ConvertNull(Strings.GetSafeString(cboInherits3.SelectedValue));
				bDataChanged = false;
			}
			else
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Fills the description box and the three inherit combos from the current format row; with
		/// no current row the panel is left unchanged.
		/// </summary>
		private void ShowData()
		{
			GridEXRow g;
			g = grdFormats.CurrentRow;
			if (g == null)
				return;

			// FillInherits runs first so that the stored IDs have items to select.
			FillInherits();
			txtDescription.Text = Strings.GetSafeString(g.Cells["Description"].Value);
			cboInherits1.SelectedValue = Strings.GetSafeString(g.Cells["Inherits1"].Value);
			cboInherits2.SelectedValue = Strings.GetSafeString(g.Cells["Inherits2"].Value);
			cboInherits3.SelectedValue = Strings.GetSafeString(g.Cells["Inherits3"].Value);


			// Filling the panel raises TextChanged and SelectedIndexChanged, which set
			// bDataChanged; clearing it last marks the freshly loaded panel as unchanged.
			bDataChanged = false;
		}

		private void FillInherits()
		{
			cboInherits1.Items.Clear();
			cboInherits2.Items.Clear();
			cboInherits3.Items.Clear();
			// The blank first item, whose value is empty, stands for no inherited set; SaveChanges
			// stores it through ConvertNull.
			cboInherits1.Items.Add("", "");
			cboInherits2.Items.Add("", "");
			cboInherits3.Items.Add("", "");
			string sGUID;
			string sFormatName;
			bool bCanEdit;
			string curr = CurrentFormatName();
			foreach (System.Data.DataRow r in DS.Tables["Formats"].Rows)
			{
				sGUID = Strings.GetSafeString(r["ID"]);
				sFormatName = Strings.GetSafeString(r["FormatName"]);
				bCanEdit = Strings.GetSafeBool(r["CanEdit"]);

				// The current format is excluded by name, not by ID, so any other format with the
				// same name is left out too; formats whose CanEdit is false are never offered.
				if (sFormatName != curr)
				{
					if (bCanEdit)
					{
						cboInherits1.Items.Add(sFormatName, sGUID);
						cboInherits2.Items.Add(sFormatName, sGUID);
						cboInherits3.Items.Add(sFormatName, sGUID);
					}
				}


			}
			// Resets each combo to the blank item; ShowData sets the stored values afterwards.
			cboInherits1.SelectedIndex = 0;
			cboInherits2.SelectedIndex = 0;
			cboInherits3.SelectedIndex = 0;
		}

		private void grdFormats_SelectionChanged(System.Object sender, System.EventArgs e)
		{
			// The panel is saved for the format being left before OldFormGUID moves on; doing it
			// afterwards would write the old panel's contents into the newly selected format.
			if (OldFormGUID != "")
				SaveChanges(OldFormGUID);
			cmdFormatEdit.Enabled = CurrentCanEdit();
			cmdFormatDelete.Enabled = CurrentCanDelete();
			cmdFormatEdit.Enabled = CurrentCanDelete();
			OldFormGUID = CurrentFormGUID();
			// Switching the timer off and on restarts its countdown, so a quick run of selection
			// changes ends in one ShowRules call for the last row.
			timer_seek.Enabled = false; timer_seek.Enabled = true;

		}

		private void timer_seek_Tick(System.Object sender, System.EventArgs e)
		{
			// One-shot: the timer stops itself before the work.
			timer_seek.Enabled = false;
			ShowRules();
		}

		/// <summary>
		/// These helpers read the current format row and fall back to "" or false when there is
		/// none.
		/// </summary>
		private string CurrentFormGUID()
		{
			GridEXRow r = grdFormats.CurrentRow;
			if (r == null)
				return "";
			return Strings.GetSafeString(r.Cells["ID"].Value);
		}
		private string CurrentFormatName()
		{
			GridEXRow r = grdFormats.CurrentRow;
			if (r == null)
				return "";
			return Strings.GetSafeString(r.Cells["FormatName"].Value);
		}
		private bool CurrentRequiresStandard()
		{
			GridEXRow r = grdFormats.CurrentRow;
			if (r == null)
				return false;
			return Strings.GetSafeBool(r.Cells["RequiresStandardConversion"].Value);
		}
		private bool CurrentCanEdit()
		{
			GridEXRow r = grdFormats.CurrentRow;
			if (r == null)
				return false;
			return Strings.GetSafeBool(r.Cells["CanEdit"].Value);
		}
		private bool CurrentCanDelete()
		{
			GridEXRow r = grdFormats.CurrentRow;
			if (r == null)
				return false;
			return Strings.GetSafeBool(r.Cells["CanDelete"].Value);
		}
		/// <summary>
		/// Shows the panel and rules of the current format, or the lblNoEdit notice for formats
		/// without CanEdit, then queues a toolbar update.
		/// </summary>
		private void ShowRules()
		{
			string s;
			s = CurrentFormGUID();
			if (s == "")
				return;

			// Starts row tracking afresh for the newly filtered rules.
			pLastRow = 0;
			ShowData();
			// Commits pending rule edits before the filter changes.
			grdRules.Update();
			if (CurrentCanEdit())
			{
				
				lblNoEdit.Visible = false;
				grdRules.Visible = true;
				grdRules.Dock = DockStyle.Fill;
				GridEXFilterCondition gfc = new GridEXFilterCondition();
				gfc.ConditionOperator = ConditionOperator.Equal;
				gfc.Column = grdRules.RootTable.Columns["FormatID"];
				gfc.Value = s;
				// Shows only rules whose FormatID equals the current format's ID; rules of other
				// formats stay in the table.
				grdRules.RootTable.ApplyFilter(gfc);
				txtDescription.Enabled = true;
				cboInherits1.Enabled = true;
				cboInherits2.Enabled = true;
				cboInherits3.Enabled = true;
			}
			else
			{
				
				// For a format that cannot be edited the rules grid is hidden rather than
				// refiltered, and the side panel is locked.
				grdRules.Visible = false;
				lblNoEdit.Visible = true;
				lblNoEdit.Dock = DockStyle.Fill;
				txtDescription.Enabled = false;
				cboInherits1.Enabled = false;
				cboInherits2.Enabled = false;
				cboInherits3.Enabled = false;
			}
			// The toolbar state depends on the grid just shown or hidden.
			timer_SeekRule.Enabled = true;
		}

		private void grdRules_CellEdited(System.Object sender, Janus.Windows.GridEX.ColumnActionEventArgs e)
		{
			GridEXRow r = grdRules.CurrentRow;
			if (r == null)
				return;

			// For formats requiring standard conversion, the edited cell is replaced by
			// StandardNormalize's result; empty input is left alone and a result that normalizes
			// to empty is stored as DBNull.
			if (CurrentRequiresStandard())
			{
				//force standard normalization:
				string s = Strings.GetSafeString(r.Cells[e.Column.Key].Value);
				if (s != "")
				{
					s = VALSANO.FuzzyDupesNet.StringNormalize.StandardNormalize(s);
					if (s == "")
					{
						r.Cells[e.Column.Key].Value = System.DBNull.Value;
						return;
					}
					r.Cells[e.Column.Key].Value = s;
				}
			}
		}

		private void grdRules_AddingRecord(object sender, CancelEventArgs e)
		{
			GridEXRow r  = grdRules.CurrentRow;
            if (r == null)
                return;
            // Both checks use the non-short-circuit &; a new row with Find and Replace both empty
            // gets no ID or FormatID.
            if ((KS.Common.Strings.GetSafeString(r.Cells["Find"].Value) == "") &
                        (KS.Common.Strings.GetSafeString(r.Cells["Replace"].Value) == ""))
            {
                return;
            }
			// A fresh upper-case GUID as ID, and the current format's ID, which keeps the row
			// inside the rules filter.
			r.Cells["ID"].Value = Guid.NewGuid().ToString().ToUpper();
			r.Cells["FormatID"].Value = CurrentFormGUID();

		}

		private void grdRules_DeletingRecords(object sender, CancelEventArgs e)
		{
			// Deletion goes ahead only on Yes; any other answer cancels it, covering both the grid
			// and the toolbar command.
			if (modGlobal.QuestionMsgBox(FuzzyDupes.Properties.Resources.NormQDeleteRule) != DialogResult.Yes)
				e.Cancel = true;
		}

		private void grdFormats_DeletingRecords(object sender, CancelEventArgs e)
		{
			if (modGlobal.QuestionMsgBox(FuzzyDupes.Properties.Resources.NormQDeleteFormat) != DialogResult.Yes)
				e.Cancel = true;
		}

		private void txtDescription_TextChanged(System.Object sender, System.EventArgs e)
		{
			bDataChanged = true;
		}

		private void cboInherits1_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
			bDataChanged = true;
		}

		private void cboInherits2_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
			bDataChanged = true;
		}

		private void cboInherits3_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
			bDataChanged = true;
		}

		private void timer_load_Tick(System.Object sender, System.EventArgs e)
		{
			timer_load.Enabled = false;
			grdFormats.MoveFirst();

		}

        private void cmdHelp_Click(object sender, EventArgs e)
        {
            modHelp.ShowHelp(modHelp.HelpKeys.CTX_NormalizeEditor);
        }

        private void mnuDeleteRule_Click(Object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            grdRules.Delete();
            // Refreshes the toolbar after the rows change.
            timer_SeekRule.Enabled = true;

        }

        private void mnuMoveUp_Click(Object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            MoveRule(-1);
        }

        private void mnuMoveDown_Click(Object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            MoveRule(1);
        }

        /// <summary>
        /// Moves every selected rule one step up (Offset -1) or down (Offset 1) among rules of the
        /// same format, then moves the current row and the selection along.
        /// </summary>
        private void MoveRule(int Offset)
        {
            // Commits pending edits so the copied ItemArray values hold them.
            grdRules.UpdateData();
            
            //get packaged selections:
            int i;
            int s;
			string fID = "";
            int pCurrent = grdRules.CurrentRow.Position;
            DataRow r = null;
            List<int> X = new List<int>();
            List<int> Selected = new List<int>();

            for (i = 0; i < grdRules.SelectedItems.Count; i++)
            {
                // RowIndex values serve as table indexes for the move; the Position of each
                // selected record is kept separately to reselect afterwards.
                X.Add(grdRules.SelectedItems[i].GetRow().RowIndex);
            }
            for (i = 0; i < grdRules.SelectedItems.Count; i++)
            {
                if (grdRules.SelectedItems[i].RowType == RowType.Record)
                {
                     Selected.Add(grdRules.SelectedItems[i].Position);
                }
            }
            X.Sort();

            // Upward moves run from the lowest index: moving a row up only shifts rows above it,
            // so the higher indexes still to be processed stay valid.
            if (Offset < 0)
            {
                for (s = 0; s < X.Count; s++)
                {
                    i = X[s];
                        if (i >= 0)
                        {
                            r = DS.Tables["Rules"].Rows[i];
                            fID = Strings.GetSafeString(r["FormatID"]);
                            DataRow dN = DS.Tables["Rules"].NewRow();
                            dN.ItemArray = r.ItemArray;
                            // Steps past rows of other formats, which the filter hides. Example:
                            // rows A(f1), B(f2), C(f1); moving C from index 2 tests 1 (f2,
                            // skipped), stops at 0, removes C and inserts its copy at 0, giving C,
                            // A, B.
                            i = i + Offset;
                            while (i >= 0 &&
                                    Strings.GetSafeString(DS.Tables["Rules"].Rows[i]["FormatID"]) != fID)
                                i = i + Offset;
                            // The target index lies above the removed row, so removing r does not
                            // shift it.
                            DS.Tables["Rules"].Rows.Remove(r);
                            DS.Tables["Rules"].Rows.InsertAt(dN, i);
                        }
                }
            }
            else
            {
                // Downward moves run from the highest index, so removing a row only shifts rows
                // below it, which have already been handled.
                for (s = X.Count-1; s >=0 ; s--)
                {
                    i = X[s];

                    if (i >= 0)
                    {
                        r = DS.Tables["Rules"].Rows[i];
                        fID = Strings.GetSafeString(r["FormatID"]);
                        DataRow dN = DS.Tables["Rules"].NewRow();
                        dN.ItemArray = r.ItemArray;
                        // Example: rows A(f1), B(f2), C(f1); moving A from 0 skips 1 (f2) and
                        // stops at 2; removing A leaves B, C, and inserting at 2 gives B, C, A, so
                        // A lands after C.
                        i = i + Offset;
                        while (i < DS.Tables["Rules"].Rows.Count &&
                                Strings.GetSafeString(DS.Tables["Rules"].Rows[i]["FormatID"]) != fID)
                            i = i + Offset;
                        DS.Tables["Rules"].Rows.Remove(r);
                        DS.Tables["Rules"].Rows.InsertAt(dN, i);
                    }
                }
            }
            // Current row and selection move by one visible position, matching the one-step move.
            grdRules.MoveTo(pCurrent + Offset);
            grdRules.SelectedItems.Clear();
            foreach (int p in Selected)
            {
                grdRules.SelectedItems.Add(p + Offset);
            }
            X.Clear();
            Selected.Clear();

        }

        private void mnuInsertRule_Click(Object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {

            // Only a record row can anchor the insert.
            if (grdRules.CurrentRow == null)
                return;
            if (grdRules.CurrentRow.RowType != RowType.Record)
                return;
            grdRules.UpdateData();
            DataRow r = DS.Tables["Rules"].Rows[grdRules.CurrentRow.RowIndex];
            DataRow dN = DS.Tables["Rules"].NewRow();
            dN["ID"] = Guid.NewGuid().ToString().ToUpper() ;
            dN["FormatID"] = r["FormatID"];
            dN["Find"] = "";
            dN["Replace"] = "";
            // The blank rule takes the current row's table index, so it sits just above the
            // current rule, with the same FormatID so the filter keeps it visible.
            DS.Tables["Rules"].Rows.InsertAt(dN, grdRules.CurrentRow.RowIndex);
            // Aims at the new row, one position above the rule that was current.
            grdRules.MoveTo(grdRules.CurrentRow.Position-1);

        }

        private void EnableControls()
        {
            // Insert and delete need a visible rules grid with a record row current.
            bool bValid = (grdRules.Visible && grdRules.CurrentRow != null && grdRules.CurrentRow.RowType == RowType.Record);
            mnuInsertRule.Enabled = modGlobal.JanusBool(bValid);
            mnuDeleteRule.Enabled = modGlobal.JanusBool(bValid);
            // Up and down also depend on the selected records' positions. Example: RecordCount 5
            // with positions 1 and 4 selected enables Move Up (lowest 1 > 0) and disables Move
            // Down (highest 4 is not below 4).
            if (grdRules.SelectedItems.Count > 0)
            {
                List<int> Selected = new List<int>();
                for (int i = 0; i < grdRules.SelectedItems.Count; i++)
                {
                    if (grdRules.SelectedItems[i].RowType == RowType.Record)
                    {
                        Selected.Add(grdRules.SelectedItems[i].Position);
                    }
                }
                if (Selected.Count == 0)
                {
                    // With no record among the selected items, only the current row bounds the
                    // move.
                    mnuMoveUp.Enabled = modGlobal.JanusBool(bValid && grdRules.Row > 0);
                    mnuMoveDown.Enabled = modGlobal.JanusBool(bValid && grdRules.Row < grdRules.RecordCount - 1);
                }
                else
                {
                    Selected.Sort();
                    int l = Selected[0];
                    int h = Selected[Selected.Count - 1];
                    mnuMoveUp.Enabled = modGlobal.JanusBool(bValid && l > 0 && grdRules.Row > 0);
                    mnuMoveDown.Enabled = modGlobal.JanusBool(bValid && h < grdRules.RecordCount - 1 && grdRules.Row < grdRules.RecordCount-1);
                }
                Selected.Clear();
            }
            else
            {
                // Nothing selected disables both move commands.
                mnuMoveUp.Enabled = modGlobal.JanusBool(false);
                mnuMoveDown.Enabled = modGlobal.JanusBool(false);
            }
        }

        private void grdRules_SelectionChanged(object sender, EventArgs e)
        {
            // Restarting the 50 ms timer folds bursts of selection events into one EnableControls
            // call.
            timer_SeekRule.Enabled = true;
 
        }

        private void timer_SeekRule_Tick(System.Object sender, System.EventArgs e)
        {
            // One-shot timer: stops itself, then updates the commands.
            timer_SeekRule.Enabled = false;
            EnableControls();
        }

        private void grdRules_CurrentCellChanged(object sender, EventArgs e)
        {
            // Remembers the row just entered so CurrentCellChanging can spot a change of row.
            pLastRow = grdRules.Row;
        }

        private void grdRules_CurrentCellChanging(object sender, CurrentCellChangingEventArgs e)
        {
            // A row other than the last recorded one means the current row is changing, which can
            // change which commands apply.
            if (grdRules.Row != pLastRow)
            {
                timer_SeekRule.Enabled = true;
            }
        }
	}
}

/*
 * Lets the user open a second data source and map each registered database field to one column of
 * the first table read from it. Fields are registered with AddDBField before the dialog is shown,
 * and Load applies a mapping saved in DefaultMappingFilename. cmdOpen_Click reads the source
 * through a UniversalDB instance; SetImportColumns then refreshes the column choices and each
 * field's assignment, and FillFieldList rebuilds the list view. The bUpdating flag keeps the list
 * and combo handlers from writing back while the code itself fills them, and bReading locks the
 * controls and turns Esc and closing into a cancel of the read. OK saves the mapping, clears
 * unchecked fields and sets bOK.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace VALSANO.UniversalDB
{
	/// <summary>
	/// Import-Dialog: öffnet eine zweite Datenquelle und ordnet den Datenbankfeldern
	/// (AddDBField) je eine Spalte der Import-Tabelle zu
	/// </summary>
	public partial class frmImport : KS.VisualStyles.VistaWindow
	{
		/// <summary>
		/// Set only by OK; the caller checks it after the dialog closes to tell OK from any other
		/// way of closing.
		/// </summary>
		public bool bOK;
		/// <summary>
		/// Data set of the last successful open; while it is null, OK and the column combo stay
		/// disabled.
		/// </summary>
		public DataSet DS;
		public string HelpURL = "";
		// Hier wird die letzte Zuordnung gespeichert und beim Öffnen geladen
		public string DefaultMappingFilename = "";

		private ImportFieldCollection pImportFields = new ImportFieldCollection();
		private UniversalDB UDB;
		/// <summary>
		/// True while a source is being read; it disables the controls and makes Esc and closing
		/// cancel the read instead.
		/// </summary>
		private bool bReading;
		/// <summary>
		/// Suppresses the list and combo event handlers while the code fills or selects them, so
		/// those changes are not written back into the entries.
		/// </summary>
		private bool bUpdating;

		public frmImport()
		{
			InitializeComponent();
			// The reader is given this form and shares its style manager; its status and progress
			// events drive the label and progress bar.
			UDB = new UniversalDB(this);
			UDB.VisualStyleManager1 = this.VisualStyleManager1;
			UDB.ProgressChange += new UniversalDB.ProgressChangeEventHandler(UDB_ProgressChange);
			UDB.ShowStatus += new UniversalDB.ShowStatusEventHandler(UDB_ShowStatus);

			// Dieselben Datenquellen in derselben Reihenfolge wie im Projekt-Assistenten
			cboDataSource.Items.Add(Properties.Resources.UDB_DBFTypeAccess);
			cboDataSource.Items.Add(Properties.Resources.UDB_DBFTypeMSSqlServer);
			cboDataSource.Items.Add(Properties.Resources.UDB_DBFTypeExcel);
			cboDataSource.Items.Add(Properties.Resources.UDB_DBFTypeText);
			cboDataSource.Items.Add(Properties.Resources.UDB_DBFTypeOutlook);
			cboDataSource.Items.Add(Properties.Resources.UDB_DBFTypeWAB);
			cboDataSource.Items.Add(Properties.Resources.UDB_DBFTypeSharePoint);
			cboDataSource.Items.Add(Properties.Resources.UDB_DBFBulkMailer3);
			cboDataSource.Items.Add(Properties.Resources.UDB_DBFTypeDatalink);
			cboDataSource.SelectedIndex = 0;
		}

		public ImportFieldCollection ImportFields
		{
			get { return pImportFields; }
		}

		public void AddDBField(string FieldName, string Caption, bool Use)
		{
			pImportFields.Add(FieldName, Caption, Use);
		}

		private void frmImport_Load(object sender, EventArgs e)
		{
			if (DefaultMappingFilename != "")
			{
				try
				{
					pImportFields.LoadMapping(DefaultMappingFilename);
				}
				catch (Exception ex)
				{
					modGlobal.ErrMsgBox(ex.Message);
				}
			}
			FillFieldList();
			EnableControls();
		}

		private void FillFieldList()
		{
			bUpdating = true;
			lvFields.Items.Clear();
			foreach (ImportFieldEntry IFE in pImportFields)
			{
				ListViewItem Item = lvFields.Items.Add(IFE.Caption);
				Item.SubItems.Add(IFE.AssignedField);
				Item.Checked = IFE.Use;
				Item.Tag = IFE;
			}
			if (lvFields.Items.Count > 0) lvFields.Items[0].Selected = true;
			bUpdating = false;
			// Selection events were suppressed while filling, so the handler runs once here to
			// load the combo for the new selection and update the controls.
			lvFields_SelectedIndexChanged(null, null);
		}

		private void EnableControls()
		{
			cboDataSource.Enabled = !bReading;
			cmdOpen.Enabled = !bReading;
			cmdOK.Enabled = !bReading && DS != null;
			cmdCancel.Enabled = !bReading;
			cboImportField.Enabled = !bReading && DS != null && lvFields.SelectedItems.Count > 0;
		}

		/// <summary>
		/// Übernimmt die Spalten der Import-Tabelle: Zuordnungen auf fehlende Spalten fallen weg,
		/// freie Felder erhalten die gleichnamige Spalte
		/// </summary>
		internal void SetImportColumns(DataTable T)
		{
			bUpdating = true;
			cboImportField.Items.Clear();
			// Index 0 is the blank entry that stands for no column; lvFields_SelectedIndexChanged
			// falls back to it.
			cboImportField.Items.Add("");
			foreach (DataColumn C in T.Columns)
				cboImportField.Items.Add(C.ColumnName);
			bUpdating = false;
			foreach (ImportFieldEntry IFE in pImportFields)
			{
				// DataColumnCollection lookups ignore case, so the assignment is rewritten with
				// the column's exact name: a saved "email" against a column "EMail" becomes
				// "EMail", which the combo entry then matches. A kept assignment wins over a
				// column named like the field, and a field with neither is left unassigned.
				if (IFE.AssignedField != "" && T.Columns.Contains(IFE.AssignedField))
					IFE.AssignedField = T.Columns[IFE.AssignedField].ColumnName;
				else if (T.Columns.Contains(IFE.Fieldname))
					IFE.AssignedField = T.Columns[IFE.Fieldname].ColumnName;
				else
					IFE.AssignedField = "";
			}
			FillFieldList();
		}

		private void cmdOpen_Click(object sender, EventArgs e)
		{
			bool Open = false;
			string OldText = lblSource.Text;

			// Alle Datensätze lesen; Esc bricht ab
			UDB.MaxRecords = 0;
			bReading = true;
			EnableControls();
			// Die Liste bleibt bedienbar und behält den Fokus, damit Esc ankommt
			lvFields.Focus();
			try
			{
				// The case numbers follow the order in which the constructor adds the sources;
				// adding or moving a source means changing both places.
				switch (cboDataSource.SelectedIndex)
				{
					case 0:
						Open = UDB.OpenAccess();
						break;
					case 1:
						Open = UDB.OpenSQLServer();
						break;
					case 2:
						Open = UDB.OpenExcel();
						break;
					case 3:
						Open = UDB.OpenCSV("", true);
						break;
					case 4:
						Open = UDB.OpenOutlook();
						break;
					case 5:
						Open = UDB.OpenWAB();
						break;
					case 6:
						Open = UDB.OpenSharePoint();
						break;
					case 7:
						Open = UDB.OpenBulkMailer3();
						break;
					case 8:
						Open = UDB.OpenDatalink();
						break;
				}
			}
			catch (Exception ex)
			{
				modGlobal.ErrMsgBox(ex.Message);
				Open = false;
			}
			bReading = false;
			// The progress bar and wait cursor are reset whether or not the read succeeded.
			pbRead.Visible = false;
			modGlobal.CursorDefault();

			// Only the first table is used; a failed or empty open keeps the previous DS and
			// restores the label text that status messages overwrote during the read.
			if (Open && UDB.DS != null && UDB.DS.Tables.Count > 0)
			{
				DS = UDB.DS;
				lblSource.Text = UDB.DBFTypeString + ": " + UDB.dbName + " - " +
					string.Format(Properties.Resources.Import1, DS.Tables[0].Rows.Count, DS.Tables[0].Columns.Count);
				SetImportColumns(DS.Tables[0]);
			}
			else
			{
				lblSource.Text = OldText;
			}
			EnableControls();
		}

		private void UDB_ShowStatus(string S, bool bWaitCursor)
		{
			if (S == "") return;
			lblSource.Text = S;
			lblSource.Update();
			if (bWaitCursor) modGlobal.CursorWait();
		}

		/// <summary>
		/// Zeigt den Fortschritt und lässt Esc zum Abbrechen durch
		/// </summary>
		private void UDB_ProgressChange(int PercentDone)
		{
			pbRead.Visible = (PercentDone < 100);
			// Clamps to the bar's range, so 130 shows 100 and -5 shows 0; the bar hides from 100
			// on.
			pbRead.Value = Math.Max(0, Math.Min(100, PercentDone));
			// Lets the message loop run during the read so Esc reaches ProcessCmdKey;
			// EnableControls has disabled the input controls at that point.
			Application.DoEvents();
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (bReading && keyData == Keys.Escape)
			{
				UDB.Cancel();
				// Returning true keeps the Esc press from going further than the cancel request.
				return true;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		private void frmImport_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (bReading)
			{
				UDB.Cancel();
				// Closing is refused while reading; the read is asked to stop, and the form can be
				// closed once it returns.
				e.Cancel = true;
			}
		}

		private void lvFields_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (bUpdating) return;
			bUpdating = true;
			if (lvFields.SelectedItems.Count > 0)
			{
				ImportFieldEntry IFE = (ImportFieldEntry)lvFields.SelectedItems[0].Tag;
				// Eine Spalte, die der Import nicht hat, zeigt den leeren Eintrag
				cboImportField.SelectedIndex = 0;
				cboImportField.SelectedValue = IFE.AssignedField;
			}
			bUpdating = false;
			EnableControls();
		}

		private void lvFields_ItemChecked(object sender, ItemCheckedEventArgs e)
		{
			if (bUpdating) return;
			((ImportFieldEntry)e.Item.Tag).Use = e.Item.Checked;
		}

		private void cboImportField_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (bUpdating || lvFields.SelectedItems.Count == 0 || cboImportField.SelectedIndex < 0) return;
			ListViewItem Item = lvFields.SelectedItems[0];
			ImportFieldEntry IFE = (ImportFieldEntry)Item.Tag;
			IFE.AssignedField = (string)cboImportField.SelectedValue;
			Item.SubItems[1].Text = IFE.AssignedField;
		}

		/// <summary>
		/// Speichert die Zuordnung; Felder ohne Häkchen werden nicht zugeordnet zurückgegeben
		/// </summary>
		internal void AcceptMapping()
		{
			if (DefaultMappingFilename != "")
			{
				try
				{
					// Saved before unchecked fields are cleared below, so the file holds the
					// assignments as the list shows them.
					pImportFields.SaveMapping(DefaultMappingFilename);
				}
				catch (Exception ex)
				{
					modGlobal.ErrMsgBox(ex.Message);
				}
			}
			foreach (ImportFieldEntry IFE in pImportFields)
			{
				// Callers reading ImportFields afterwards see a blank AssignedField for every
				// unchecked field.
				if (!IFE.Use) IFE.AssignedField = "";
			}
		}

		private void cmdOK_Click(object sender, EventArgs e)
		{
			AcceptMapping();
			bOK = true;
			this.Close();
		}

		private void cmdHelp_Click(object sender, EventArgs e)
		{
			modGlobal.OpenURL(HelpURL);
		}
	}
}

/*
 * Dialog where the user picks delimiter, text marker, decimal marker, header row and ASCII
 * conversion for a text file, with a preview of the first rows. Load opens the file through the
 * reader, guesses the delimiter from the first line and sets defaults. Each option change copies
 * all options into the reader and rereads up to 20 rows for the list view. After the dialog
 * closes, callers read the chosen options through the properties and call GetDataset on the same
 * reader, whose progress is passed on through ProgressChange.
 */
using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;

namespace VALSANO.UniversalDB
{
	/// <summary>
	/// Optionen einer CSV-/Textdatei mit Vorschau; liest die Datei über clsCSVReader
	/// </summary>
	public partial class frmCSV : KS.VisualStyles.VistaWindow, ICancelable
	{
		/// <summary>
		/// Set only by the OK button; closing through Cancel leaves it as it was.
		/// </summary>
		public bool bOK;
		/// <summary>
		/// Must be set before the form is shown, because Load opens this file.
		/// </summary>
		public string Filename = "";

		/// <summary>
		/// One reader serves the preview and the final read, so the options set in Options_Changed
		/// carry over to GetDataset.
		/// </summary>
		private clsCSVReader Reader = new clsCSVReader();
		/// <summary>
		/// Keeps Options_Changed idle while Load sets several controls, so the preview is built
		/// only once.
		/// </summary>
		private bool bLoading;
		private const int PreviewRows = 20;

		// Die Einträge der Auswahllisten, in derselben Reihenfolge
		private static readonly string[] Delimiters = { ";", ",", "\t", "|", " " };
		/// <summary>
		/// "" stands for the third list entry, no text marker.
		/// </summary>
		private static readonly string[] TextMarkers = { "\"", "'", "" };
		private static readonly string[] DecimalMarkers = { ",", "." };

		private ProgressChangeEventHandler ProgressChangeEvent;
		public event ProgressChangeEventHandler ProgressChange
		{
			add { ProgressChangeEvent += value; }
			remove { ProgressChangeEvent -= value; }
		}
		public delegate void ProgressChangeEventHandler(int PercentDone);

		public frmCSV()
		{
			InitializeComponent();
			cboDelimiter.Items.Add(Properties.Resources.CSV_Semicolon);
			cboDelimiter.Items.Add(Properties.Resources.CSV_Comma);
			cboDelimiter.Items.Add(Properties.Resources.CSV_Tab);
			cboDelimiter.Items.Add(Properties.Resources.CSV_Pipe);
			cboDelimiter.Items.Add(Properties.Resources.CSV_Space);
			cboTextMarker.Items.Add("\"");
			cboTextMarker.Items.Add("'");
			cboTextMarker.Items.Add(Properties.Resources.CSV_None);
			cboDecimalMarker.Items.Add(Properties.Resources.CSV_Comma);
			cboDecimalMarker.Items.Add(Properties.Resources.CSV_Point);
			Reader.ProgressChange += new clsCSVReader.ProgressChangeEventHandler(Reader_ProgressChange);
		}

		public string Delimiter
		{
			get { return Reader.Delimiter; }
		}

		public string TextMarker
		{
			get { return Reader.TextMarker; }
		}

		public string DezimalMarker
		{
			get { return Reader.DecimalMarker; }
		}

		public bool ConvertFromAscii
		{
			get { return Reader.ConvertFromAscii; }
		}

		public bool ColumnHeaders
		{
			get { return Reader.ColumnHeaders; }
		}

		/// <summary>
		/// Liest die Datei mit den gewählten Optionen; MaxRecords 0 = alle
		/// </summary>
		public DataSet GetDataset(int MaxRecords)
		{
			return Reader.GetDataset(MaxRecords);
		}

		bool ICancelable.Cancel()
		{
			return Reader.Cancel();
		}

		private void Reader_ProgressChange(int PercentDone)
		{
			if (ProgressChangeEvent != null)
			{
				ProgressChangeEvent(PercentDone);
			}
		}

		private void frmCSV_Load(object sender, EventArgs e)
		{
			lblFilename.Text = Filename;
			if (!Reader.Open(Filename, true, null))
			{
				this.Close();
				return;
			}

			// Trennzeichen vorbelegen: das häufigste der ersten Zeile (Leerzeichen nur von Hand)
			string Line = Reader.ReadFirstLine();
			int Best = 0;
			int BestCount = 0;
			// The bound Length - 1 leaves out the space, so it is never guessed. E.g. "a;b;c"
			// splits into 3 parts, which counts 2 semicolons. A tie keeps the earlier entry, and a
			// line with none of them keeps 0, the semicolon.
			for (int i = 0; i < Delimiters.Length - 1; i++)
			{
				int Count = Line.Split(Delimiters[i][0]).Length - 1;
				if (Count > BestCount)
				{
					Best = i;
					BestCount = Count;
				}
			}

			bLoading = true;
			cboDelimiter.SelectedIndex = Best;
			cboTextMarker.SelectedIndex = 0;
			// Point only when the current culture uses "." as its decimal separator; otherwise
			// comma.
			cboDecimalMarker.SelectedIndex = Array.IndexOf(DecimalMarkers, CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator) == 1 ? 1 : 0;
			chkColumnHeaders.Checked = true;
			chkConvertFromAscii.Checked = false;
			bLoading = false;
			// One explicit call after bLoading is cleared builds the first preview.
			Options_Changed(sender, e);
		}

		/// <summary>
		/// Übernimmt die Optionen in den Reader und zeigt die Vorschau neu
		/// </summary>
		private void Options_Changed(object sender, EventArgs e)
		{
			if (bLoading) return;
			// Math.Max turns -1, when nothing is selected, into the first entry.
			Reader.Delimiter = Delimiters[Math.Max(cboDelimiter.SelectedIndex, 0)];
			Reader.TextMarker = TextMarkers[Math.Max(cboTextMarker.SelectedIndex, 0)];
			Reader.DecimalMarker = DecimalMarkers[Math.Max(cboDecimalMarker.SelectedIndex, 0)];
			Reader.ColumnHeaders = chkColumnHeaders.Checked;
			Reader.ConvertFromAscii = chkConvertFromAscii.Checked;

			DataTable T;
			try
			{
				// The file is reread on every change; on an error the message is shown and the old
				// preview stays.
				T = Reader.GetDataset(PreviewRows).Tables[0];
			}
			catch (Exception ex)
			{
				modGlobal.ErrMsgBox(ex.Message);
				return;
			}

			lvPreview.BeginUpdate();
			// Clear also removes the columns, so the headers are rebuilt from the new table.
			lvPreview.Clear();
			foreach (DataColumn C in T.Columns)
			{
				lvPreview.Columns.Add(C.ColumnName, 100);
			}
			// Row[0] needs at least one column.
			if (T.Columns.Count > 0)
			{
				foreach (DataRow Row in T.Rows)
				{
					ListViewItem Item = lvPreview.Items.Add(Convert.ToString(Row[0]));
					for (int i = 1; i < T.Columns.Count; i++)
					{
						Item.SubItems.Add(Convert.ToString(Row[i]));
					}
				}
			}
			lvPreview.EndUpdate();
		}

		private void cmdOK_Click(object sender, EventArgs e)
		{
			bOK = true;
			this.Close();
		}
	}
}

using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace VALSANO.UniversalDB
{
	/// <summary>
	/// Liest eine CSV- oder Textdatei in ein DataSet (ohne Dialog; frmCSV liest über diese Klasse)
	/// </summary>
	public class clsCSVReader : ICancelable
	{
		public string Delimiter = ";";
		public string TextMarker = "\"";
		public string DecimalMarker = ",";
		// OEM (DOS, Codepage 850) statt ANSI (Windows-1252) lesen
		public bool ConvertFromAscii = false;
		public bool ColumnHeaders = true;

		private string pFileName = "";
		private Encoding pEncoding;
		private bool bCancel;

		private ProgressChangeEventHandler ProgressChangeEvent;
		public event ProgressChangeEventHandler ProgressChange
		{
			add { ProgressChangeEvent += value; }
			remove { ProgressChangeEvent -= value; }
		}
		public delegate void ProgressChangeEventHandler(int PercentDone);

		/// <summary>
		/// Merkt die Datei vor, nachdem sie sich zum Lesen öffnen ließ
		/// </summary>
		/// <param name="FileName">CSV-/Textdatei</param>
		/// <param name="ShowErrors">Fehler als Meldung zeigen</param>
		/// <param name="FileEncoding">Zeichensatz; null: Windows-1252, mit ConvertFromAscii Codepage 850</param>
		public bool Open(string FileName, bool ShowErrors, Encoding FileEncoding)
		{
			try
			{
				using (FileStream FS = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)) { }
			}
			catch (Exception ex)
			{
				if (ShowErrors) modGlobal.ErrMsgBox(ex.Message);
				return false;
			}
			pFileName = FileName;
			pEncoding = FileEncoding;
			return true;
		}

		public bool Cancel()
		{
			bCancel = true;
			return true;
		}

		internal Encoding GetEncoding()
		{
			if (pEncoding != null) return pEncoding;
			return Encoding.GetEncoding(ConvertFromAscii ? 850 : 1252);
		}

		private StreamReader OpenReader()
		{
			// Eine UTF-8-Datei mit BOM wird trotzdem als UTF-8 erkannt
			return new StreamReader(new FileStream(pFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite), GetEncoding(), true);
		}

		/// <summary>
		/// Die erste Zeile der Datei (für das Erraten des Trennzeichens)
		/// </summary>
		internal string ReadFirstLine()
		{
			using (StreamReader R = OpenReader())
			{
				return R.ReadLine() ?? "";
			}
		}

		/// <summary>
		/// Liest die Datei in eine Tabelle "Table"; MaxRecords 0 = alle Datensätze.
		/// Bei Abbruch enthält das DataSet die bis dahin gelesenen Datensätze.
		/// </summary>
		public DataSet GetDataset(int MaxRecords)
		{
			bCancel = false;
			int Delim = string.IsNullOrEmpty(Delimiter) ? -2 : Delimiter[0];
			int Marker = string.IsNullOrEmpty(TextMarker) ? -2 : TextMarker[0];
			List<string[]> Rows = new List<string[]>();
			List<string> Fields = new List<string>();
			string[] Header = null;
			int ColCount = 0;
			int OldPercent = 0;

			RaiseProgressChange(0);
			using (StreamReader R = OpenReader())
			{
				long Length = Math.Max(R.BaseStream.Length, 1);
				while (!bCancel && (MaxRecords <= 0 || Rows.Count < MaxRecords))
				{
					if (!ReadRecord(R, Delim, Marker, Fields)) break;
					// Leere Zeilen überspringen
					if (Fields.Count == 1 && Fields[0] == "") continue;
					if (ColumnHeaders && Header == null)
					{
						Header = Fields.ToArray();
					}
					else
					{
						Rows.Add(Fields.ToArray());
					}
					ColCount = Math.Max(ColCount, Fields.Count);

					int Percent;
					if (MaxRecords > 0)
						Percent = (int)((long)Rows.Count * 100 / MaxRecords);
					else
						Percent = (int)(R.BaseStream.Position * 100 / Length);
					if (Percent != OldPercent && Percent < 100)
					{
						OldPercent = Percent;
						RaiseProgressChange(Percent);
					}
				}
			}

			DataSet DS = new DataSet();
			DataTable T = DS.Tables.Add("Table");

			//Spalten: Namen aus der Kopfzeile, sonst F1, F2, ...
			for (int i = 0; i < ColCount; i++)
			{
				string Name = "";
				if (Header != null && i < Header.Length) Name = Header[i].Trim();
				if (Name == "") Name = "F" + (i + 1).ToString();
				while (T.Columns.Contains(Name)) Name = Name + "_" + (i + 1).ToString();
				T.Columns.Add(Name, typeof(string));
			}

			// Spalten, die nur Zahlen mit dem Dezimalzeichen enthalten, werden Double
			bool[] IsDouble = new bool[ColCount];
			string DM = string.IsNullOrEmpty(DecimalMarker) ? "." : DecimalMarker;
			Regex Number = new Regex("^-?[0-9]+(" + Regex.Escape(DM) + "[0-9]+)?$");
			for (int i = 0; i < ColCount; i++)
			{
				bool bDecimals = false;
				bool bNumbers = true;
				foreach (string[] Row in Rows)
				{
					if (i >= Row.Length || Row[i] == "") continue;
					Match M = Number.Match(Row[i]);
					if (!M.Success) { bNumbers = false; break; }
					if (M.Groups[1].Success) bDecimals = true;
				}
				IsDouble[i] = bNumbers && bDecimals;
				if (IsDouble[i]) T.Columns[i].DataType = typeof(double);
			}

			T.BeginLoadData();
			object[] Values = new object[ColCount];
			foreach (string[] Row in Rows)
			{
				for (int i = 0; i < ColCount; i++)
				{
					if (i >= Row.Length || Row[i] == "")
						Values[i] = DBNull.Value;
					else if (IsDouble[i])
						Values[i] = double.Parse(Row[i].Replace(DM, "."), CultureInfo.InvariantCulture);
					else
						Values[i] = Row[i];
				}
				T.Rows.Add(Values);
			}
			T.EndLoadData();

			RaiseProgressChange(100);
			return DS;
		}

		/// <summary>
		/// Liest einen Datensatz: eine Zeile, in Textmarkern auch über Zeilenumbrüche hinweg.
		/// Ein doppelter Textmarker im Feld steht für einen einzelnen. false am Dateiende.
		/// </summary>
		internal static bool ReadRecord(TextReader R, int Delim, int Marker, List<string> Fields)
		{
			Fields.Clear();
			int c = R.Read();
			if (c == -1) return false;
			StringBuilder SB = new StringBuilder();
			bool bQuoted = false;
			while (true)
			{
				if (bQuoted)
				{
					if (c == -1)
					{
						Fields.Add(SB.ToString());
						return true;
					}
					if (c == Marker)
					{
						if (R.Peek() == Marker)
						{
							SB.Append((char)c);
							R.Read();
						}
						else
						{
							bQuoted = false;
						}
					}
					else
					{
						SB.Append((char)c);
					}
				}
				else if (c == -1 || c == '\n' || c == '\r')
				{
					if (c == '\r' && R.Peek() == '\n') R.Read();
					Fields.Add(SB.ToString());
					return true;
				}
				else if (c == Delim)
				{
					Fields.Add(SB.ToString());
					SB.Length = 0;
				}
				else if (c == Marker && SB.Length == 0)
				{
					bQuoted = true;
				}
				else
				{
					SB.Append((char)c);
				}
				c = R.Read();
			}
		}

		private void RaiseProgressChange(int PercentDone)
		{
			if (ProgressChangeEvent != null)
			{
				ProgressChangeEvent(PercentDone);
			}
		}
	}
}

/*
 * Exercises the CSV reader, reopening a text source from a connection hashtable, cancelling a long
 * read, the CSV options dialog, the import field mapping, the Access connection string and the
 * table-name forms. xUnit builds a new instance for every test, so each test gets its own
 * temporary directory, made in the constructor and removed in Dispose. WriteFile puts text on disk
 * in a chosen code page, and Read sets the reader's options after Open and before GetDataset,
 * which is where the rows are parsed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using VALSANO.UniversalDB;
using Xunit;

namespace FuzzyDupes.Tests
{
	public class UniversalDBTests : IDisposable
	{
		/// <summary>
		/// The GUID suffix keeps the files of one test apart from those of any other test and from
		/// earlier runs.
		/// </summary>
		private readonly string Dir = Path.Combine(Path.GetTempPath(), "udbtests_" + Guid.NewGuid().ToString("N"));

		public UniversalDBTests()
		{
			Directory.CreateDirectory(Dir);
		}

		public void Dispose()
		{
			// Cleanup failures are swallowed so that a leftover or locked file cannot fail a test
			// that has already passed.
			try { Directory.Delete(Dir, true); } catch { }
		}

		/// <summary>
		/// Writes raw bytes with no BOM, so the file holds exactly the chosen code page; 1252 is
		/// the default, and 850 is passed for the OEM cases.
		/// </summary>
		private string WriteFile(string Name, string Text, int CodePage = 1252)
		{
			string F = Path.Combine(Dir, Name);
			File.WriteAllBytes(F, Encoding.GetEncoding(CodePage).GetBytes(Text));
			return F;
		}

		/// <summary>
		/// Max is handed to GetDataset; the tests pass 0 to read every row and 2 to stop after two
		/// data rows. Only the first table of the dataset is returned.
		/// </summary>
		private static DataTable Read(string F, string Delim, string Marker, string Dec, bool Headers, bool Oem = false, int Max = 0)
		{
			clsCSVReader R = new clsCSVReader();
			Assert.True(R.Open(F, false, null));
			R.Delimiter = Delim;
			R.TextMarker = Marker;
			R.DecimalMarker = Dec;
			R.ColumnHeaders = Headers;
			R.ConvertFromAscii = Oem;
			return R.GetDataset(Max).Tables[0];
		}

		[Fact]
		public void Csv_DelimiterAndTextMarker()
		{
			// One quoted field holds the delimiter, one holds doubled quotes and one holds a
			// newline; there is also a blank line and a row with a fourth field. The asserts below
			// require the blank line to be skipped, the extra field to add column F4, and empty or
			// missing fields to read as DBNull.
			string F = WriteFile("a.csv", "Name;Street;Note\r\n\"Meier; Hans\";\"Main \"\"A\"\" St\";\"two\nlines\"\r\n\r\nMüller;;x;extra\r\n");
			DataTable T = Read(F, ";", "\"", ",", true);

			Assert.Equal(new[] { "Name", "Street", "Note", "F4" }, ColumnNames(T));
			Assert.Equal(2, T.Rows.Count);
			Assert.Equal("Meier; Hans", T.Rows[0]["Name"]);
			Assert.Equal("Main \"A\" St", T.Rows[0]["Street"]);
			Assert.Equal("two\nlines", T.Rows[0]["Note"]);
			Assert.Equal(DBNull.Value, T.Rows[0]["F4"]);
			Assert.Equal("Müller", T.Rows[1]["Name"]);
			Assert.Equal(DBNull.Value, T.Rows[1]["Street"]);
			Assert.Equal("extra", T.Rows[1]["F4"]);

			// Without a text marker the quotes stay and the delimiter splits
			T = Read(F, ";", "", ",", true);
			Assert.Equal("\"Meier", T.Rows[0]["Name"]);

			// Tab delimiter, quotes by apostrophe
			F = WriteFile("b.txt", "A\tB\n'x\ty'\tz\n");
			T = Read(F, "\t", "'", ",", true);
			Assert.Equal("x\ty", T.Rows[0]["A"]);
			Assert.Equal("z", T.Rows[0]["B"]);
		}

		[Fact]
		public void Csv_HeaderRowAndMaxRecords()
		{
			// The header repeats Name and ends with a blank name. With headers on, the second Name
			// becomes Name_2 and the blank one takes F plus its 1-based position, F3. With headers
			// off, the header line is read as data, so there are four rows.
			string F = WriteFile("h.csv", "Name,Name, \r\n1,2,3\r\n4,5,6\r\n7,8,9\r\n");

			DataTable T = Read(F, ",", "\"", ".", true);
			Assert.Equal(new[] { "Name", "Name_2", "F3" }, ColumnNames(T));
			Assert.Equal(3, T.Rows.Count);

			T = Read(F, ",", "\"", ".", false);
			Assert.Equal(new[] { "F1", "F2", "F3" }, ColumnNames(T));
			Assert.Equal(4, T.Rows.Count);
			Assert.Equal("Name", T.Rows[0][0]);

			// The limit counts data rows after the header, so the rows kept are 1,2,3 and 4,5,6,
			// and row 1 starts with 4.
			T = Read(F, ",", "\"", ".", true, false, 2);
			Assert.Equal(2, T.Rows.Count);
			Assert.Equal("4", T.Rows[1][0]);
		}

		[Fact]
		public void Csv_DecimalMarker()
		{
			// Zip holds only integers with leading zeros and must stay text. Amount holds 1,5 and
			// -3 and becomes Double under the comma marker. Mixed has an x and so stays text.
			string F = WriteFile("d.csv", "Zip;Amount;Mixed\n01234;1,5;2,5\n09999;-3;x\n");

			DataTable T = Read(F, ";", "\"", ",", true);
			// Integers stay text (leading zeros), decimals become Double, mixed stays text
			Assert.Equal(typeof(string), T.Columns["Zip"].DataType);
			Assert.Equal("01234", T.Rows[0]["Zip"]);
			Assert.Equal(typeof(double), T.Columns["Amount"].DataType);
			Assert.Equal(1.5, T.Rows[0]["Amount"]);
			Assert.Equal(-3.0, T.Rows[1]["Amount"]);
			Assert.Equal(typeof(string), T.Columns["Mixed"].DataType);

			// With "." as the decimal marker, 1,5 no longer parses as a number, so Amount falls
			// back to text.
			T = Read(F, ";", "\"", ".", true);
			Assert.Equal(typeof(string), T.Columns["Amount"].DataType);
			Assert.Equal("1,5", T.Rows[0]["Amount"]);
		}

		[Fact]
		public void Csv_OemConversion()
		{
			// The same text is written in both code pages. Only the code-page-850 file read with
			// ConvertFromAscii gives the original text back, and reading it without the flag gives
			// something else.
			string Ansi = WriteFile("ansi.csv", "Name\nGrüße Jörg\n", 1252);
			string Oem = WriteFile("oem.csv", "Name\nGrüße Jörg\n", 850);

			Assert.Equal("Grüße Jörg", Read(Ansi, ";", "\"", ",", true).Rows[0][0]);
			Assert.Equal("Grüße Jörg", Read(Oem, ";", "\"", ",", true, true).Rows[0][0]);
			Assert.NotEqual("Grüße Jörg", Read(Oem, ";", "\"", ",", true).Rows[0][0]);
		}

		[Theory]
		[InlineData(true)]
		[InlineData(false)]
		public void ReopenDatabase_Text_FromConnectionParams(bool AsBool)
		{
			string F = WriteFile("r.csv", "Name,Amount\n\"Lee, Änn\",2.5\nBob,3\n", 850);
			Hashtable P = new Hashtable();
			P["Filename"] = F;
			P["Delimiter"] = ",";
			P["TextMarker"] = "\"";
			P["DecimalMarker"] = ".";
			P["ConvertFromAscii"] = AsBool ? (object)true : "True";
			P["ColumnHeaders"] = AsBool ? (object)true : "True";

			UniversalDB U = new UniversalDB();
			Assert.True(U.ReopenDatabase(UniversalDB.DBFTypes.DBFTypeText, P, 0));

			DataTable T = U.DS.Tables[0];
			Assert.Equal(2, T.Rows.Count);
			Assert.Equal("Lee, Änn", T.Rows[0]["Name"]);
			Assert.Equal(2.5, T.Rows[0]["Amount"]);
			Assert.Equal(UniversalDB.DBFTypes.DBFTypeText, U.dbType);
			Assert.Equal(F, U.dbName);
			Assert.Equal(true, U.ConnectionParams["ColumnHeaders"]);
			Assert.Equal(".", U.ConnectionParams["DecimalMarker"]);

			// The stored params reopen the same data
			Assert.True(U.ReopenDatabase(1));
			Assert.Equal(1, U.DS.Tables[0].Rows.Count);
		}

		[Fact]
		public void Reopen_CancelDuringRead_StopsAndReturnsFalse()
		{
			StringBuilder SB = new StringBuilder("Id\n");
			// 20000 rows make the reader report progress between 0 and 100, and the handler
			// cancels at the first such report. The read must then return false, keep only part of
			// the rows and still report 100 last.
			for (int i = 0; i < 20000; i++) SB.Append(i).Append('\n');
			Hashtable P = new Hashtable();
			P["Filename"] = WriteFile("big.csv", SB.ToString());
			P["Delimiter"] = ";";
			P["TextMarker"] = "\"";
			P["DecimalMarker"] = ",";
			P["ConvertFromAscii"] = false;
			P["ColumnHeaders"] = true;

			UniversalDB U = new UniversalDB();
			List<int> Progress = new List<int>();
			U.ProgressChange += delegate(int Percent)
			{
				Progress.Add(Percent);
				if (Percent > 0 && Percent < 100) U.Cancel();
			};

			Assert.False(U.ReopenDatabase(UniversalDB.DBFTypes.DBFTypeText, P, 0));
			Assert.True(U.WasCanceled);
			Assert.InRange(U.DS.Tables[0].Rows.Count, 1, 19999);
			Assert.Equal(100, Progress[Progress.Count - 1]);
			// Once the read is over, Cancel has nothing to reach
			Assert.False(U.Cancel());
		}

		[Fact]
		public void CsvDialog_GuessesDelimiterAndReadsWithItsOptions()
		{
			// The first line has two commas and one semicolon, and the comma is expected as the
			// guessed delimiter. Dlg.Show is called before the options are read.
			string F = WriteFile("dlg.csv", "A,B,C;D\n1,2,3;4\n");
			using (frmCSV Dlg = new frmCSV())
			{
				Dlg.Filename = F;
				Dlg.Show();
				Assert.Equal(",", Dlg.Delimiter);
				Assert.True(Dlg.ColumnHeaders);
				DataTable T = Dlg.GetDataset(0).Tables[0];
				Assert.Equal(new[] { "A", "B", "C;D" }, ColumnNames(T));
				Dlg.Close();
			}
		}

		[Fact]
		public void ImportMapping_SavedAndLoaded()
		{
			string MapFile = Path.Combine(Dir, "LastImport.imp");
			// Each line is a field name, a tab and its saved column. Gone is not among the import
			// columns, and Unknown is not a field.
			File.WriteAllText(MapFile, "Zip\tPLZ\r\nName\tGone\r\nUnknown\tX\r\n");

			using (frmImport Frm = new frmImport())
			{
				Frm.DefaultMappingFilename = MapFile;
				Frm.AddDBField("Name", "Name", true);
				Frm.AddDBField("Zip", "Zip", true);
				Frm.AddDBField("City", "City", false);
				Frm.ImportFields.LoadMapping(MapFile);
				// The lookup is by field name regardless of case: zip finds Zip.
				Assert.Equal("PLZ", Frm.ImportFields.FindFieldname("zip").AssignedField);

				DataTable T = new DataTable();
				T.Columns.Add("NAME");
				T.Columns.Add("PLZ");
				T.Columns.Add("City");
				// Name's saved column Gone is missing from the table, so Name takes the column
				// NAME, which differs only in case.
				Frm.SetImportColumns(T);
				// A saved column that the import lacks gives way to the column of the same name
				Assert.Equal("NAME", Frm.ImportFields.FindFieldname("Name").AssignedField);
				Assert.Equal("PLZ", Frm.ImportFields.FindFieldname("Zip").AssignedField);
				Assert.Equal("City", Frm.ImportFields.FindFieldname("City").AssignedField);

				// City was added with false as its third argument and comes back with no column
				// after AcceptMapping. Unknown was never added, so looking it up gives null.
				Frm.AcceptMapping();
				// A field not in use is returned unassigned
				Assert.Equal("", Frm.ImportFields.FindFieldname("City").AssignedField);
				Assert.Null(Frm.ImportFields.FindFieldname("Unknown"));
			}

			ImportFieldCollection C = new ImportFieldCollection();
			C.Add("Name", "Name", true);
			C.Add("Zip", "Zip", true);
			C.Add("City", "City", true);
			// Read after AcceptMapping, the file now maps Name to NAME instead of Gone, so the
			// form wrote the mapping to DefaultMappingFilename.
			C.LoadMapping(MapFile);
			Assert.Equal("NAME", C.FindFieldname("Name").AssignedField);
			Assert.Equal("PLZ", C.FindFieldname("Zip").AssignedField);
			Assert.Equal("City", C.FindFieldname("City").AssignedField);
		}

		[Fact]
		public void AccessConnectionString_CarriesTheDatabasePassword()
		{
			Assert.Contains("Jet OLEDB:Database Password=geheim;", new UniversalDB().GetAccessConnectionStringPW("a.accdb", "admin", "", "geheim"));
		}

		[Fact]
		public void CTableName_NameForms()
		{
			CTableName N = new CTableName("db", "dbo", "My Table", "<V>");
			Assert.Equal("db.dbo.My Table", N.CompleteTableName(false));
			Assert.Equal("[db].[dbo].[My Table]", N.CompleteTableName(true));
			Assert.Equal("[My Table]", N.TableNameWithBrackets());
			Assert.Equal("\"db\".\"dbo\".\"My Table\"", N.PostgresTableName());
			Assert.Equal("<V>", N.TableType);

			// With an empty first part, no leading separator appears in any of the forms.
			N = new CTableName("", "public", "t");
			Assert.Equal("public.t", N.CompleteTableName(false));
			Assert.Equal("[public].[t]", N.CompleteTableName(true));
			Assert.Equal("\"public\".\"t\"", N.PostgresTableName());

			// Before anything is opened the name parts are unset
			Assert.Equal("", new UniversalDB().CompleteTablename(true));
		}

		private static string[] ColumnNames(DataTable T)
		{
			return T.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToArray();
		}
	}
}

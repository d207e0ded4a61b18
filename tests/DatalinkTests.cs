/*
 * Tests reading and deleting through a PostgreSQL data link taken from the FUZZYDUPES_TEST_ODBC
 * variable. Sql prepares and checks tables over a plain ODBC connection. Params builds the
 * connection table that UniversalDB and clsProject take. Each call that may open a message box
 * runs inside Dialogs.None, so an error dialog fails the test instead of leaving it waiting.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.Odbc;
using System.Linq;
using VALSANO.UniversalDB;
using Xunit;

namespace FuzzyDupes.Tests
{
	// FUZZYDUPES_TEST_ODBC holds the data link (OLE DB connection string) of a PostgreSQL test
	// database, e.g. Provider=MSDASQL;Driver={PostgreSQL Unicode};Server=127.0.0.1;Port=5432;
	// Database=fuzzydupes_test;Uid=fuzzydupes;Pwd=fuzzydupes (.ci/run sets it up).
	public class DatalinkTests
	{
		private static string Datalink()
		{
			string S = Environment.GetEnvironmentVariable("FUZZYDUPES_TEST_ODBC");
			// Fails the test with a readable message when the variable is missing, before any
			// connection is tried.
			Assert.False(string.IsNullOrEmpty(S), "FUZZYDUPES_TEST_ODBC is not set");
			return S;
		}

		// Runs SQL on the test database directly (the data link without its Provider part).
		internal static DataTable Sql(string SQL)
		{
			// Splits on ';', drops each part whose trimmed text starts with Provider= (ignoring
			// case), then joins the rest back together.
			using (OdbcConnection C = new OdbcConnection(string.Join(";", Datalink().Split(';').Where(P => !P.Trim().StartsWith("Provider=", StringComparison.OrdinalIgnoreCase)))))
			{
				C.Open();
				DataTable T = new DataTable();
				// For DDL and INSERT batches the filled table stays empty; only a SELECT returns
				// rows.
				new OdbcDataAdapter(SQL, C).Fill(T);
				return T;
			}
		}

		internal static Hashtable Params(string Table)
		{
			Hashtable P = new Hashtable();
			P["Connectionstring"] = Datalink();
			P["Tablename"] = Table;
			P["Schemaname"] = "public";
			return P;
		}

		[Fact]
		public void OpensAPostgresTableLimitedByMaxRecords()
		{
			// Dropping the table first lets the test run again on the same database.
			Sql("DROP TABLE IF EXISTS dl_read; CREATE TABLE dl_read (id integer PRIMARY KEY, name text);"
				+ " INSERT INTO dl_read VALUES (1, 'Meier'), (2, 'Müller'), (3, 'Maier')");
			UniversalDB UDB = new UniversalDB();
			// The driver's DBMS name picks the PostgreSQL dialect (LIMIT).
			Assert.Equal("POSTGRESQL", UDB.GetDatalinkDBMSName(Dialogs.None(() => UDB.OpenDatalinkConnection(Params("dl_read")))));

			// The last argument 2 caps the read at two of the three rows.
			Assert.True(Dialogs.None(() => UDB.ReopenDatabase(UniversalDB.DBFTypes.DBFTypeDatalink, Params("dl_read"), 2)));
			Assert.Equal("dl_read", UDB.DS.Tables[0].TableName);
			Assert.Equal(2, UDB.DS.Tables[0].Rows.Count);

			// Reuses the parameters the first open stored; with 0 all three rows are read.
			Assert.True(Dialogs.None(() => UDB.ReopenDatabase(UniversalDB.DBFTypes.DBFTypeDatalink, UDB.ConnectionParams, 0)));
			DataTable T = UDB.DS.Tables[0];
			Assert.Equal(new[] { "id", "name" }, T.Columns.Cast<DataColumn>().Select(C => C.ColumnName));
			Assert.Equal("Müller", T.Rows.Cast<DataRow>().Single(R => (int)R["id"] == 2)["name"]);
			Assert.Equal(3, T.Rows.Count);
		}

		[Fact]
		public void EditADODBDeletesByNumberAndTextKey()
		{
			Sql("DROP TABLE IF EXISTS dl_delete; CREATE TABLE dl_delete (id integer, code text);"
				+ " INSERT INTO dl_delete VALUES (1, 'A'), (2, 'B'), (3, 'O''Neil'), (4, 'D')");
			clsProject P = new clsProject();
			P.DBMS = UniversalDB.DBFTypes.DBFTypeDatalink;
			P.ConnectionParams = Params("dl_delete");
			P.ID = "id";
			EditBase EB = P.GetEditBase();
			Assert.IsType<EditADODB>(EB);
			Assert.True(Dialogs.None(() => EB.OpenConnection()));

			Assert.True(EB.DeleteRecord(2));
			P.ID = "code";
			// The key column was switched to code, so O'Neil (written 'O''Neil' in the SQL) is
			// deleted by a text key that holds a quote.
			Assert.True(EB.DeleteRecord("O'Neil"));
			EB.Dispose();

			Assert.Equal(new[] { 1, 4 }, Sql("SELECT id FROM dl_delete ORDER BY id").Rows.Cast<DataRow>().Select(R => (int)R["id"]));
		}
	}
}

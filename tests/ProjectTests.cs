/*
 * Exercises clsProject end to end. A project is saved and reopened with every setting under
 * changed cultures, and reopened from its source with a row cap and line numbers. Clones are
 * checked to share nothing with the original. The tests also cover duplicate field entries,
 * deleting through the source's editor with progress events, that Normalize.xml holds every format
 * the wizard offers, and how the thresholds control reports values and changes. Temporary files
 * and the thread culture are restored in finally blocks.
 */
using System;
using System.Collections;
using System.Data;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using VALSANO.UniversalDB;
using Xunit;

namespace FuzzyDupes.Tests
{
	/// <summary>
	/// The project (clsProject, its fields and file), Normalize.xml and the thresholds control.
	/// data/Addresses.csv (TestData.Addresses): 7, 9, 10 and 12 are single.
	/// </summary>
	public class ProjectTests
	{
		/// <summary>
		/// Uses a GUID in the name so runs never collide; every caller deletes the file itself.
		/// </summary>
		private static string TempFile(string Ext)
		{
			return Path.Combine(Path.GetTempPath(), "FuzzyDupesTest_" + Guid.NewGuid().ToString("N") + Ext);
		}

		[Fact]
		public void SavedProjectOpensWithEverySetting()
		{
			string FN = TempFile(".prj");
			// Saved so the finally block can restore the thread culture that this test switches
			// twice.
			CultureInfo Old = Thread.CurrentThread.CurrentCulture;
			try
			{
				clsProject P = new clsProject();
				P.DBMS = UniversalDB.DBFTypes.DBFTypeMSSqlServer;
				P.ConnectionParams["Server"] = @"db\SQLEXPRESS";
				P.ConnectionParams["Trusted"] = false;
				// Spaces, '=', quotes, an empty value and a tab check that the project file
				// escapes values. The loop below compares via ToString, so false must come back as
				// "False".
				P.ConnectionParams["Password"] = " p=w \"x\" ";
				P.ConnectionParams["Tablename"] = "";
				P.ConnectionParams["Delimiter"] = "\t";
				P.ID = "Customer ID";
				P.Threshold = 87.5;
				// 2/3 has no exact decimal form, so the exact equality on reopening needs the file
				// to keep full round-trip precision.
				P.ClusterThreshold = 2.0 / 3.0;
				// The arguments are read back below as Cluster, DSearch, Weight, CompareNull and
				// NormalizeStandard, followed by three normalize rules.
				P.CollFields.Add("LastName", true, true, 2, true, true, "LASTNAME", "TITLE", "");
				P.CollFields.Add("City", false, true, 0, false, false, "", "", "CITY");
				P.ProjPath = FN;
				// A successful save is expected to clear Dirty.
				P.Dirty = true;

				// Saved with German decimal commas, read with English points.
				Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
				Assert.True(P.SaveProject());
				Assert.False(P.Dirty);
				// Reading under en-US after writing under de-DE fails if numbers were written with
				// the culture's decimal comma, since 87.5 would not parse back.
				Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");

				clsProject Q = new clsProject();
				// Same order as frmMain: Reset, then ProjPath, then OpenProject.
				Q.Reset();
				Q.ProjPath = FN;
				Assert.True(Q.OpenProject());
				Assert.True(Q.VersionMajor >= 5);
				Assert.Equal(P.DBMS, Q.DBMS);
				Assert.Equal("Customer ID", Q.ID);
				// The brackets let the space in "Customer ID" survive in SQL.
				Assert.Equal("[Customer ID]", Q.SafeID);
				Assert.Equal(87.5, Q.Threshold);
				Assert.Equal(2.0 / 3.0, Q.ClusterThreshold);
				Assert.Equal(P.ConnectionParams.Count, Q.ConnectionParams.Count);
				foreach (DictionaryEntry E in P.ConnectionParams)
					Assert.Equal(E.Value.ToString(), Q.ConnectionParams[E.Key]);
				Assert.Equal(2, Q.CollFields.Count);
				FieldOptions F = Q.CollFields.GetItem("LastName");
				Assert.True(F.Cluster && F.DSearch && F.CompareNull && F.NormalizeStandard);
				Assert.Equal(2, F.Weight);
				Assert.Equal(new[] { "LASTNAME", "TITLE", "" }, new[] { F.NormalizeRule1, F.NormalizeRule2, F.NormalizeRule3 });
				F = Q.CollFields.GetItem("City");
				Assert.False(F.Cluster || F.CompareNull || F.NormalizeStandard);
				Assert.True(F.DSearch);
				Assert.Equal(0, F.Weight);
				Assert.Equal("CITY", F.NormalizeRule3);

				// Saving again over the file leaves no key of the earlier source in it.
				P.ConnectionParams.Clear();
				P.ConnectionParams["Filename"] = "a.csv";
				// Saving over the file must rewrite it completely: only Filename may remain, and
				// no key of the earlier SQL Server source.
				Assert.True(P.SaveProject());
				Q.Reset();
				Q.ProjPath = FN;
				Assert.True(Q.OpenProject());
				Assert.Single(Q.ConnectionParams);
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = Old;
				File.Delete(FN);
			}
		}

		[Fact]
		public void OpenedProjectReopensItsSourceWithLineNumbers()
		{
			string FN = TempFile(".prj");
			try
			{
				clsProject P = TestData.Addresses();
				P.ProjPath = FN;
				Assert.True(P.SaveProject());

				// As frmMain opens a project file: Reset, ProjPath, OpenProject, ReopenProject.
				clsProject Q = new clsProject();
				Q.Reset();
				Q.ProjPath = FN;
				Assert.True(Q.OpenProject());
				// ReopenProject(5) reads the first five rows, and _Line# numbers them 1 to 5 in
				// file order; 0 lifts the cap, so all 12 rows are read.
				Assert.True(Q.ReopenProject(5));
				DataTable T = Q.UDB.DS.Tables[0];
				Assert.Equal(5, T.Rows.Count);
				for (int i = 0; i < 5; i++)
					Assert.Equal(i + 1, T.Rows[i]["_Line#"]);

				Assert.True(Q.ReopenProject(0));
				Assert.Equal(12, Q.UDB.DS.Tables[0].Rows.Count);
				Assert.Equal(12, Q.UDB.DS.Tables[0].Rows[11]["_Line#"]);
			}
			finally
			{
				File.Delete(FN);
			}
		}

		[Fact]
		public void ClonesLeaveTheOriginalUnchanged()
		{
			clsProject P = TestData.Addresses();
			P.ProjPath = "a.prj";
			Assert.True(P.ReopenProject(3));

			// The wizard's work copy: structure of the table, no rows.
			clsProject C = P.Clone(true);
			Assert.Equal(P.UDB.DS.Tables[0].Columns.Count, C.UDB.DS.Tables[0].Columns.Count);
			Assert.Equal(0, C.UDB.DS.Tables[0].Rows.Count);
			Assert.Equal("a.prj", C.ProjPath);
			// Every change made to the copy here is checked against P below, which proves that
			// fields, params, UDB params, ID and thresholds are not shared.
			C.CollFields.GetItem("LastName").Cluster = false;
			C.CollFields.GetItem("City").NormalizeRule1 = "";
			C.CollFields.Add("Email", false, true, 1, false, true, "EMAIL", "", "");
			C.ConnectionParams["Filename"] = "other.csv";
			C.UDB.ConnectionParams.Clear();
			C.ID = "";
			C.Threshold = 50;
			C.ClusterThreshold = 0.5;

			Assert.True(P.CollFields.GetItem("LastName").Cluster);
			Assert.Equal("CITY", P.CollFields.GetItem("City").NormalizeRule1);
			Assert.Null(P.CollFields.GetItem("Email"));
			Assert.Equal(TestData.Data("Addresses.csv"), P.ConnectionParams["Filename"]);
			Assert.NotEmpty(P.UDB.ConnectionParams);
			Assert.Equal("ID", P.ID);
			Assert.Equal(90, P.Threshold);
			Assert.Equal(2.0 / 3.0, P.ClusterThreshold);
			Assert.Equal(3, P.UDB.DS.Tables[0].Rows.Count);

			// The copy the operations read all rows into, while the grid keeps its rows.
			clsProject A = P.Clone(false);
			// Reading all 12 rows into A leaves P's 3 rows untouched, so the two do not share a
			// DataSet.
			Assert.True(A.ReopenProject(0));
			Assert.Equal(12, A.UDB.DS.Tables[0].Rows.Count);
			Assert.Equal(3, P.UDB.DS.Tables[0].Rows.Count);
		}

		[Fact]
		public void FieldCollectionHoldsEachFieldOnce()
		{
			clsProject P = new clsProject();
			Assert.Null(P.CollFields.GetItem("Email"));
			// The wizard's presets: (FieldName, Cluster, DSearch, ...), added again when the user
			// opens the same source again.
			P.CollFields.Add("Title", false, true, 1.0, false, true, "TITLE", "", "");
			P.CollFields.Add("Email", true, true, 1.0, false, true, "EMAIL", "", "");
			// Adding "Title" again keeps a single entry, and Email stays at index 1, so the re-add
			// neither appends nor reorders.
			P.CollFields.Add("Title", false, true, 1.0, false, true, "TITLE", "", "");
			Assert.Equal(2, P.CollFields.Count);
			Assert.False(P.CollFields.GetItem("Title").Cluster);
			Assert.True(P.CollFields.GetItem("Title").DSearch);
			Assert.Equal("Email", P.CollFields[1].Fieldname);
		}

		[Fact]
		public void DeleteRecordsCountsWhatTheEditorDeleted()
		{
			int Last = -1;

			// A CSV file has no editor: nothing is deleted, and the progress still ends at 100.
			clsProject P = TestData.Addresses();
			Assert.True(P.ReopenProject(0));
			// A CSV source has no editor, so DeleteRecords returns 0, yet progress still reaches
			// 100.
			Assert.False(P.CanDelete);
			P.ProgressChange += delegate(int PercentDone) { Last = PercentDone; };
			Assert.Equal(0, P.DeleteRecords(P.UDB.DS.Tables[0]));
			Assert.Equal(100, Last);

			// An address book (WAB stand-in file) deletes through its editor.
			string FN = TempFile(".vcf");
			// Works on a copy so the deletions leave the shared data file intact.
			File.Copy(TestData.Data("AddressBook.vcf"), FN);
			try
			{
				P = TestData.AddressBook(FN);
				Assert.True(P.ReopenProject(0));
				int n = P.UDB.DS.Tables[0].Rows.Count;
				Assert.True(P.CanDelete);
				// A schema-only clone holding the first and last rows; deleting both must shrink
				// the reopened table by exactly 2.
				DataTable TDelete = P.UDB.DS.Tables[0].Clone();
				TDelete.ImportRow(P.UDB.DS.Tables[0].Rows[0]);
				TDelete.ImportRow(P.UDB.DS.Tables[0].Rows[n - 1]);
				Last = -1;
				// This adds a second handler; the first one writes the same variable, so Last
				// still ends at 100.
				P.ProgressChange += delegate(int PercentDone) { Last = PercentDone; };
				Assert.Equal(2, P.DeleteRecords(TDelete));
				Assert.Equal(100, Last);
				Assert.True(P.ReopenProject(0));
				Assert.Equal(n - 2, P.UDB.DS.Tables[0].Rows.Count);
			}
			finally
			{
				File.Delete(FN);
			}
		}

		[Fact]
		public void NormalizeXmlHoldsTheWizardFormats()
		{
			string FN = TestData.RepoFile("FuzzyDupes/Normalize.xml");
			VALSANO.FuzzyDupesNet.NormalizationRules NR = new VALSANO.FuzzyDupesNet.NormalizationRules();
			NR.LoadFormats(FN);
			foreach (string ID in new[] { "STANDARD", "DEFAULT", "EMAIL", "FULLNAME", "COMPANYBRANCH", "TITLE", "FIRSTNAME",
				"LASTNAME", "PHONENUMBER", "STREETADDRESS", "ZIPCODE", "CITY", "COUNTRY", "STATE" })
			{
				// Rows.Find works only when the Formats table has a primary key; each format also
				// needs at least one row in Rules.
				Assert.NotNull(NR.DS.Tables["Formats"].Rows.Find(ID));
				Assert.True(NR.DS.Tables["Rules"].Select("FormatID='" + ID + "'").Length > 0, ID);
			}

			// The wizard reads it without the schema mode.
			DataSet DS = new DataSet();
			DS.ReadXml(FN);
			// Plain ReadXml finds 14 formats, the same 14 IDs listed above, so the file holds no
			// others.
			Assert.Equal(14, DS.Tables["Formats"].Rows.Count);
		}

		[Fact]
		public void ThresholdsReachTheOptionsDialogs()
		{
			using (frmFuzzyMatchOptions frm = new frmFuzzyMatchOptions())
			{
				ucThresholds uc = frm.ucThresholds1;
				// A new control starts at 90 and 2/3.
				Assert.Equal(90, uc.Threshold);
				Assert.Equal(2.0 / 3.0, uc.ClusterThreshold);

				// Set from the project as frmMain does: kept exactly, not counted as a change.
				uc.Threshold = 87.5;
				uc.ClusterThreshold = 0.55;
				Assert.Equal(87.5, uc.Threshold);
				Assert.Equal(0.55, uc.ClusterThreshold);
				Assert.False(uc.DataChanged);

				// The user's changes.
				((NumericUpDown)uc.Controls["numThreshold"]).Value = 75;
				Assert.Equal(75, uc.Threshold);
				Assert.True(uc.DataChanged);
				uc.ResetDataChanged();
				Assert.False(uc.DataChanged);
				((NumericUpDown)uc.Controls["numClusterThreshold"]).Value = 40;
				// The cluster control works in percent: 40 gives 0.4, compared to 12 decimal
				// places.
				Assert.Equal(0.4, uc.ClusterThreshold, 12);
				Assert.True(uc.DataChanged);
			}

			using (frmDupeSearchOptions frm = new frmDupeSearchOptions())
			{
				// frmDupeSearchOptions exposes the same two properties and keeps the values it is
				// given.
				frm.Threshold = 70;
				frm.ClusterThreshold = 0.5;
				Assert.Equal(70, frm.Threshold);
				Assert.Equal(0.5, frm.ClusterThreshold);
			}
		}
	}
}

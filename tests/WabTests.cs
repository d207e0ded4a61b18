using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using VALSANO.UniversalDB;
using Xunit;

namespace FuzzyDupes.Tests
{
	// The CWAB stand-in reads tests/data/AddressBook.vcf: Hans Müller (vCard 2.1, no id, so 8),
	// Hans Mueller (X-WAB-ENTRYID 7) and Jane Smith (no id, so 9). Each test works on its own copy.
	// Needs DISPLAY.
	public class WabTests : IDisposable
	{
		private readonly string FileName = Path.Combine(Path.GetTempPath(), "wab-" + Guid.NewGuid().ToString("N") + ".vcf");

		public WabTests()
		{
			File.Copy(TestData.Data("AddressBook.vcf"), FileName);
		}

		public void Dispose()
		{
			File.Delete(FileName);
			Environment.SetEnvironmentVariable("FUZZYDUPES_WAB_FILE", null);
		}

		/// <summary>
		/// OpenWAB with the dialog, as a user would: the file (or, with null, the standard book) and OK.
		/// </summary>
		private static bool OpenWithDialog(UniversalDB UDB, string File)
		{
			using (Dialogs D = new Dialogs())
			{
				D.Answer<frmSelectWab>(Dlg =>
				{
					if (File != null)
					{
						Dlg.txtFilename.Text = File;
						Dlg.radFile.Checked = true;
					}
					Dlg.AcceptButton.PerformClick();
				});
				bool OK = UDB.OpenWAB();
				D.Check();
				return OK;
			}
		}

		[Fact]
		public void ReadsTheChosenBookAndReopensIt()
		{
			UniversalDB UDB = new UniversalDB();
			Assert.True(OpenWithDialog(UDB, FileName));

			DataTable DT = UDB.DS.Tables[0];
			Assert.Equal(new[] { 8, 7, 9 }, DT.Rows.Cast<DataRow>().Select(R => (int)R["EntryID"]));
			DataRow Hans = DT.Rows[0];
			Assert.Equal("Hans Müller", Hans["DisplayName"]);
			Assert.Equal("Müller", Hans["LastName"]);
			Assert.Equal("Dr.", Hans["Title"]);
			Assert.Equal("Hauptstraße 1", Hans["BusinessStreet"]);   // quoted-printable, Windows-1252
			Assert.Equal("Vertrieb", Hans["BusinessDepartment"]);
			Assert.Equal(Constants.C_STR_Herr, Hans["Gender"]);
			Assert.Equal(new DateTime(1970, 1, 31), Hans["Birhday"]);
			Assert.Equal(DBNull.Value, Hans["PrivateCity"]);
			Assert.Equal("hans@mueller.example", DT.Rows[1]["Email"]);   // the PREF address, not the first
			DataRow Jane = DT.Rows[2];
			Assert.Equal("12 Oak Road, Flat 2", Jane["PrivateStreet"]);
			Assert.Equal("555-0101", Jane["PrivateMobile"]);
			Assert.Equal("Met at the fair\r\nCall back", Jane["Comment"]);
			Assert.Equal(Constants.C_STR_Frau, Jane["Gender"]);
			Assert.Equal(UniversalDB.DBFTypes.DBFTypeWAB, UDB.dbType);
			Assert.Equal(FileName, UDB.dbName);

			// Reopening with the stored params, as a saved project does, with a row limit
			Assert.True(UDB.ReopenDatabase(1));
			Assert.Single(UDB.DS.Tables[0].Rows);
			Assert.Equal(FileName, UDB.ConnectionParams["Filename"]);
		}

		[Fact]
		public void StandardBookIsTheFileTheSettingNames()
		{
			Environment.SetEnvironmentVariable("FUZZYDUPES_WAB_FILE", FileName);
			UniversalDB UDB = new UniversalDB();
			Assert.True(OpenWithDialog(UDB, null));

			Assert.Equal(3, UDB.DS.Tables[0].Rows.Count);
			Assert.Equal("", UDB.ConnectionParams["Filename"]);
			Assert.Equal(VALSANO.UniversalDB.Properties.Resources.UDB10, UDB.dbName);
		}

		[Fact]
		public void DeletesAnEntryThroughTheEditor()
		{
			clsProject P = TestData.AddressBook(FileName);
			Assert.True(P.CanDelete);

			EditBase EB = P.GetEditBase();
			Assert.IsType<EditWAB>(EB);
			Assert.True(EB.OpenConnection());
			Assert.True(EB.DeleteRecord(7));
			Assert.False(EB.DeleteRecord(7));   // already gone
			EB.Dispose();

			// The book was written back; the other entries keep their ids, so the grid's ids
			// still name the right entries.
			EB = P.GetEditBase();
			Assert.True(EB.OpenConnection());
			Assert.True(EB.DeleteRecord(9));
			EB.Dispose();

			UniversalDB UDB = new UniversalDB();
			Assert.True(UDB.ReopenDatabase(UniversalDB.DBFTypes.DBFTypeWAB, new Hashtable { { "Filename", FileName } }, 0));
			Assert.Equal(new[] { 8 }, UDB.DS.Tables[0].Rows.Cast<DataRow>().Select(R => (int)R["EntryID"]));
			Assert.Equal("Hans Müller", UDB.DS.Tables[0].Rows[0]["DisplayName"]);
		}
	}
}

using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using VALSANO.UniversalDB;
using Xunit;

namespace FuzzyDupes.Tests
{
	// The Outlook stand-in reads tests/data/outlook.xml: store S1 with the contact folder
	// "Contacts" (S1-F1: C1, C2 and a distribution list) and its subfolder "Business" (S1-F2: C3),
	// store S2 with "Old contacts" (S2-F1: C4). Each test works on its own copy. Needs DISPLAY.
	public class OutlookTests : IDisposable
	{
		private readonly string FileName = Path.Combine(Path.GetTempPath(), "outlook-" + Guid.NewGuid().ToString("N") + ".xml");

		public OutlookTests()
		{
			File.Copy(TestData.Data("outlook.xml"), FileName);
			Environment.SetEnvironmentVariable("FUZZYDUPES_OUTLOOK_FILE", FileName);
		}

		public void Dispose()
		{
			File.Delete(FileName);
			Environment.SetEnvironmentVariable("FUZZYDUPES_OUTLOOK_FILE", null);
		}

		private static DataRow Row(UniversalDB UDB, string EntryID)
		{
			return UDB.DS.Tables[0].Rows.Cast<DataRow>().Single(R => (string)R["EntryID"] == EntryID);
		}

		[Fact]
		public void ReadsTheTickedFoldersFromTheDialog()
		{
			UniversalDB UDB = new UniversalDB();
			string[] Nodes = null;
			// As a user would: once the dialog lists the contact folders, tick "Contacts" and
			// "Old contacts" and press OK.
			using (Dialogs D = new Dialogs())
			{
				D.Answer<frmSelectOutlookContactFolder>(Dlg =>
				{
					Dialogs.Wait(() => Dlg.TV.Nodes.Count > 0);
					Nodes = Dlg.TV.Nodes.Cast<TreeNode>().Select(N => N.Text + "/" + N.Nodes.Count).ToArray();
					Dlg.TV.Nodes[0].Checked = true;
					Dlg.TV.Nodes[1].Checked = true;
					Dlg.AcceptButton.PerformClick();
				});
				bool OK = UDB.OpenOutlook();
				D.Check();
				Assert.True(OK);
			}
			Assert.Equal(new[] { "Contacts/1", "Old contacts/0" }, Nodes);
			DataTable DT = UDB.DS.Tables[0];
			Assert.Equal("Outlook Contacts", DT.TableName);
			Assert.Equal(42, DT.Columns.Count);
			Assert.Equal(new[] { "C1;S1", "C2;S1", "C4;S2" }, DT.Rows.Cast<DataRow>().Select(R => (string)R["EntryID"]));
			DataRow Anna = Row(UDB, "C1;S1");
			Assert.Equal("Contacts", Anna["Folder"]);
			Assert.Equal("Anna Meier", Anna["DisplayName"]);
			Assert.Equal(Constants.C_STR_Frau, Anna["Gender"]);
			Assert.Equal(new DateTime(1970, 5, 1), Anna["Birthday"]);
			Assert.Equal(DBNull.Value, Anna["Anniversary"]);
			DataRow Bernd = Row(UDB, "C2;S1");
			Assert.Equal(Constants.C_STR_Herr, Bernd["Gender"]);
			Assert.Equal("Köln", Bernd["HomeAddressCity"]);
			Assert.Equal(DBNull.Value, Bernd["Birthday"]);
			Assert.Equal(DBNull.Value, Bernd["Anniversary"]);
			Assert.Equal(DBNull.Value, Row(UDB, "C4;S2")["Gender"]);
			Assert.Equal("MS-Outlook", UDB.dbName);
			Assert.Equal("S1-F1", UDB.ConnectionParams["Folder001"]);
			Assert.Equal("S2-F1", UDB.ConnectionParams["Folder002"]);
		}

		[Fact]
		public void ReopensTheFoldersOfTheConnectionParams()
		{
			UniversalDB UDB = new UniversalDB();
			Hashtable Params = new Hashtable();
			Params["Folder001"] = "S1-F2";
			Params["Folder002"] = "S1-F1";

			Assert.True(Dialogs.None(() => UDB.ReopenDatabase(UniversalDB.DBFTypes.DBFTypeOutlook, Params, 0)));
			Assert.Equal(new[] { "C1;S1", "C2;S1", "C3;S1" }, UDB.DS.Tables[0].Rows.Cast<DataRow>().Select(R => (string)R["EntryID"]));
			Assert.Equal("Business", Row(UDB, "C3;S1")["Folder"]);

			// Again from the params the open left behind, with the folder of the other store: the
			// row cap stops in the first folder, and every ticked folder stays in the params.
			Hashtable Capped = (Hashtable)UDB.ConnectionParams.Clone();
			Capped["Folder003"] = "S2-F1";
			Assert.True(Dialogs.None(() => UDB.ReopenDatabase(UniversalDB.DBFTypes.DBFTypeOutlook, Capped, 1)));
			Assert.Equal("C1;S1", UDB.DS.Tables[0].Rows.Cast<DataRow>().Single()["EntryID"]);
			Assert.Equal(3, UDB.ConnectionParams.Count);
		}

		[Fact]
		public void TheEditorDeletesAContactFromTheFile()
		{
			clsProject P = new clsProject();
			P.DBMS = UniversalDB.DBFTypes.DBFTypeOutlook;
			P.ID = "EntryID";
			EditBase EB = P.GetEditBase();
			Assert.IsType<EditOutlook>(EB);

			Assert.True(Dialogs.None(() => EB.OpenConnection() && EB.DeleteRecord("C2;S1")));
			Assert.False(EB.DeleteRecord("C3"));
			EB.Dispose();

			string[] Left = XDocument.Load(FileName).Descendants("ContactItem").Select(E => (string)E.Attribute("EntryID")).ToArray();
			Assert.Equal(new[] { "C1", "C3", "C4" }, Left);
		}
	}
}

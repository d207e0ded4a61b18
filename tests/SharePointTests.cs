/*
 * Runs the list reader against SharePointServer.exe, started once per test class by a fixture. The
 * fixture picks a free loopback port, launches the server with the site XML, waits for its
 * "Listening" line and publishes the site URL. The tests then use clsSharePoint to read a whole
 * list with its mapped columns, to honour a row cap, and to fail on an unknown list with a message
 * while keeping the earlier table. They also open a list through the selection dialog and reopen
 * it from the stored params.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using VALSANO.UniversalDB;
using Xunit;

namespace FuzzyDupes.Tests
{
	/// <summary>
	/// Starts the stand-in list server (SharePointServer.exe) on a free loopback port with
	/// tests/data/SharePointSite.xml: "Contacts" (IDs 1, 2, 4) and "Suppliers" (ID 1), user
	/// CORP\anna with password geheim.
	/// </summary>
	public class SharePointServerFixture : IDisposable
	{
		public readonly string Server;
		private readonly Process Proc;

		public SharePointServerFixture()
		{
			// Port 0 lets the OS pick a free port, which is read back and released so the server
			// can bind it.
			TcpListener L = new TcpListener(IPAddress.Loopback, 0);
			L.Start();
			int Port = ((IPEndPoint)L.LocalEndpoint).Port;
			L.Stop();

			string Exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SharePointServer.exe");
			string Args = Port + " \"" + TestData.Data("SharePointSite.xml") + "\"";
			bool Mono = Type.GetType("Mono.Runtime") != null;
			// Under Mono the exe has to run through "mono", with its path as the first argument;
			// otherwise it is started directly with the port and the quoted data path.
			ProcessStartInfo PSI = new ProcessStartInfo(Mono ? "mono" : Exe, Mono ? "\"" + Exe + "\" " + Args : Args);
			PSI.UseShellExecute = false;
			// Output has to be redirected, and BeginOutputReadLine called after Start, for
			// OutputDataReceived to see the "Listening" line.
			PSI.RedirectStandardOutput = true;
			ManualResetEvent Ready = new ManualResetEvent(false);
			Proc = new Process { StartInfo = PSI };
			Proc.OutputDataReceived += (s, e) => { if (e.Data != null && e.Data.StartsWith("Listening")) Ready.Set(); };
			Proc.Start();
			Proc.BeginOutputReadLine();
			// If no "Listening" line arrives within 30 seconds, the constructor throws and every
			// test of the class fails.
			if (!Ready.WaitOne(30000))
				throw new Exception("SharePointServer did not start");
			Server = "http://127.0.0.1:" + Port + "/sites/crm/";
		}

		public void Dispose()
		{
			// Kill is called only on a running process, since Kill on one that has exited throws.
			if (!Proc.HasExited) Proc.Kill();
			Proc.Dispose();
		}
	}

	// Needs DISPLAY (the dialog, and the error message that Dialogs answers).
	public class SharePointTests : IClassFixture<SharePointServerFixture>
	{
		private readonly SharePointServerFixture Site;

		public SharePointTests(SharePointServerFixture Site)
		{
			this.Site = Site;
		}

		/// <summary>
		/// Each test gets its own reader with explicit credentials; InitDataset runs before any
		/// FillDataSet.
		/// </summary>
		private clsSharePoint NewReader()
		{
			clsSharePoint SP = new clsSharePoint();
			SP.SPServer = Site.Server;
			SP.bDefaultCredentials = false;
			SP.SPUser = @"CORP\anna";
			SP.SPPassword = "geheim";
			SP.InitDataset();
			return SP;
		}

		[Fact]
		public void ReadsAListWithTheContactColumns()
		{
			clsSharePoint SP = NewReader();
			List<int> Progress = new List<int>();
			SP.ProgressChange += P => Progress.Add(P);

			// A cap of 0 reads every item, and the progress events end at 100.
			Assert.True(SP.FillDataSet("Contacts", 0));

			DataTable DT = SP.DS.Tables[0];
			Assert.Equal(new[] { 1, 2, 4 }, DT.Rows.Cast<DataRow>().Select(R => (int)R["ID"]));
			DataRow R1 = DT.Rows[0];
			Assert.Equal("Meyer", R1["LastName"]);         // Title
			Assert.Equal("Anna Meyer", R1["DisplayName"]);  // FullName
			Assert.Equal("anna@meyer.example", R1["Email"]);
			Assert.Equal("Lindenweg 3", R1["WorkAddress"]);
			Assert.Equal("CEO", R1["JobTitle"]);            // a further column of the list
			// An empty list column comes back as DBNull, not as an empty string.
			Assert.Equal(DBNull.Value, DT.Rows[1]["WorkZip"]);
			Assert.Equal(100, Progress.Last());
		}

		[Fact]
		public void HonoursMaxRecords()
		{
			clsSharePoint SP = NewReader();
			Assert.True(SP.FillDataSet("Contacts", 2));
			Assert.Equal(2, SP.DS.Tables[0].Rows.Count);
		}

		[Fact]
		public void UnknownListFailsWithAMessage()
		{
			clsSharePoint SP = NewReader();
			// Suppliers is read first so the failed read can be shown to leave that one-row table
			// in place.
			Assert.True(SP.FillDataSet("Suppliers", 0));
			using (Dialogs D = new Dialogs())
			{
				D.Say(DialogResult.OK);
				Assert.False(SP.FillDataSet("No such list", 0));
				D.Check();
				// The single error message carries the title "UniversalDB".
				Assert.Equal(new[] { "UniversalDB" }, D.Titles);
			}
			Assert.Single(SP.DS.Tables[0].Rows);   // the list read before stays
		}

		[Fact]
		public void NewProjectThroughTheDialogThenReopen()
		{
			UniversalDB UDB = new UniversalDB();
			string[] Listed = null;
			// As a user would: site, user and password, "Get lists", tick Contacts, OK.
			using (Dialogs D = new Dialogs())
			{
				D.Answer<frmSelectSharePointFolder>(Dlg =>
				{
					Dlg.txtSPServer.Text = Site.Server;
					Dlg.chkDefaultCredentials.Checked = false;
					Dlg.txtSPUser.Text = @"CORP\anna";
					Dlg.txtSPPassword.Text = "geheim";
					((Button)Dlg.Controls["cmdRefresh"]).PerformClick();
					CheckedListBox Lists = (CheckedListBox)Dlg.Controls["lstFolders"];
					Listed = Lists.Items.Cast<string>().ToArray();
					Lists.SetItemChecked(0, true);
					Dlg.AcceptButton.PerformClick();
				});
				bool Opened = UDB.OpenSharePoint();
				D.Check();
				Assert.True(Opened);
			}
			Assert.Equal(new[] { "Contacts", "Suppliers" }, Listed);
			Assert.Equal(3, UDB.DS.Tables[0].Rows.Count);
			Assert.Equal(UniversalDB.DBFTypes.DBFSharePoint, UDB.dbType);
			Assert.Equal("Contacts", UDB.ConnectionParams["Folder001"]);

			// Reopening with the stored params, as a saved project does (no dialog)
			Assert.True(Dialogs.None(() => UDB.ReopenDatabase(1)));
			Assert.Single(UDB.DS.Tables[0].Rows);
		}
	}
}

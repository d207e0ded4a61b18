using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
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
			TcpListener L = new TcpListener(IPAddress.Loopback, 0);
			L.Start();
			int Port = ((IPEndPoint)L.LocalEndpoint).Port;
			L.Stop();

			string Exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SharePointServer.exe");
			string Args = Port + " \"" + Path.Combine(DataDir(), "SharePointSite.xml") + "\"";
			bool Mono = Type.GetType("Mono.Runtime") != null;
			ProcessStartInfo PSI = new ProcessStartInfo(Mono ? "mono" : Exe, Mono ? "\"" + Exe + "\" " + Args : Args);
			PSI.UseShellExecute = false;
			PSI.RedirectStandardOutput = true;
			ManualResetEvent Ready = new ManualResetEvent(false);
			Proc = new Process { StartInfo = PSI };
			Proc.OutputDataReceived += (s, e) => { if (e.Data != null && e.Data.StartsWith("Listening")) Ready.Set(); };
			Proc.Start();
			Proc.BeginOutputReadLine();
			if (!Ready.WaitOne(30000))
				throw new Exception("SharePointServer did not start");
			Server = "http://127.0.0.1:" + Port + "/sites/crm/";
		}

		public void Dispose()
		{
			if (!Proc.HasExited) Proc.Kill();
			Proc.Dispose();
		}

		private static string DataDir([CallerFilePath] string Source = "")
		{
			return Path.Combine(Path.GetDirectoryName(Source), "data");
		}
	}

	// Needs DISPLAY (the dialog, and the error message that a timer closes).
	public class SharePointTests : IClassFixture<SharePointServerFixture>
	{
		private readonly SharePointServerFixture Site;

		public SharePointTests(SharePointServerFixture Site)
		{
			this.Site = Site;
		}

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

		/// <summary>
		/// Runs Action while a timer answers the windows it opens with Answer; returns the titles of
		/// the message boxes it closed.
		/// </summary>
		private static List<string> WithDialogs(Action Action, Func<Form, bool> Answer)
		{
			List<string> Closed = new List<string>();
			System.Windows.Forms.Timer T = new System.Windows.Forms.Timer();
			T.Interval = 200;
			T.Tick += (s, e) =>
			{
				foreach (Form F in Application.OpenForms.Cast<Form>().ToList())
				{
					if (Answer(F)) continue;
					Closed.Add(F.Text);
					F.Close();
				}
			};
			T.Start();
			try
			{
				Action();
			}
			finally
			{
				T.Dispose();
			}
			return Closed;
		}

		[Fact]
		public void ReadsAListWithTheContactColumns()
		{
			clsSharePoint SP = NewReader();
			List<int> Progress = new List<int>();
			SP.ProgressChange += P => Progress.Add(P);

			Assert.True(SP.FillDataSet("Contacts", 0));

			DataTable DT = SP.DS.Tables[0];
			Assert.Equal(new[] { 1, 2, 4 }, DT.Rows.Cast<DataRow>().Select(R => (int)R["ID"]));
			DataRow R1 = DT.Rows[0];
			Assert.Equal("Meyer", R1["LastName"]);         // Title
			Assert.Equal("Anna Meyer", R1["DisplayName"]);  // FullName
			Assert.Equal("anna@meyer.example", R1["Email"]);
			Assert.Equal("Lindenweg 3", R1["WorkAddress"]);
			Assert.Equal("CEO", R1["JobTitle"]);            // a further column of the list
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
			Assert.True(SP.FillDataSet("Suppliers", 0));
			bool Result = true;
			List<string> Boxes = WithDialogs(() => Result = SP.FillDataSet("No such list", 0), F => false);

			Assert.False(Result);
			Assert.Equal(new[] { "UniversalDB" }, Boxes);
			Assert.Single(SP.DS.Tables[0].Rows);   // the list read before stays
		}

		[Fact]
		public void NewProjectThroughTheDialogThenReopen()
		{
			UniversalDB UDB = new UniversalDB();
			bool Opened = false;
			bool Filled = false;
			string[] Listed = null;
			// As a user would: site, user and password, "Get lists", tick Contacts, OK. A dialog
			// still open after that is closed, so a failure cannot hang the test.
			List<string> Boxes = WithDialogs(() => Opened = UDB.OpenSharePoint(), F =>
			{
				frmSelectSharePointFolder Dlg = F as frmSelectSharePointFolder;
				if (Dlg == null || Filled) return false;
				Filled = true;
				Dlg.txtSPServer.Text = Site.Server;
				Dlg.chkDefaultCredentials.Checked = false;
				Dlg.txtSPUser.Text = @"CORP\anna";
				Dlg.txtSPPassword.Text = "geheim";
				((Button)Dlg.Controls["cmdRefresh"]).PerformClick();
				CheckedListBox Lists = (CheckedListBox)Dlg.Controls["lstFolders"];
				Listed = Lists.Items.Cast<string>().ToArray();
				Lists.SetItemChecked(0, true);
				Dlg.AcceptButton.PerformClick();
				return true;
			});

			Assert.Empty(Boxes);
			Assert.Equal(new[] { "Contacts", "Suppliers" }, Listed);
			Assert.True(Opened);
			Assert.Equal(3, UDB.DS.Tables[0].Rows.Count);
			Assert.Equal(UniversalDB.DBFTypes.DBFSharePoint, UDB.dbType);
			Assert.Equal("Contacts", UDB.ConnectionParams["Folder001"]);

			// Reopening with the stored params, as a saved project does (no dialog)
			Assert.Empty(WithDialogs(() => Opened = UDB.ReopenDatabase(1), F => false));
			Assert.True(Opened);
			Assert.Single(UDB.DS.Tables[0].Rows);
		}
	}
}

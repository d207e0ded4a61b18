/*
 * Drives the main window end to end: each test opens or builds a project, sets up answers for the
 * dialogs and message boxes a job will show, presses the job's command through its UICommand's
 * RaiseClick, then checks the grids' DataTables, the tab and command states and the files on disk.
 * The constructor puts the rules file beside the program and makes a fresh project and a shown
 * main window for each test. Dispose undoes all of it, including the recent-file settings and the
 * temporary folder. Answer, Say and Choose calls always come before the command they serve,
 * because Run checks them as soon as the command returns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FuzzyDupes.Properties;
using Janus.Windows.GridEX;
using Janus.Windows.UI.CommandBars;
using Janus.Windows.UI.Tab;
using KS.Common;
using VALSANO.GridMain;
using VALSANO.UniversalDB;
using Xunit;
using InheritableBoolean = Janus.Windows.UI.InheritableBoolean;

namespace FuzzyDupes.Tests
{
	/// <summary>
	/// The main window's jobs as a user runs them, begun behind the licence check: the project and
	/// frmMain are made as modGlobal.Main makes them, and the commands are clicked. Dialogs answers
	/// the dialogs the jobs open. data/Addresses.csv holds the pairs by ID 1/2, 3/4, 5/6 and 8/11;
	/// data/Import.csv is the second table for match and merge.
	/// </summary>
	public sealed class JobTests : Dialogs
	{
		// Under the test runner the program's folder is the runner's: Normalize.xml goes beside it,
		// as the build puts it beside FuzzyDupes.exe.
		private static readonly string NormalizeFile = Strings.ApplicationPath(true) + "Normalize.xml";
		/// <summary>
		/// A fresh folder per test object, named by a GUID, holds every project, copy, export and
		/// script a test writes; Dispose deletes it with all its contents.
		/// </summary>
		private readonly string Dir = Path.Combine(Path.GetTempPath(), "FuzzyDupesJobs_" + Guid.NewGuid().ToString("N"));
		// The user's recent-files list, put back after the test.
		private readonly object[] Recent = Enumerable.Range(1, 6).Select(i => modGlobal.GetMySetting("MRU0" + i, "")).ToArray();
		private readonly frmMain Main;

		/// <summary>
		/// Normalize.xml is copied before the window and project exist, and modGlobal.Project is
		/// set before frmMain is constructed.
		/// </summary>
		public JobTests()
		{
			// Overwrite is on, so a file still there from an earlier run does not make the copy
			// throw.
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Normalize.xml"), NormalizeFile, true);
			Directory.CreateDirectory(Dir);
			modGlobal.Project = new clsProject();
			Main = new frmMain();
			Main.Show();
			// grdDatabase loads at most MaxRecords rows; 1000 leaves room for all 12 rows of the
			// test data, and the requery test lowers it to 5 to see the cap act.
			Grid("grdDatabase").MaxRecords = 1000;
		}

		public override void Dispose()
		{
			base.Dispose();
			// A changed project is what makes closing ask to save (see
			// CloseAndExitAskToSaveAChangedProject), so the flag is cleared before the window is
			// disposed.
			modGlobal.Project.Dirty = false;
			Main.Dispose();
			// Mono keeps its hidden "Printing" status window of a print preview among the open forms.
			foreach (Form F in Application.OpenForms.Cast<Form>().ToList())
				F.Dispose();
			// Writes back MRU01 to MRU06 as they were read at construction, since opening projects
			// adds them to this list.
			for (int i = 0; i < Recent.Length; i++)
				modGlobal.SaveMySetting("MRU0" + (i + 1), Recent[i]);
			// Recursive, as the folder holds subfolders such as the PATH folders of the help test.
			Directory.Delete(Dir, true);
			File.Delete(NormalizeFile);
		}

		/// <summary>
		/// Finds the control by name anywhere below Parent (searchAllChildren is true) and clicks
		/// it as a button; a missing name throws at the [0] index.
		/// </summary>
		private static void Click(Control Parent, string Name)
		{
			((IButtonControl)Parent.Controls.Find(Name, true)[0]).PerformClick();
		}

		private static void OK(Form F)
		{
			Click(F, "cmdOK");
		}

		private static object Call(object O, string Method, params object[] Args)
		{
			// Invokes a method by name with the binding flags in Any, so the tests reach members
			// that cannot be called from outside, such as RaiseClick, OnKeyDown or OpenProject.
			return O.GetType().GetMethod(Method, Any).Invoke(O, Args);
		}

		/// <summary>
		/// Clicks an enabled command of a form, as its menu, toolbar or context menu does.
		/// </summary>
		private static void Press(object Owner, string Key)
		{
			UICommand C = Get<UICommand>(Owner, Key);
			// A command the user could not click fails the test instead of running anyway; only
			// InheritableBoolean.True counts as enabled.
			Assert.True(C.Enabled == InheritableBoolean.True, Key + " disabled");
			// RaiseClick gets the command itself as its argument, the same route the menu, toolbar
			// or context menu takes.
			Call(C, "RaiseClick", C);
		}

		/// <summary>
		/// Runs a command of the main window; every dialog it opened must have had its answer.
		/// </summary>
		private void Run(string Key)
		{
			// The command's dialogs open during Press, so their answers must already be set up,
			// and Check runs only once the command has returned.
			Press(Main, Key);
			base.Check();
		}

		private bool Enabled(string Key)
		{
			return Get<UICommand>(Main, Key).Enabled == InheritableBoolean.True;
		}

		private UITab Tabs
		{
			// Page 0 shows the source records, page 1 the search, match or merge result and page 2
			// the deletion or clean list.
			get { return Get<UITab>(Main, "tabMain"); }
		}

		private KSGridMain Grid(string Name)
		{
			return Get<KSGridMain>(Main, Name);
		}

		private DataTable Table(string Grid)
		{
			// The first table of the grid's DataSet; after Close Project DS is null, so this then
			// throws rather than giving an empty table.
			return this.Grid(Grid).DS.Tables[0];
		}

		private static string[] Column(DataTable T, string Name)
		{
			// Convert.ToString turns DBNull into an empty string and bools into "True" or "False",
			// which is why the merge test expects "" for imported rows without an ID and why flags
			// are compared as text.
			return T.Rows.Cast<DataRow>().Select(R => Convert.ToString(R[Name])).ToArray();
		}

		private string SaveProject(clsProject P, string Name)
		{
			P.ProjPath = Path.Combine(Dir, Name);
			Assert.True(P.SaveProject());
			return P.ProjPath;
		}

		private string AddressesProject()
		{
			return SaveProject(TestData.Addresses(), "Addresses.prj");
		}

		// As the Open command and the recent-files list do.
		private void Open(string Project)
		{
			// OpenProject returns whether the project opened; the cast needs it to return bool.
			Assert.True((bool)Call(Main, "OpenProject", Project));
		}

		/// <summary>
		/// A copy of data/AddressBook.vcf, opened as a project: Hans Müller (8) and Hans Mueller (7)
		/// are a pair, Jane Smith (9) is single. An address book deletes records, a CSV file not.
		/// </summary>
		private string OpenAddressBook()
		{
			// A copy, so deleting records from the address book never changes the data file the
			// other tests read.
			string Book = Path.Combine(Dir, "Book.vcf");
			File.Copy(TestData.Data("AddressBook.vcf"), Book);
			clsProject P = TestData.AddressBook(Book);
			P.CollFields.Add("LastName", true, true, 1, true, true, "LASTNAME", "", "");
			P.CollFields.Add("FirstName", false, true, 1, false, true, "FIRSTNAME", "", "");
			P.CollFields.Add("BusinessCity", false, true, 1, false, true, "CITY", "", "");
			Open(SaveProject(P, "Book.prj"));
			return Book;
		}

		private static int EntriesIn(string Book)
		{
			// Each entry starts with BEGIN:VCARD, so splitting gives one piece more than there are
			// entries: three cards give four pieces and the result 3.
			return File.ReadAllText(Book).Split(new[] { "BEGIN:VCARD" }, StringSplitOptions.None).Length - 1;
		}

		private static int Position(GridEX G, string Column, string Value)
		{
			// Under grouping the grid's rows include group rows, so only record rows are matched;
			// values compare as text, and -1 means no record has the value.
			for (int i = 0; i < G.RowCount; i++)
				if (G.GetRow(i).RowType == RowType.Record && Convert.ToString(G.GetRow(i).Cells[Column].Value) == Value)
					return i;
			return -1;
		}

		// The user selects these records of a grid (by the project's ID).
		private void Select(string Grid, params string[] IDs)
		{
			GridEX G = this.Grid(Grid).GRD;
			// The old selection goes first, so only the given records end up selected; only the
			// first of them is also made the current row.
			G.SelectedItems.Clear();
			foreach (string ID in IDs)
			{
				if (G.SelectedItems.Count == 0)
					G.MoveTo(Position(G, modGlobal.Project.ID, ID));
				G.SelectedItems.Add(Position(G, modGlobal.Project.ID, ID));
			}
		}

		// The user ticks the delete box of these records, and only of these.
		private void Check(params string[] IDs)
		{
			// Every row is written, true when its ID is listed and false otherwise, so ticks from
			// before are cleared; IDs are matched against the project's ID column as text.
			foreach (DataRow R in Table("GRDDupes").Rows)
				R["FuzzyDupesDeleteFlag"] = IDs.Contains(Convert.ToString(R[modGlobal.Project.ID]));
		}

		private void Search(bool AllRecords)
		{
			// The options dialog gets the result mode, OK answers the message the finished search
			// shows, and that message must be DupeSearchReady.
			Answer<frmDupeSearchOptions>(F =>
			{
				F.DupeSearchOption = AllRecords ? VALSANO.FuzzyDupesNet.DupeReturnResults.AllRecords : VALSANO.FuzzyDupesNet.DupeReturnResults.DupesOnly;
				OK(F);
			});
			Say(DialogResult.OK);
			Run("mnuDupeSearch");
			Assert.Equal(Resources.DupeSearchReady, Shown.Last());
		}

		private void ListOptions(string Field, bool Descending, bool KeepLast)
		{
			Answer<frmDeleteListOptions>(F =>
			{
				// FindStringExact gives -1 for a field not in the list, which leaves no field
				// selected.
				F.cboFields.SelectedIndex = F.cboFields.FindStringExact(Field);
				(Descending ? F.radSortDescending : F.radSortAscending).Checked = true;
				(KeepLast ? F.radKeepLastRecord : F.radKeepFirstRecord).Checked = true;
				OK(F);
			});
		}

		private void DeleteOptions(bool Physical)
		{
			Answer<frmDeleteOptions>(F =>
			{
				// The physical delete option is offered exactly when the project can delete in its
				// source: for the address book, not for the CSV projects.
				Assert.Equal(modGlobal.Project.CanDelete, F.radDeletePhysical.Enabled);
				(Physical ? F.radDeletePhysical : F.radDeleteList).Checked = true;
				OK(F);
			});
		}

		/// <summary>
		/// Imports data/Import.csv, whose columns are named as the table's, so each field gets its
		/// namesake: 101 pairs with 1/2 and 102 with 7; 103 and 104 are new, 105 pairs with 104.
		/// </summary>
		private void Import(string Command, string Mode)
		{
			// Answers in the order the dialogs appear: the import window, the file choice, the CSV
			// settings, then the job's options form, picked by the command.
			Answer<frmImport>(F =>
			{
				Get<Janus.Windows.EditControls.UIComboBox>(F, "cboDataSource").SelectedIndex = 3;
				Click(F, "cmdOpen");
				OK(F);
			});
			Choose(TestData.Data("Import.csv"));
			Answer<frmCSV>(OK);
			// Mode is the name of a radio button on that options form, such as radMergeDupes or
			// radMatchPositive.
			Answer(Command == "mnuFuzzyMerge" ? "frmFuzzyMergeOptions" : "frmFuzzyMatchOptions", F =>
			{
				Get<RadioButton>(F, Mode).Checked = true;
				OK(F);
			});
			Say(DialogResult.OK);
			Run(Command);
			Assert.Equal(Command == "mnuFuzzyMerge" ? Resources.FuzzyMergeReady : Resources.FuzzyMatchReady, Shown.Last());
		}

		[Fact]
		public void NewProjectComesFromTheWizardAndIsSavedUnderTheChosenName()
		{
			string Prj = Path.Combine(Dir, "New.prj");
			Answer<frmProjectWizard>(W =>
			{
				Get<Janus.Windows.EditControls.UIComboBox>(W, "cboDataSource").SelectedIndex = 3;
				Click(W, "cmdOpenDatabase");
				Click(W, "cmdNext1");
				Get<Janus.Windows.EditControls.UIComboBox>(W, "cboIdentity").SelectedValue = "ID";
				Click(W, "cmdNext2");
				// DSOptions holds one row per field keyed by its name, so Rows.Find works;
				// LastName's row is set as a whole, and the other three fields only get DSearch.
				DataTable Fields = Get<DataSet>(W, "DSOptions").Tables[0];
				Fields.Rows.Find("LastName").ItemArray = new object[] { "LastName", true, true, 1.0, true };
				foreach (string F in new[] { "FirstName", "Street", "City" })
					Fields.Rows.Find(F)["DSearch"] = true;
				// Back on the first tab and on again, the same table keeps the choices made.
				Get<UITab>(W, "TabMain").TabPages["tbDatabase"].Selected = true;
				Click(W, "cmdNext1");
				Click(W, "cmdNext2");
				Click(W, "cmdNext3");
				Click(W, "cmdNext4");
				OK(W);
			});
			// The CSV file to open, its settings, Yes to saving the new project, then the path to
			// save it under.
			Choose(TestData.Data("Addresses.csv"));
			Answer<frmCSV>(OK);
			Say(DialogResult.Yes);
			Choose(Prj);
			Run("mnuProjectNew");

			// The save question is second to last in Shown: one more entry follows it in the same
			// job.
			Assert.Equal(Resources.QProjectSaveNew, Shown[Shown.Count - 2]);
			Assert.Equal(12, Table("grdDatabase").Rows.Count);
			Assert.EndsWith("New.prj", Main.Text);
			Assert.True(Enabled("mnuDupeSearch"));
			// A fresh clsProject reads the saved file, so the ID and the field choices are checked
			// on disk and not only in memory.
			clsProject P = new clsProject();
			P.ProjPath = Prj;
			Assert.True(P.OpenProject());
			Assert.Equal("ID", P.ID);
			Assert.True(P.CollFields.GetItem("LastName").Cluster);
			Assert.True(P.CollFields.GetItem("City").DSearch);

			// An address book finished with OK on the first tab keeps its preset ID and deletes in the book.
			string Book = Path.Combine(Dir, "Book.vcf");
			File.Copy(TestData.Data("AddressBook.vcf"), Book);
			Answer<frmProjectWizard>(W =>
			{
				// The source chosen here leads to frmSelectWab, which is answered with the copied
				// book; OK right after opening ends the wizard on its first tab.
				Get<Janus.Windows.EditControls.UIComboBox>(W, "cboDataSource").SelectedIndex = 5;
				Click(W, "cmdOpenDatabase");
				OK(W);
			});
			Answer<frmSelectWab>(W =>
			{
				W.txtFilename.Text = Book;
				W.radFile.Checked = true;
				W.AcceptButton.PerformClick();
			});
			Say(DialogResult.Yes);
			Choose(Path.Combine(Dir, "Book.prj"));
			Run("mnuProjectNew");
			Assert.Equal("EntryID", modGlobal.Project.ID);
			// Deleting record 7 from the all-records result removes it from the book itself, which
			// goes from 3 entries to 2.
			Search(true);
			Select("GRDDupes", "7");
			Say(DialogResult.Yes);
			Run("mnuDeleteRecord");
			Assert.Equal(2, EntriesIn(Book));
		}

		[Fact]
		public void OpenedProjectGoesToTheRecentListWhichOpensItAgain()
		{
			string Prj = AddressesProject();
			Choose(Prj);
			Run("mnuProjectOpen");
			Assert.Equal(12, Table("grdDatabase").Rows.Count);
			// The opened project becomes an MRU command in the File menu, with its path in
			// TagString.
			UICommand Entry = Get<UICommand>(Main, "mnuFile").Commands.First(c => c.Key == "MRU");
			Assert.Equal(Prj, Entry.TagString);

			// Closed while the records are scrolled sideways (a click on the right arrow of the
			// scroll bar, once the window has laid it out), the grid still paints.
			Application.DoEvents();
			// HorizontalScrollBar is not public on DataGridView, so it is read by reflection; a
			// left-button press and release 5 pixels from the bar's right end hits the right
			// arrow.
			ScrollBar Sideways = (ScrollBar)typeof(DataGridView).GetProperty("HorizontalScrollBar", Any).GetValue(Grid("grdDatabase").GRD);
			foreach (string M in new[] { "OnMouseDownSB", "OnMouseUpSB" })
				typeof(ScrollBar).GetMethod(M, Any).Invoke(Sideways, new object[] { Sideways, new MouseEventArgs(MouseButtons.Left, 1, Sideways.Width - 5, Sideways.Height / 2, 0) });
			Assert.True(Grid("grdDatabase").GRD.HorizontalScrollingOffset > 0);
			Run("mnuProjectClose");
			Application.DoEvents();
			// Closing empties the grid's DataSet, resets the title to the bare dialog title and
			// disables the search.
			Assert.Null(Grid("grdDatabase").DS);
			Assert.Equal(modGlobal.DialogTitle, Main.Text);
			Assert.False(Enabled("mnuDupeSearch"));

			// The entry runs through the menu bar's Execute; it must reopen the same project
			// without errors.
			Call(Get<UICommandBar>(Main, "MainMenu"), "Execute", Entry);
			Assert.Empty(Errors);
			Assert.Equal(12, Table("grdDatabase").Rows.Count);
			Assert.EndsWith("Addresses.prj", Main.Text);

			// A file of an older version opens in the wizard, and is saved in the new one.
			File.WriteAllText(Prj, File.ReadAllText(Prj).Replace("VersionMajor=5", "VersionMajor=4"));
			// The answers follow the shown order checked below: OK to the upgrade notice, OK in
			// the wizard, Yes to saving.
			Choose(Prj);
			Say(DialogResult.OK);
			Answer<frmProjectWizard>(OK);
			Say(DialogResult.Yes);
			Run("mnuProjectOpen");
			Assert.Equal(new[] { Resources.UpgradeProjectMsg, "frmProjectWizard", Resources.QProjectSaveCurrent }, Shown.Skip(Shown.Count - 3));
			Assert.Contains("VersionMajor=5", File.ReadAllText(Prj));
		}

		[Fact]
		public void EditedProjectIsReloadedAndSavedUnderItsNameOrAnother()
		{
			Open(AddressesProject());
			// The threshold is set to 80 through the NumericUpDown inside the ucThresholds
			// control.
			Answer<frmProjectWizard>(W =>
			{
				((NumericUpDown)Get<ucThresholds>(W, "ucThresholds1").Controls["numThreshold"]).Value = 80;
				OK(W);
			});
			// No at the save question leaves the project changed but reloaded: Dirty stays true
			// and the grid again has 12 rows.
			Say(DialogResult.No);
			Run("mnuProjectEdit");
			Assert.Equal(Resources.QProjectSaveCurrent, Shown.Last());
			Assert.True(modGlobal.Project.Dirty);
			Assert.Equal(12, Table("grdDatabase").Rows.Count);

			Run("mnuProjectSave");
			Assert.False(modGlobal.Project.Dirty);
			Assert.Contains("Threshold=80", File.ReadAllText(modGlobal.Project.ProjPath));

			string Copy = Path.Combine(Dir, "Copy.prj");
			Choose(Copy);
			Run("mnuProjectSaveAs");
			Assert.Contains("Threshold=80", File.ReadAllText(Copy));
			Assert.EndsWith("Copy.prj", Main.Text);
		}

		[Fact]
		public void CloseAndExitAskToSaveAChangedProject()
		{
			Open(AddressesProject());
			// A change made directly on the project and marked by Dirty, so close and exit ask to
			// save.
			modGlobal.Project.Threshold = 85;
			modGlobal.Project.Dirty = true;
			// Cancel at the save question stops the close, and the records stay loaded; on exit
			// below, Cancel keeps the window visible.
			Say(DialogResult.Cancel);
			Run("mnuProjectClose");
			Assert.Equal(Resources.QProjectSaveCurrent, Shown.Last());
			Assert.Equal(12, Table("grdDatabase").Rows.Count);

			Say(DialogResult.Cancel);
			Run("mnuExit");
			Assert.Equal(Resources.QProjectSaveCurrent, Shown.Last());
			Assert.True(Main.Visible);

			// Yes saves and then exits, so the file holds Threshold=85.
			Say(DialogResult.Yes);
			Run("mnuExit");
			Assert.False(Main.Visible);
			Assert.Contains("Threshold=85", File.ReadAllText(modGlobal.Project.ProjPath));
		}

		[Fact]
		public void RequeryReadsTheSourceAgainAndKeepsTheResults()
		{
			Open(AddressesProject());
			// Duplicates only: the four pairs give 8 result rows.
			Search(false);
			// Requery is run from the source tab, the tab whose state enables it.
			Tabs.SelectedIndex = 0;
			// The lower cap shows the source was read again: only 5 rows come back, while the
			// result tab and its 8 rows stay.
			Grid("grdDatabase").MaxRecords = 5;
			Run("mnuRequeryDatabase");
			Assert.Equal(5, Table("grdDatabase").Rows.Count);
			Assert.True(Tabs.TabPages[1].TabVisible);
			Assert.Equal(8, Table("GRDDupes").Rows.Count);
		}

		[Fact]
		public void DuplicateSearchGroupsThePairsWithAnUncheckedDeleteBox()
		{
			Open(AddressesProject());
			Search(false);
			DataTable R = Table("GRDDupes");
			// Sorted as numbers, since as text 11 comes before 8.
			Assert.Equal(new[] { "1", "2", "3", "4", "5", "6", "8", "11" }, Column(R, "ID").OrderBy(int.Parse));
			Assert.Equal(4, Column(R, "FuzzyDupesID").Distinct().Count());
			Assert.All(Column(R, "FuzzyDupesDeleteFlag"), Flag => Assert.Equal("False", Flag));
			GridEXTable Root = Grid("GRDDupes").GRD.RootTable;
			// The flag is the grid's first column though it is the table's last (see the last
			// test), and it is edited as a check box; rows are grouped by the group key.
			Assert.Equal(0, Root.Columns["FuzzyDupesDeleteFlag"].Position);
			Assert.Equal(EditType.CheckBox, Root.Columns["FuzzyDupesDeleteFlag"].EditType);
			Assert.Equal("FuzzyDupesID", Root.Groups[0].Column.Key);
			Assert.Equal(1, Tabs.SelectedIndex);
			// Clean list is only enabled after a search over all records.
			Assert.False(Enabled("mnuCleanResult"));

			Search(true);
			// All records: 12 rows in 8 groups, the 4 pairs and the 4 single records 7, 9, 10 and
			// 12.
			Assert.Equal(12, Table("GRDDupes").Rows.Count);
			Assert.Equal(8, Column(Table("GRDDupes"), "FuzzyDupesID").Distinct().Count());
			Assert.True(Enabled("mnuCleanResult"));
		}

		[Fact]
		public void CheckAllAndUncheckAllSetTheDeleteBoxOfEveryRecord()
		{
			Open(AddressesProject());
			Search(false);
			// Yes answers CheckRowsQuestion; every flag is then True, and after Uncheck All it is
			// False again.
			Say(DialogResult.Yes);
			Run("mnuCheckAll");
			Assert.Equal(Resources.CheckRowsQuestion, Shown.Last());
			Assert.All(Column(Table("GRDDupes"), "FuzzyDupesDeleteFlag"), Flag => Assert.Equal("True", Flag));
			Say(DialogResult.Yes);
			Run("mnuUncheckAll");
			Assert.All(Column(Table("GRDDupes"), "FuzzyDupesDeleteFlag"), Flag => Assert.Equal("False", Flag));
		}

		[Fact]
		public void UnassignTakesAPairOutOfItsGroupOrGivesSelectedRecordsNewGroupKeys()
		{
			Open(AddressesProject());
			Search(false);
			// In a group of two both records go, whichever of them is selected.
			Select("GRDDupes", "3");
			Say(DialogResult.Yes);
			Run("mnuUnassign");
			Assert.Equal(Resources.UnassignNRecords.Replace("%1", "2"), Shown.Last());
			Assert.Equal(new[] { "1", "2", "5", "6", "8", "11" }, Column(Table("GRDDupes"), "ID").OrderBy(int.Parse));

			// Without grouping the selected records stay, each with a new group key of its own.
			Grid("GRDDupes").ClearGroups();
			string[] Before = Column(Table("GRDDupes"), "FuzzyDupesID");
			Select("GRDDupes", "1", "8");
			Say(DialogResult.Yes);
			Run("mnuUnassign");
			Assert.Equal(Resources.UnassignNRecords.Replace("%1", "2"), Shown.Last());
			string[] After = Column(Table("GRDDupes"), "FuzzyDupesID");
			// Left are 1, 2, 5, 6, 8 and 11 in the groups 1/2, 5/6 and 8/11; new keys for 1 and 8
			// make 5 distinct keys, 2 of them new.
			Assert.Equal(5, After.Distinct().Count());
			Assert.Equal(2, After.Except(Before).Count());
			Assert.All(After, Key => Assert.Equal(Key.ToUpper(), Key));

			// So 1 and 8 and their former partners are no longer duplicates.
			ListOptions("ID", false, false);
			Run("mnuDeleteList");
			Assert.Equal(new[] { "6" }, Column(Table("grdDeleteList"), "ID"));
		}

		[Fact]
		public void DeletionListAndCleanListKeepOneRecordOfEachGroup()
		{
			Open(AddressesProject());
			Search(true);
			// Ascending by ID as text and keeping the first, the second of each pair is listed: 11
			// sorts before 8, so 8 goes.
			ListOptions("ID", false, false);
			Run("mnuDeleteList");
			Assert.Equal(new[] { "2", "4", "6", "8" }, Column(Table("grdDeleteList"), "ID").OrderBy(int.Parse));
			// The list shows on tab 2 under the deletion-list title, which enables deleting the
			// duplicates.
			Assert.Equal(2, Tabs.SelectedIndex);
			Assert.Equal(Resources.DeletionList, Tabs.TabPages[2].Text);
			Assert.True(Enabled("mnuDeleteDupes"));

			// Back on the result tab, the clean list keeps one record of each of the 8 groups: the
			// 12 records without 2, 4, 6 and 8, and deleting is then off.
			Tabs.SelectedIndex = 1;
			ListOptions("ID", false, false);
			Run("mnuCleanResult");
			Assert.Equal(new[] { "1", "3", "5", "7", "9", "10", "11", "12" }, Column(Table("grdDeleteList"), "ID").OrderBy(int.Parse));
			Assert.Equal(Resources.CleanData, Tabs.TabPages[2].Text);
			Assert.False(Enabled("mnuDeleteDupes"));
		}

		[Fact]
		public void DeleteCheckedRemovesTheCheckedRecordsInMemoryOrFromTheSource()
		{
			string Book = OpenAddressBook();
			Search(false);
			// Only the address book's pair 7/8 is a duplicate.
			Assert.Equal(new[] { "7", "8" }, Column(Table("GRDDupes"), "EntryID").OrderBy(int.Parse));
			Check("8");
			// In memory: record 8 leaves, tab 2 shows the cleaned data 7 and 9, and the book keeps
			// all 3 entries.
			DeleteOptions(false);
			Run("mnuDeleteChecked");
			Assert.Equal(new[] { "7", "9" }, Column(Table("grdDeleteList"), "EntryID"));
			Assert.Equal(Resources.CleanData, Tabs.TabPages[2].Text);
			Assert.Equal(3, EntriesIn(Book));

			Tabs.SelectedIndex = 1;
			// From the source: Yes confirms, OK takes the count of deleted records; 8 is gone from
			// the result and the book has 2 entries.
			DeleteOptions(true);
			Say(DialogResult.Yes);
			Say(DialogResult.OK);
			Run("mnuDeleteChecked");
			Assert.Equal(Resources.NRecordsDeleted.Replace("%1", "1"), Shown.Last());
			Assert.Equal(new[] { "7" }, Column(Table("GRDDupes"), "EntryID"));
			Assert.Equal(2, EntriesIn(Book));

			// From a data link: the connection the delete opens is closed again.
			DatalinkTests.Sql("DROP TABLE IF EXISTS dl_jobs; CREATE TABLE dl_jobs (id integer PRIMARY KEY, lastname text, firstname text);"
				+ " INSERT INTO dl_jobs VALUES (1, 'Meier', 'Hans'), (2, 'Meier', 'Hans'), (3, 'Schulz', 'Eva')");
			// A PostgreSQL table with the pair 1/2 and a single 3, opened as a data-link project.
			clsProject P = new clsProject();
			P.DBMS = UniversalDB.DBFTypes.DBFTypeDatalink;
			P.ConnectionParams = DatalinkTests.Params("dl_jobs");
			P.ID = "id";
			P.CollFields.Add("lastname", true, true, 1, true, true, "LASTNAME", "", "");
			P.CollFields.Add("firstname", false, true, 1, false, true, "FIRSTNAME", "", "");
			Open(SaveProject(P, "Link.prj"));
			Search(false);
			Check("2");
			// Counts the other sessions on the same database, leaving out the one this query runs
			// on.
			Func<long> Connections = () => Convert.ToInt64(DatalinkTests.Sql("SELECT count(*) FROM pg_stat_activity WHERE datname = current_database() AND pid <> pg_backend_pid()").Rows[0][0]);
			long Before = Connections();
			DeleteOptions(true);
			Say(DialogResult.Yes);
			Say(DialogResult.OK);
			Run("mnuDeleteChecked");
			Assert.Equal(Resources.NRecordsDeleted.Replace("%1", "1"), Shown.Last());
			// No more sessions than before the delete, and the table has lost record 2.
			Assert.True(Connections() <= Before);
			Assert.Equal(2, DatalinkTests.Sql("SELECT id FROM dl_jobs").Rows.Count);
		}

		[Fact]
		public void DeletionListIsDeletedInMemoryOrFromTheSource()
		{
			string Book = OpenAddressBook();
			Search(false);
			// By EntryID, keeping the first: of the pair 7/8, record 8 is listed.
			ListOptions("EntryID", false, false);
			Run("mnuDeleteList");
			Assert.Equal(new[] { "8" }, Column(Table("grdDeleteList"), "EntryID"));
			// Deleting the list in memory leaves 7 and 9 shown and the book untouched at 3
			// entries.
			DeleteOptions(false);
			Run("mnuDeleteDupes");
			Assert.Equal(new[] { "7", "9" }, Column(Table("grdDeleteList"), "EntryID"));
			Assert.Equal(3, EntriesIn(Book));

			Tabs.SelectedIndex = 1;
			ListOptions("EntryID", false, false);
			Run("mnuDeleteList");
			// This time from the source: the book loses the entry and the source grid shows 7 and
			// 9.
			DeleteOptions(true);
			Say(DialogResult.Yes);
			Say(DialogResult.OK);
			Run("mnuDeleteDupes");
			Assert.Equal(Resources.NRecordsDeleted.Replace("%1", "1"), Shown.Last());
			Assert.Equal(2, EntriesIn(Book));
			Assert.Equal(new[] { "7", "9" }, Column(Table("grdDatabase"), "EntryID"));
		}

		[Fact]
		public void DeleteRecordDeletesTheSelectedRecordFromTheSource()
		{
			string Book = OpenAddressBook();
			Search(false);
			Select("GRDDupes", "7");
			Say(DialogResult.Yes);
			Run("mnuDeleteRecord");
			// The question counts the selected records, here 1.
			Assert.Equal(Resources.QDeleteNRecorde.Replace("%1", "1"), Shown.Last());
			Assert.Equal(new[] { "8" }, Column(Table("GRDDupes"), "EntryID"));
			Assert.Equal(2, EntriesIn(Book));
		}

		[Fact]
		public void FuzzyMergeAddsTheImportInFourWays()
		{
			Open(AddressesProject());
			// Each mode runs a full import and sets its own state for the result tab.
			Import("mnuFuzzyMerge", "radMergeNew");
			Assert.Equal(new[] { "Otto", "Eva" }, Column(Table("GRDDupes"), "FirstName"));
			Assert.Equal(ProgramStates.MergeImport, Main.ProgramState1);

			Import("mnuFuzzyMerge", "radMergeDupes");
			// Sorted as text, the imported rows come first with their empty IDs: 101 groups with 1
			// and 2, and 102 with 7, making two groups.
			Assert.Equal(new[] { "", "", "1", "2", "7" }, Column(Table("GRDDupes"), "ID").OrderBy(s => s));
			Assert.Equal(2, Column(Table("GRDDupes"), "FuzzyDupesID").Distinct().Count());
			Assert.Equal(ProgramStates.MergeDupes, Main.ProgramState1);

			Import("mnuFuzzyMerge", "radMergeClean");
			Assert.Equal(14, Table("GRDDupes").Rows.Count);
			Assert.Equal(ProgramStates.MergeClean, Main.ProgramState1);

			Import("mnuFuzzyMerge", "radMergeAll");
			// Merging all gives the most rows of the four modes, and the result tab takes the
			// merge title.
			Assert.Equal(17, Table("GRDDupes").Rows.Count);
			Assert.Equal(ProgramStates.MergeAll, Main.ProgramState1);
			Assert.Equal(Resources.MergeResult, Tabs.TabPages[1].Text);
		}

		[Fact]
		public void NegativeAndPositiveMatchSplitTheTableByTheMergedPairs()
		{
			Open(AddressesProject());
			Import("mnuFuzzyMerge", "radMergeDupes");
			// Negative match lists the table records outside the merged groups (the 12 without 1,
			// 2 and 7) and leaves out the _Line# column.
			Run("mnuNegativeMatch");
			Assert.Equal(new[] { "3", "4", "5", "6", "8", "9", "10", "11", "12" }, Column(Table("grdDeleteList"), "ID"));
			Assert.False(Table("grdDeleteList").Columns.Contains("_Line#"));
			Tabs.SelectedIndex = 1;
			// Positive match, run from the result tab again, lists exactly those three.
			Run("mnuPositiveMatch");
			Assert.Equal(new[] { "1", "2", "7" }, Column(Table("grdDeleteList"), "ID"));
			Assert.Equal(Resources.MatchResult, Grid("grdDeleteList").Title);
		}

		[Fact]
		public void FuzzyMatchFindsTheRecordsWithAndWithoutAMatchInTheImport()
		{
			Open(AddressesProject());
			// Matching directly gives the same split as the merge followed by negative or positive
			// match.
			Import("mnuFuzzyMatch", "radMatchNegative");
			Assert.Equal(new[] { "3", "4", "5", "6", "8", "9", "10", "11", "12" }, Column(Table("GRDDupes"), "ID"));
			Assert.Equal(ProgramStates.MatchNegative, Main.ProgramState1);
			Import("mnuFuzzyMatch", "radMatchPositive");
			Assert.Equal(new[] { "1", "2", "7" }, Column(Table("GRDDupes"), "ID"));
			Assert.Equal(ProgramStates.MatchPositive, Main.ProgramState1);
			Import("mnuFuzzyMatch", "radMatchAll");
			Assert.Equal(new[] { "1", "1", "0" }, Column(Table("GRDDupes"), "_DiffCount").Take(3));
			Assert.Equal(12, Table("GRDDupes").Rows.Count);
			Assert.Equal(ProgramStates.MatchAll, Main.ProgramState1);
			Assert.Equal(Resources.MatchResult, Tabs.TabPages[1].Text);
		}

		[Fact]
		public void ViewCommandsSelectShowPrintExportAndCopyTheRecordsOfTheCurrentTab()
		{
			Open(AddressesProject());
			GridEX G = Grid("grdDatabase").GRD;
			// Select All marks all 12 records; inverting a selection of 2 and 3 leaves the other
			// 10.
			Run("mnuSelectAll");
			Assert.Equal(12, G.SelectedItems.Count);
			Select("grdDatabase", "2", "3");
			Run("mnuSelectInvert");
			Assert.Equal(10, G.SelectedItems.Count);

			Answer<frmGridColumns>(F =>
			{
				// Email is unticked in the column list; the column is hidden and the selection is
				// kept.
				F.lstColumns.SetItemChecked(F.lstColumns.Items.Cast<CSVExportColumnItem>().ToList().FindIndex(c => c.Key == "Email"), false);
				OK(F);
			});
			Run("mnuSelectColumns");
			Assert.False(G.RootTable.Columns["Email"].Visible);
			Assert.Equal(10, G.SelectedItems.Count);

			// The preview's document is named for all records; it is closed only once no other
			// answer is left waiting.
			Answer<frmGridPrintOptions>(OK);
			Answer<PrintPreviewDialog>(F =>
			{
				Assert.Equal(Resources.AllRecords, F.Document.DocumentName);
				Wait(() => Answers.Count == 0);
				F.Close();
			});
			// Without a printer the preview has nothing to render on, and says so.
			if (System.Drawing.Printing.PrinterSettings.InstalledPrinters.Count == 0)
				Say(DialogResult.OK);
			Run("mnuPrint");
			Assert.Contains("PrintPreviewDialog", Shown);

			string Export = Path.Combine(Dir, "Export.csv");
			Choose(Export);
			Answer<frmGridColumns>(OK);
			Run("mnuExport");
			string[] Lines = File.ReadAllLines(Export);
			// One header line and the 12 records, with the hidden Email column left out of the
			// header.
			Assert.Equal(13, Lines.Length);
			Assert.DoesNotContain("Email", Lines[0]);

			Select("grdDatabase", "7");
			Run("mnuEditCopy");
			// Copy puts the selected row on the clipboard tab-separated, ID first.
			Assert.StartsWith("7\tMaria\tSchulz", Clipboard.GetText());
		}

		[Fact]
		public void EscCancelsARunningLoadAndTheSearchThatNeedsIt()
		{
			Open(AddressesProject());
			// Esc goes to the window while the status bar shows the load's progress (from 1 %).
			bool Sent = false;
			int From = 1;
			// Sends Esc to the window once, at the first progress step at or above From and below
			// 100, so while the load is running.
			modGlobal.Project.UDB.ProgressChange += delegate(int Percent)
			{
				if (Percent >= From && Percent < 100 && !Sent)
				{
					Sent = true;
					Call(Main, "OnKeyDown", new KeyEventArgs(Keys.Escape));
				}
			};
			Run("mnuRequeryDatabase");
			// The cancel shows in Canceled, and the grid ends with 10 rows.
			Assert.True(Sent && modGlobal.Project.Canceled);
			Assert.Equal(10, Table("grdDatabase").Rows.Count);

			// A search first reads all rows into a copy of the project (a small file reports only
			// 0 and 100 %): Esc stops it there.
			Sent = false;
			From = 0;
			Answer<frmDupeSearchOptions>(OK);
			Say(DialogResult.OK);
			Run("mnuDupeSearch");
			Assert.True(Sent);
			// The canceled search reports that the project could not be reopened, and the result
			// tab stays hidden.
			Assert.Equal("Error reopening the Project", Shown.Last());
			Assert.False(Tabs.TabPages[1].TabVisible);
		}

		[Fact]
		public void ExplorerBarShowsTheItemsOfTheEnabledCommandsAndRunsThem()
		{
			Janus.Windows.ExplorerBar.ExplorerBar Bar = Get<Janus.Windows.ExplorerBar.ExplorerBar>(Main, "explorerBar1");
			// An item counts as visible only if both the item and its group are.
			Func<string, bool> Visible = Key => Bar.Groups.Any(g => g.Visible && g.Items.Any(i => i.Key == Key && i.Visible));
			Assert.True(Visible("ProjectOpen"));
			Assert.False(Visible("DupeSearch"));
			Open(AddressesProject());
			Assert.True(Visible("DupeSearch"));
			Assert.False(Visible("Unassign"));

			// A click on the item, where the mouse finds it.
			var Item = ((IEnumerable<KeyValuePair<System.Drawing.Rectangle, object>>)Call(Bar, "Entries"))
				.First(p => (p.Value as Janus.Windows.ExplorerBar.ExplorerBarItem)?.Key == "DupeSearch").Key;
			Answer<frmDupeSearchOptions>(OK);
			Say(DialogResult.OK);
			// 5 pixels inside the rectangle's top-left corner, with the search's answers set up
			// above.
			Call(Bar, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, Item.X + 5, Item.Y + 5, 0));
			Assert.Empty(Errors);
			Assert.Equal(8, Table("GRDDupes").Rows.Count);
			// After a duplicate search the result items show, while delete record, clean list and
			// requery stay hidden.
			Assert.True(Visible("Unassign") && Visible("MakeDeleteList") && Visible("DeleteChecked"));
			Assert.False(Visible("DeleteRecord") || Visible("CleanList") || Visible("Requery"));
		}

		[Fact]
		public void NormalisationRulesAreEditedSavedAndUsedByTheNextSearch()
		{
			// The two frmNormalizeFormat answers serve the editor's New and Edit clicks, and the
			// two Yes answers its questions on deleting the set and the rule.
			Answer<frmNormalizeListEditor>(F =>
			{
				GridEX Sets = Get<GridEX>(F, "grdFormats"), Rules = Get<GridEX>(F, "grdRules");
				// The editor fills its grids on a timer, so work starts once timer_load is off and
				// rules are shown.
				Wait(() => !Get<Timer>(F, "timer_load").Enabled && Rules.Visible && Rules.RecordCount > 0);

				// A new set, renamed, then deleted.
				Click(F, "cmdFormatNew");
				Assert.Equal("New set", Sets.CurrentRow.Cells["FormatName"].Value);
				// A rule typed into its empty new row and taken with Enter belongs to it, and a new
				// empty row is offered again.
				Wait(() => Rules.Visible && Rules.RowCount == 1);
				Rules.CurrentCell = Rules.Rows[0].Cells["Find"];
				Rules.BeginEdit(true);
				Rules.EditingControl.Text = "PLATZ";
				// Enter goes through ProcessDataGridViewKey as if typed in the cell; the rule then
				// carries the new set's ID as FormatID.
				Call(Rules, "ProcessDataGridViewKey", new KeyEventArgs(Keys.Enter));
				Assert.Equal(RowType.NewRecord, Rules.GetRow(1)?.RowType);
				Assert.Equal(Sets.CurrentRow.Cells["ID"].Value, Rules.GetRow(0).Cells["FormatID"].Value);
				// Edit renames the set through the second frmNormalizeFormat answer; the delete
				// asks, is answered Yes, and the set is gone.
				Click(F, "cmdFormatEdit");
				Assert.Equal("Old set", Sets.CurrentRow.Cells["FormatName"].Value);
				Click(F, "cmdFormatDelete");
				Assert.Equal(-1, Position(Sets, "FormatName", "Old set"));

				// A description belongs to its set, also when the selection moves on twice before
				// the next set is shown.
				Sets.MoveTo(Position(Sets, "ID", "CITY"));
				// timer_seek shows the chosen set's details after a delay, so the description is
				// typed once it is off; the selection then moves on twice before the timer shows a
				// set again.
				Wait(() => !Get<Timer>(F, "timer_seek").Enabled);
				Get<Janus.Windows.GridEX.EditControls.EditBox>(F, "txtDescription").Text = "Towns";
				Sets.MoveTo(Position(Sets, "ID", "COUNTRY"));

				// The last-name set inherits the standard set and gets a first rule that parts
				// Meier (5) and Meyer (6): inserted above the last rule and moved up.
				Sets.MoveTo(Position(Sets, "ID", "LASTNAME"));
				Wait(() => !Get<Timer>(F, "timer_seek").Enabled && Rules.RecordCount == 4);
				Get<Janus.Windows.EditControls.UIComboBox>(F, "cboInherits1").SelectedValue = "STANDARD";
				Action<string> Step = Key =>
				{
					// The editor enables its commands on a timer after each change.
					Wait(() => Get<UICommand>(F, Key).Enabled == InheritableBoolean.True);
					Press(F, Key);
				};
				// The current row is the last rule, index 3, where the new rule is inserted; up,
				// up, down, up, up takes it 3, 2, 1, 2, 1, 0.
				Rules.MoveTo(3);
				Step("mnuInsertRule");
				Rules.CurrentRow.Cells["Find"].Value = "MEYER";
				Rules.CurrentRow.Cells["Replace"].Value = "BAUMGARTNER";
				// Insert then delete leave the count at 4 + 1 = 5; the delete asks
				// NormQDeleteRule.
				foreach (string Key in new[] { "mnuMoveUp", "mnuMoveUp", "mnuMoveDown", "mnuMoveUp", "mnuMoveUp", "mnuInsertRule", "mnuDeleteRule" })
					Step(Key);
				Assert.Equal(5, Rules.RecordCount);
				Assert.Equal("BAUMGARTNER", Rules.GetRow(0).Cells["Replace"].Value);
				// A rule file that cannot be written keeps the editor open with its edits.
				File.Delete(NormalizeFile);
				Directory.CreateDirectory(NormalizeFile);
				Say(DialogResult.OK);
				OK(F);
				bool StaysOpen = F.Visible;
				Directory.Delete(NormalizeFile);
				Assert.True(StaysOpen);
				OK(F);
			});
			Answer<frmNormalizeFormat>(F =>
			{
				F.txtFormatName.Text = "New set";
				OK(F);
			});
			Answer<frmNormalizeFormat>(F =>
			{
				F.txtFormatName.Text = "Old set";
				OK(F);
			});
			Say(DialogResult.Yes);
			Say(DialogResult.Yes);
			Run("mnuNormalDesigner");
			Assert.Contains(Resources.NormQDeleteFormat, Shown);
			Assert.Contains(Resources.NormQDeleteRule, Shown);

			DataSet Saved = new DataSet();
			Saved.ReadXml(NormalizeFile);
			// Read back from disk: LASTNAME inherits STANDARD, CITY has the new description while
			// COUNTRY kept its own, the new rule's Replace comes first, and the deleted set is
			// absent.
			Assert.Equal("STANDARD", Saved.Tables["Formats"].Select("ID = 'LASTNAME'")[0]["Inherits1"]);
			Assert.Equal(new object[] { "Towns", "Country names to country codes" }, Saved.Tables["Formats"].Select("ID IN ('CITY', 'COUNTRY')", "ID").Select(r => r["Description"]));
			Assert.Equal(new[] { "BAUMGARTNER", "MEIER", "MEIER", "MEIER", "SCHMIDT" }, Saved.Tables["Rules"].Select("FormatID = 'LASTNAME'").Select(r => r["Replace"]));
			Assert.Empty(Saved.Tables["Formats"].Select("FormatName = 'Old set'"));

			Open(AddressesProject());
			Search(false);
			// With the new rule the pair 5/6 no longer matches; the other three pairs are found as
			// before.
			Assert.Equal(new[] { "1", "2", "3", "4", "8", "11" }, Column(Table("GRDDupes"), "ID").OrderBy(int.Parse));
		}

		[Fact]
		public void LanguageStyleAndRegisterComeFromTheExtrasMenu()
		{
			// The user's language and style are read first and written back in finally, however
			// the test ends.
			object Language = modGlobal.GetMySetting("GUILanguage", ""), Style = modGlobal.GetMySetting("GUIStyle", "Vista");
			try
			{
				Say(DialogResult.OK);
				// German asks for a restart, stores "de" and moves the check mark.
				Run("mnuLanguageGerman");
				Assert.Equal(Resources.RestartApplication, Shown.Last());
				Assert.Equal("de", modGlobal.GetMySetting("GUILanguage", ""));
				Assert.Equal(InheritableBoolean.True, Get<UICommand>(Main, "mnuLanguageGerman").Checked);
				Assert.Equal(InheritableBoolean.False, Get<UICommand>(Main, "mnuLanguageEnglish").Checked);

				// Each style has its colours: the main window's change, and so do those of a dialog
				// it registered, while the dialog is open.
				Control Bar = Get<Control>(Main, "StatusBar1");
				// Standard's status-bar colour is kept for comparison: XP must paint it
				// differently, store XP and set the style manager's scheme.
				Run("mnuGUIStandard");
				System.Drawing.Color Standard = Bar.BackColor;
				Run("mnuGUIXP");
				Assert.Equal("XP", modGlobal.GetMySetting("GUIStyle", ""));
				Assert.Equal("XP", Get<Janus.Windows.Common.VisualStyleManager>(Main, "VisualStyleManager1").DefaultColorScheme);
				Assert.Equal(InheritableBoolean.True, Get<UICommand>(Main, "mnuGUIXP").Checked);
				Assert.Equal(InheritableBoolean.False, Get<UICommand>(Main, "mnuGUIVista").Checked);
				Assert.NotEqual(Standard, Bar.BackColor);

				// While the licence dialog is open its colour matches the main window's, and still
				// does after Vista is chosen from inside the dialog's answer.
				Answer<frmLicense>(F =>
				{
					Assert.Equal(Bar.BackColor, F.BackColor);
					Press(Main, "mnuGUIVista");
					Assert.Equal(Bar.BackColor, F.BackColor);
					F.Close();
				});
				Run("mnuRegister");
				Assert.Equal("frmLicense", Shown.Last());
			}
			finally
			{
				modGlobal.SaveMySetting("GUILanguage", Language);
				modGlobal.SaveMySetting("GUIStyle", Style);
			}
		}

		[Fact]
		public void HelpWebsiteAndAboutHandTheirAddressesToTheSystem()
		{
			// Mono first runs an address as a program found on PATH: a script there at the address's
			// path writes down the address it was started as. Each address has its own PATH folder,
			// the shorter first (it is a folder of the longer one).
			string Opened = Path.Combine(Dir, "opened.txt"), Path0 = Environment.GetEnvironmentVariable("PATH");
			// Help opens C_HelpURL, while the website command and the about box's link open
			// HomepageURL.
			string[] Urls = { Resources.HomepageURL, Resources.C_HelpURL };
			string Folders = "";
			for (int i = 0; i < Urls.Length; i++)
			{
				// Replacing // with / turns the address into a relative path below path0 or path1,
				// where the script is written under that name.
				string Script = Path.Combine(Dir, "path" + i, Urls[i].Replace("//", "/"));
				Directory.CreateDirectory(Path.GetDirectoryName(Script));
				// The script appends $0, the path it was started as, to opened.txt.
				File.WriteAllText(Script, "#!/bin/sh\necho \"$0\" >> " + Opened + "\n");
				System.Diagnostics.Process.Start("chmod", "+x " + Script).WaitForExit();
				Folders += Path.Combine(Dir, "path" + i) + ":";
			}
			// Both folders go in front of the old PATH, and finally restores it.
			Environment.SetEnvironmentVariable("PATH", Folders + Path0);
			try
			{
				// The scripts run on their own: each is waited for before the next command.
				Func<string[]> Lines = () => File.Exists(Opened) ? File.ReadAllLines(Opened) : new string[0];
				foreach (string Key in new[] { "mnuOnlineHelp", "mnuWebsite", "mnuAbout" })
				{
					int n = Lines().Length;
					if (Key == "mnuAbout")
						Answer<frmAbout>(F =>
						{
							// The about box shows a version and the demo licence; its link is
							// clicked through OnLinkClicked before the box closes.
							Assert.StartsWith("Version ", F.Controls.Find("lblVersion", true)[0].Text);
							Assert.StartsWith("Demo Version, ", F.Controls.Find("lblLicense", true)[0].Text);
							LinkLabel Link = (LinkLabel)F.Controls.Find("lblKSURL", true)[0];
							Call(Link, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(Link.Links[0]));
							F.Close();
						});
					Run(Key);
					Wait(() => Lines().Length == n + 1);
				}
				// Help first, then the website and the about link; the folder prefix before http:
				// is cut off.
				Assert.Equal(new[] { Urls[1], Urls[0], Urls[0] }, Lines().Select(l => l.Substring(l.IndexOf("http:"))));
			}
			finally
			{
				Environment.SetEnvironmentVariable("PATH", Path0);
			}
		}

		[Fact]
		public void EachProgramStateShowsItsTabsAndEnablesItsCommands()
		{
			OpenAddressBook();
			string[] Commands = { "mnuRequeryDatabase", "mnuUnassign", "mnuDeleteRecord", "mnuDeleteList", "mnuDeleteChecked", "mnuCleanResult", "mnuNegativeMatch", "mnuPositiveMatch", "mnuDeleteDupes" };
			var Cases = new[]
			{
				new { State = ProgramStates.DatabaseOpen, Tab = 0, Tabs = "100", Enabled = "mnuRequeryDatabase" },
				new { State = ProgramStates.DupeSearchDupes, Tab = 1, Tabs = "110", Enabled = "mnuUnassign mnuDeleteRecord mnuDeleteList mnuDeleteChecked" },
				new { State = ProgramStates.DupeSearchAll, Tab = 1, Tabs = "110", Enabled = "mnuUnassign mnuDeleteRecord mnuDeleteList mnuDeleteChecked mnuCleanResult" },
				new { State = ProgramStates.MatchNegative, Tab = 1, Tabs = "110", Enabled = "mnuDeleteRecord" },
				new { State = ProgramStates.MergeImport, Tab = 1, Tabs = "110", Enabled = "mnuDeleteRecord" },
				new { State = ProgramStates.MergeDupes, Tab = 1, Tabs = "110", Enabled = "mnuUnassign mnuDeleteRecord mnuNegativeMatch mnuPositiveMatch" },
				new { State = ProgramStates.DeleteList, Tab = 2, Tabs = "111", Enabled = "mnuDeleteDupes" },
				new { State = ProgramStates.CleanList, Tab = 2, Tabs = "111", Enabled = "" },
				new { State = ProgramStates.AfterDeletePhysical, Tab = 2, Tabs = "111", Enabled = "" },
				new { State = ProgramStates.MatchPositiveAfterMerge, Tab = 2, Tabs = "111", Enabled = "" },
			};
			foreach (var Case in Cases)
			{
				// ProgramState decides the tabs; the state of the shown tab decides the commands.
				Main.ProgramState = Case.State;
				// The result or list tab's own state follows the case; tab 0 uses ProgramState
				// alone.
				if (Case.Tab == 1)
					Main.ProgramState1 = Case.State;
				if (Case.Tab == 2)
					Main.ProgramState2 = Case.State;
				Main.EnableControls();
				Tabs.SelectedIndex = Case.Tab;
				// Visible tabs as digits for pages 0 to 2, so "110" means the result tab is shown
				// and the list tab hidden.
				Assert.Equal(Case.Tabs, string.Concat(Enumerable.Range(0, 3).Select(i => Tabs.TabPages[i].TabVisible ? "1" : "0")));
				// The enabled commands, joined in list order, must match exactly, giving the empty
				// string when none is enabled.
				Assert.Equal(Case.Enabled, string.Join(" ", Commands.Where(Enabled)));
			}
		}

		[Fact]
		public void DescendingSortFlipsWhichRecordOfAGroupIsKept()
		{
			Open(AddressesProject());
			Search(false);
			// By ID as text the groups are ordered 1/2, 3/4, 5/6 and 11/8.
			foreach (var Case in new[] { new { Desc = false, Last = false, Deleted = "2 4 6 8" }, new { Desc = false, Last = true, Deleted = "1 3 5 11" },
				new { Desc = true, Last = false, Deleted = "1 3 5 11" }, new { Desc = true, Last = true, Deleted = "2 4 6 8" } })
			{
				// By ID as text 11 precedes 8, so ascending with keep-first lists 2, 4, 6 and 8;
				// keep-last or descending lists the other record of each pair, and both together
				// bring back the first result.
				Tabs.SelectedIndex = 1;
				ListOptions("ID", Case.Desc, Case.Last);
				Run("mnuDeleteList");
				Assert.Equal(Case.Deleted, string.Join(" ", Column(Table("grdDeleteList"), "ID").OrderBy(int.Parse)));
			}
		}

		[Fact]
		public void OnlyDuplicateResultsCarryTheDeleteFlagAfterTheirGroupKey()
		{
			Open(AddressesProject());
			Search(false);
			DataColumnCollection C = Table("GRDDupes").Columns;
			// The group key and then the flag are the table's last two columns, and the flag is
			// typed bool.
			Assert.Equal(new[] { "FuzzyDupesID", "FuzzyDupesDeleteFlag" }, new[] { C[C.Count - 2].ColumnName, C[C.Count - 1].ColumnName });
			Assert.Equal(typeof(bool), C["FuzzyDupesDeleteFlag"].DataType);

			// Check all stays on after a search; on a merge result, which has no flag, it changes
			// nothing and shows no error.
			Import("mnuFuzzyMerge", "radMergeDupes");
			// A merge result has no flag column; Check All still asks its question, and the job
			// ends with every dialog answered.
			Assert.False(Table("GRDDupes").Columns.Contains("FuzzyDupesDeleteFlag"));
			Say(DialogResult.Yes);
			Run("mnuCheckAll");
			Assert.Equal(Resources.CheckRowsQuestion, Shown.Last());
		}
	}
}

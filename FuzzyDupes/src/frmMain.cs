/*
 * Runs the main window: the first tab's grid shows a project's table, the duplicate search, fuzzy
 * match and fuzzy merge hand that data to the fuzzy engine and show its result on the second tab,
 * and delete, clean or exact-match lists land on the third. Menu, toolbar, explorer bar and
 * context menu entries all reach the same click handlers. Each operation ends by setting the
 * ProgramState fields and calling EnableControls, which recomputes the available commands and lets
 * UpdateProgramStatus show or hide result tabs. Project2Cancel names the project object Esc
 * cancels, and operations needing every row reload into a clone when a row limit is set.
 */
using VALSANO.GridMain;
using VALSANO.FuzzyDupesNet;
using FuzzyDupes.Properties;
using System;
using System.Data;
using System.Windows.Forms;

namespace FuzzyDupes
{
	/// <summary>
	/// Inherits from a window base class that also provides VisualStyleManager1, which this class
	/// does not declare. Every dialog opened here is registered with it, so the dialog takes the
	/// current colour scheme.
	/// </summary>
	public class frmMain : KS.VisualStyles.VistaWindow
	{

		/// <summary>
		/// Static flag that only mnuProjectSave_Click sets to true, when its save dialog is
		/// cancelled. AskSaveProjekt resets it before calling that handler and reads it afterwards,
		/// because the handler itself returns nothing.
		/// </summary>
		private static bool SaveCancelFlag = false;

		/// <summary>
		/// Recent-projects list attached to the main menu. It is created in frmMain_Load and gets
		/// an entry after every save, save-as or successful open. Its entries are handled in
		/// MainMenu_CommandClick.
		/// </summary>
		private clsMRU MRU;
		/// <summary>
		/// False until the first Activated event, so the startup timer is started only once per
		/// window lifetime.
		/// </summary>
		private bool bActivated;
		/// <summary>
		/// The project object that Esc cancels. Most of the time it is the global project. While a
		/// search, match, merge or in-memory delete reads all rows, it points to the clone doing
		/// that read.
		/// </summary>
		private clsProject Project2Cancel;
		/// <summary>
		/// Set by frmMain_KeyDown on Esc. Only the physical delete loop in mnuDeleteChecked_Click
		/// clears and polls it. Other long runs are cancelled through Project2Cancel instead.
		/// </summary>
		private bool bEscPressed;

		/// <summary>
		/// Most recent operation state for the whole window. UpdateProgramStatus uses it to decide
		/// which of the two result tabs are visible and how they are captioned, and it throws on a
		/// value it does not know.
		/// </summary>
		public ProgramStates ProgramState;
		/// <summary>
		/// Set together with ProgramState to DatabaseOpen when data is loaded with a reset, and to
		/// Uninitialized when no table is loaded.
		/// </summary>
		public ProgramStates ProgramState0;
		/// <summary>
		/// State of the results tab. It is written by the search, match and merge handlers, and
		/// EnableControls reads it while tab 1 is selected.
		/// </summary>
		public ProgramStates ProgramState1;
		/// <summary>
		/// State of the list tab. It is written by the delete-list, clean-list, in-memory delete,
		/// physical delete and exact-match paths, and EnableControls reads it while tab 2 is
		/// selected.
		/// </summary>
		public ProgramStates ProgramState2;

		#region "GUIElements"

		/// <summary>
		/// Docks uiPanel0, which holds the explorer bar, on the left and uiPanel3, which holds the
		/// tab control, as the fill area.
		/// </summary>
		private Janus.Windows.UI.Dock.UIPanelManager uiPanelManager1;
		private Janus.Windows.UI.Dock.UIPanel uiPanel3;
		private Janus.Windows.UI.Dock.UIPanelInnerContainer uiPanel3Container;
		private Janus.Windows.UI.StatusBar.UIStatusBar StatusBar1;
		/// <summary>
		/// Holds three pages in a fixed order. Code elsewhere addresses them by index 0, 1 and 2,
		/// so reordering the pages changes which grid each command uses.
		/// </summary>
		private Janus.Windows.UI.Tab.UITab tabMain;
		/// <summary>
		/// Tab 0 grid with the project's table. Its MaxRecords property is the row limit for the
		/// whole form: it is restored and saved with the settings and read through MaxRecords().
		/// </summary>
		private KSGridMain grdDatabase;
		private Janus.Windows.UI.Tab.UITabPage uiTabPage1;
		/// <summary>
		/// Tab 1 grid. The duplicate search, fuzzy match and fuzzy merge each refill it, so its
		/// columns differ by operation. Only the duplicate search result carries the
		/// FuzzyDupesDeleteFlag column.
		/// </summary>
		private KSGridMain GRDDupes;
		private Janus.Windows.UI.Tab.UITabPage uiTabPage2;
		private Janus.Windows.UI.Tab.UITabPage uiTabPage3;
		/// <summary>
		/// Tab 2 grid for delete lists, cleaned tables and exact-match results.
		/// mnuDeleteDupes_Click reads its first table as the list to delete.
		/// </summary>
		private KSGridMain grdDeleteList;
		private Janus.Windows.UI.CommandBars.UIRebar BottomRebar1;
		/// <summary>
		/// Owns every command below. A command that appears in several places is one registered
		/// command plus placement copies that share its Key.
		/// </summary>
		private Janus.Windows.UI.CommandBars.UICommandManager uiCommandManager1;
		/// <summary>
		/// Menu bar whose CommandClick event also receives the recent-project entries that clsMRU
		/// adds at run time.
		/// </summary>
		private Janus.Windows.UI.CommandBars.UICommandBar MainMenu;
		/// <summary>
		/// Commands without a number suffix are registered in the command manager and carry the
		/// Click handlers and texts. Those ending in 1 or 2 with the same Key are their placements
		/// in the menu bar, submenus, toolbar or context menu.
		/// </summary>
		private Janus.Windows.UI.CommandBars.UICommand mnuFile;
		private Janus.Windows.UI.CommandBars.UICommand mnuFile1;
		private Janus.Windows.UI.CommandBars.UICommand mnuView1;
		private Janus.Windows.UI.CommandBars.UICommand mnuDupes1;
		private Janus.Windows.UI.CommandBars.UICommand mnuReview1;
		private Janus.Windows.UI.CommandBars.UICommand mnuExtras1;
		private Janus.Windows.UI.CommandBars.UICommand mnuHelp1;
		private Janus.Windows.UI.CommandBars.UICommand mnuView;
		private Janus.Windows.UI.CommandBars.UICommand mnuDupes;
		private Janus.Windows.UI.CommandBars.UICommand mnuReview;
		private Janus.Windows.UI.CommandBars.UICommand mnuExtras;
		private Janus.Windows.UI.CommandBars.UICommand mnuHelp;
		private Janus.Windows.UI.CommandBars.UICommand mnuProjectNew;
		private Janus.Windows.UI.CommandBars.UICommand mnuProjectOpen;
		private Janus.Windows.UI.CommandBars.UICommand mnuProjectSave;
		private Janus.Windows.UI.CommandBars.UICommand mnuProjectSaveAs;
		private Janus.Windows.UI.CommandBars.UICommand mnuProjectEdit;
		private Janus.Windows.UI.CommandBars.UICommand mnuProjectClose;
		private Janus.Windows.UI.CommandBars.UICommand mnuExit;
		private Janus.Windows.UI.CommandBars.UICommand mnuSelectAll;
		private Janus.Windows.UI.CommandBars.UICommand mnuSelectInvert;
		private Janus.Windows.UI.CommandBars.UICommand mnuSelectColumns;
		private Janus.Windows.UI.CommandBars.UICommand mnuPrint;
		private Janus.Windows.UI.CommandBars.UICommand mnuSelectAll1;
		private Janus.Windows.UI.CommandBars.UICommand mnuSelectInvert1;
		private Janus.Windows.UI.CommandBars.UICommand mnuSelectColumns1;
		private Janus.Windows.UI.CommandBars.UICommand mnuPrint1;
		private Janus.Windows.UI.CommandBars.UICommand mnuExport1;
		private Janus.Windows.UI.CommandBars.UICommand mnuExport;
		private Janus.Windows.UI.CommandBars.UICommand mnuDupeSearch;
		private Janus.Windows.UI.CommandBars.UICommand mnuDeleteList;
		private Janus.Windows.UI.CommandBars.UICommand mnuDeleteDupes;
		private Janus.Windows.UI.CommandBars.UICommand mnuCleanResult;
		private Janus.Windows.UI.CommandBars.UICommand mnuFuzzyMerge;
		private Janus.Windows.UI.CommandBars.UICommand mnuDupeSearch1;
		private Janus.Windows.UI.CommandBars.UICommand mnuDeleteList1;
		private Janus.Windows.UI.CommandBars.UICommand mnuDeleteDupes1;
		private Janus.Windows.UI.CommandBars.UICommand mnuCleanResult1;
		private Janus.Windows.UI.CommandBars.UICommand mnuFuzzyMerge1;
		private Janus.Windows.UI.CommandBars.UICommand mnuFuzzyMatch1;
		private Janus.Windows.UI.CommandBars.UICommand mnuFuzzyMatch;
		private Janus.Windows.UI.CommandBars.UICommand mnuUnassign1;
		private Janus.Windows.UI.CommandBars.UICommand mnuDeleteRecord1;
		private Janus.Windows.UI.CommandBars.UICommand mnuOnlineHelp1;
		private Janus.Windows.UI.CommandBars.UICommand mnuWebsite1;
		private Janus.Windows.UI.CommandBars.UICommand mnuAbout1;
		private Janus.Windows.UI.CommandBars.UICommand mnuUnassign;
		private Janus.Windows.UI.CommandBars.UICommand mnuDeleteRecord;
		private Janus.Windows.UI.CommandBars.UICommand mnuOptions;
		private Janus.Windows.UI.CommandBars.UICommand mnuOnlineHelp;
		private Janus.Windows.UI.CommandBars.UICommand mnuWebsite;
		private Janus.Windows.UI.CommandBars.UICommand mnuAbout;
		private Janus.Windows.UI.CommandBars.UIRebar RightRebar1;
		private Janus.Windows.UI.CommandBars.UIRebar LeftRebar1;
		private Janus.Windows.UI.CommandBars.UIRebar TopRebar1;
		private Janus.Windows.UI.CommandBars.UICommandBar Toolbar1;
		private Janus.Windows.UI.CommandBars.UICommand mnuProjectNew1;
		private Janus.Windows.UI.CommandBars.UICommand mnuProjectOpen1;
		/// <summary>
		/// The separator entries all share the Key "Separator" and differ only by name.
		/// </summary>
		private Janus.Windows.UI.CommandBars.UICommand Separator1;
		private Janus.Windows.UI.CommandBars.UICommand mnuProjectSave1;
		private Janus.Windows.UI.CommandBars.UICommand mnuProjectSaveAs1;
		private Janus.Windows.UI.CommandBars.UICommand Separator2;
		private Janus.Windows.UI.CommandBars.UICommand mnuProjectEdit1;
		private Janus.Windows.UI.CommandBars.UICommand mnuProjectClose1;
		private Janus.Windows.UI.CommandBars.UICommand Separator3;
		private Janus.Windows.UI.CommandBars.UICommand mnuExit1;
		private Janus.Windows.UI.CommandBars.UICommand Separator4;
		private Janus.Windows.UI.CommandBars.UICommand Separator5;
		/// <summary>
		/// Image list used by both the explorer bar and the command manager. The ImageIndex values
		/// of the explorer items index into it.
		/// </summary>
		private System.Windows.Forms.ImageList imlMenus;
		private Janus.Windows.UI.CommandBars.UICommand mnuProjectNew2;
		private Janus.Windows.UI.CommandBars.UICommand mnuProjectOpen2;
		private Janus.Windows.UI.CommandBars.UICommand mnuProjectSave2;
		private Janus.Windows.UI.CommandBars.UICommand mnuProjectEdit2;
		private Janus.Windows.UI.CommandBars.UICommand Separator11;
		private Janus.Windows.UI.CommandBars.UICommand mnuDupeSearch2;
		private Janus.Windows.UI.CommandBars.UICommand Separator12;
		private Janus.Windows.UI.CommandBars.UICommand mnuOnlineHelp2;
		private Janus.Windows.UI.CommandBars.UICommand mnuExport2;
		private Janus.Windows.UI.CommandBars.UICommand mnuNormalDesigner1;
		private Janus.Windows.UI.CommandBars.UICommand Separator13;
		private Janus.Windows.UI.CommandBars.UICommand mnuNormalDesigner;
		/// <summary>
		/// Holds the icoDelete image that mnuDupeSearch_Click puts on the header of the delete-flag
		/// column.
		/// </summary>
		private System.Windows.Forms.ImageList imlDupeGrid;
		private Janus.Windows.UI.CommandBars.UICommand mnuRegister;
		private Janus.Windows.UI.CommandBars.UICommand mnuNormalDesigner2;
		private Janus.Windows.UI.Dock.UIPanel uiPanel0;
		private Janus.Windows.UI.Dock.UIPanelInnerContainer uiPanel0Container;
		private Janus.Windows.ExplorerBar.ExplorerBar explorerBar1;
		/// <summary>
		/// Context menu for the results grid, opened by GRDDupes_ShowPopUp. It offers unassign,
		/// delete record, and check or uncheck all.
		/// </summary>
		private Janus.Windows.UI.CommandBars.UIContextMenu ctxDupes;
		private Janus.Windows.UI.CommandBars.UICommand mnuUnassign2;
		private Janus.Windows.UI.CommandBars.UICommand mnuDeleteRecord2;
		private Janus.Windows.UI.CommandBars.UICommand mnuLanguage;
		private Janus.Windows.UI.CommandBars.UICommand mnuLanguageGerman;
		private Janus.Windows.UI.CommandBars.UICommand mnuLanguageEnglish;
		private Janus.Windows.UI.CommandBars.UICommand mnuLanguage1;
		private Janus.Windows.UI.CommandBars.UICommand mnuLanguageGerman1;
		private Janus.Windows.UI.CommandBars.UICommand mnuLanguageEnglisch1;
		private Janus.Windows.UI.CommandBars.UICommand mnuRegister1;
		private Janus.Windows.UI.CommandBars.UICommand mnuRequeryDatabase1;
		private Janus.Windows.UI.CommandBars.UICommand Separator15;
		private Janus.Windows.UI.CommandBars.UICommand Separator14;
		private Janus.Windows.UI.CommandBars.UICommand Separator16;
		private Janus.Windows.UI.CommandBars.UICommand mnuRequeryDatabase;
		private Janus.Windows.UI.CommandBars.UICommand mnuDeleteChecked1;
		private Janus.Windows.UI.CommandBars.UICommand mnuDeleteChecked;
		private Janus.Windows.UI.CommandBars.UICommand Separator6;
		private Janus.Windows.UI.CommandBars.UICommand Separator7;
		private Janus.Windows.UI.CommandBars.UICommand Separator8;
		private Janus.Windows.UI.CommandBars.UICommand Separator9;
		private Janus.Windows.UI.CommandBars.UICommand Separator10;
		/// <summary>
		/// 500 ms timer, disabled on its first tick, used to close the window after the
		/// outdated-version notice.
		/// </summary>
		private System.Windows.Forms.Timer tmr_close;
		private Janus.Windows.UI.CommandBars.UICommand mnuNegativeMatch1;
		private Janus.Windows.UI.CommandBars.UICommand mnuPositiveMatch1;
		private Janus.Windows.UI.CommandBars.UICommand Separator17;
		private Janus.Windows.UI.CommandBars.UICommand Separator18;
		private Janus.Windows.UI.CommandBars.UICommand mnuNegativeMatch;
		private Janus.Windows.UI.CommandBars.UICommand mnuPositiveMatch;
		private Janus.Windows.UI.CommandBars.UICommand mnuGUIStyles;
		private Janus.Windows.UI.CommandBars.UICommand mnuGUIStandard;
		private Janus.Windows.UI.CommandBars.UICommand mnuGUIStudio;
		private Janus.Windows.UI.CommandBars.UICommand mnuGUIXP;
		private Janus.Windows.UI.CommandBars.UICommand mnuGUIVista;
		private Janus.Windows.UI.CommandBars.UICommand mnuGUIStyles1;
		private Janus.Windows.UI.CommandBars.UICommand mnuGUIStandard1;
		private Janus.Windows.UI.CommandBars.UICommand mnuGUIStudio1;
		private Janus.Windows.UI.CommandBars.UICommand mnuGUIXP1;
		private Janus.Windows.UI.CommandBars.UICommand mnuGUIVista1;
		private Janus.Windows.UI.CommandBars.UICommand mnuEditCopy;
		private Janus.Windows.UI.CommandBars.UICommand mnuEditCopy1;
		/// <summary>
		/// 250 ms timer, disabled on its first tick and started on first activation, so the licence
		/// checks and the startup notice run once the window is shown.
		/// </summary>
		private System.Windows.Forms.Timer timer_startup;
		private Janus.Windows.UI.CommandBars.UICommand Separator19;
		private Janus.Windows.UI.CommandBars.UICommand mnuCheckAll;
		private Janus.Windows.UI.CommandBars.UICommand mnuUncheckAll;
		private Janus.Windows.UI.CommandBars.UICommand mnuCheckAll1;
		private Janus.Windows.UI.CommandBars.UICommand mnuUncheckAll1;
		#endregion

		#region " Code zum Freigeben (Dispose) der vom Windows Form-Designer erzeugten Klasse "
		//Das Formular überschreibt dispose, um die Komponentenliste zu bereinigen.
		protected override void Dispose(bool disposing)
		{
			// components holds the panel manager, command manager, image lists and timers created
			// with it. The controls added to the form are disposed by the base call.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Container filled in InitializeComponent. It is null until then, hence the null check in
		/// Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;

		//HINWEIS: Die folgende Prozedur ist für Windows Form-Designer erforderlich.

		//Windows Form-Designer kann zum Ändern dieser Prozedur verwendet werden.
		//Verwenden Sie nicht den Code-Editor zum Ändern.

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			
			
			Janus.Windows.ExplorerBar.ExplorerBarGroup grpProject1 = new Janus.Windows.ExplorerBar.ExplorerBarGroup();
			Janus.Windows.ExplorerBar.ExplorerBarItem explorerBarItem1 = new Janus.Windows.ExplorerBar.ExplorerBarItem();
			Janus.Windows.ExplorerBar.ExplorerBarItem explorerBarItem2 = new Janus.Windows.ExplorerBar.ExplorerBarItem();
			Janus.Windows.ExplorerBar.ExplorerBarItem explorerBarItem3 = new Janus.Windows.ExplorerBar.ExplorerBarItem();
			Janus.Windows.ExplorerBar.ExplorerBarGroup grpDupeSearch = new Janus.Windows.ExplorerBar.ExplorerBarGroup();
			Janus.Windows.ExplorerBar.ExplorerBarItem explorerBarItem4 = new Janus.Windows.ExplorerBar.ExplorerBarItem();
			Janus.Windows.ExplorerBar.ExplorerBarItem explorerBarItem5 = new Janus.Windows.ExplorerBar.ExplorerBarItem();
			Janus.Windows.ExplorerBar.ExplorerBarItem explorerBarItem6 = new Janus.Windows.ExplorerBar.ExplorerBarItem();
			Janus.Windows.ExplorerBar.ExplorerBarGroup grpReview = new Janus.Windows.ExplorerBar.ExplorerBarGroup();
			Janus.Windows.ExplorerBar.ExplorerBarItem explorerBarItem7 = new Janus.Windows.ExplorerBar.ExplorerBarItem();
			Janus.Windows.ExplorerBar.ExplorerBarItem explorerBarItem8 = new Janus.Windows.ExplorerBar.ExplorerBarItem();
			Janus.Windows.ExplorerBar.ExplorerBarGroup grpDelete = new Janus.Windows.ExplorerBar.ExplorerBarGroup();
			Janus.Windows.ExplorerBar.ExplorerBarItem explorerBarItem9 = new Janus.Windows.ExplorerBar.ExplorerBarItem();
			Janus.Windows.ExplorerBar.ExplorerBarItem uiExplorerBarItem10 = new Janus.Windows.ExplorerBar.ExplorerBarItem();
			Janus.Windows.ExplorerBar.ExplorerBarItem uiExplorerBarItem11 = new Janus.Windows.ExplorerBar.ExplorerBarItem();
			Janus.Windows.ExplorerBar.ExplorerBarItem uiExplorerBarItem12 = new Janus.Windows.ExplorerBar.ExplorerBarItem();
			Janus.Windows.ExplorerBar.ExplorerBarItem uiExplorerBarItem13 = new Janus.Windows.ExplorerBar.ExplorerBarItem();
			Janus.Windows.ExplorerBar.ExplorerBarItem uiExplorerBarItem14 = new Janus.Windows.ExplorerBar.ExplorerBarItem();
			Janus.Windows.ExplorerBar.ExplorerBarGroup grpExport = new Janus.Windows.ExplorerBar.ExplorerBarGroup();
			Janus.Windows.ExplorerBar.ExplorerBarItem explorerBarItem15 = new Janus.Windows.ExplorerBar.ExplorerBarItem();
			Janus.Windows.ExplorerBar.ExplorerBarItem explorerBarItem16 = new Janus.Windows.ExplorerBar.ExplorerBarItem();
			
			
			
			Janus.Windows.UI.StatusBar.UIStatusBarPanel uiStatusBarPanel1 = new Janus.Windows.UI.StatusBar.UIStatusBarPanel();
			Janus.Windows.UI.StatusBar.UIStatusBarPanel uiStatusBarPanel2 = new Janus.Windows.UI.StatusBar.UIStatusBarPanel();
			Janus.Windows.UI.StatusBar.UIStatusBarPanel uiStatusBarPanel3 = new Janus.Windows.UI.StatusBar.UIStatusBarPanel();
			Janus.Windows.UI.StatusBar.UIStatusBarPanel uiStatusBarPanel4 = new Janus.Windows.UI.StatusBar.UIStatusBarPanel();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));

			
			this.uiPanelManager1 = new Janus.Windows.UI.Dock.UIPanelManager(this. components);
			this.uiPanel0 = new Janus.Windows.UI.Dock.UIPanel();
			this.uiPanel0Container = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
			this.explorerBar1 = new Janus.Windows.ExplorerBar.ExplorerBar();
			this.imlMenus = new System.Windows.Forms.ImageList(this.components);
			this.uiPanel3 = new Janus.Windows.UI.Dock.UIPanel();
			this.uiPanel3Container = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
			this.tabMain = new Janus.Windows.UI.Tab.UITab();
			this.uiTabPage1 = new Janus.Windows.UI.Tab.UITabPage();
			this.grdDatabase = new VALSANO.GridMain.KSGridMain();
			this.uiTabPage2 = new Janus.Windows.UI.Tab.UITabPage();
			this.GRDDupes = new VALSANO.GridMain.KSGridMain();
			this.uiTabPage3 = new Janus.Windows.UI.Tab.UITabPage();
			this.grdDeleteList = new VALSANO.GridMain.KSGridMain();
			this.StatusBar1 = new Janus.Windows.UI.StatusBar.UIStatusBar();
			this.uiCommandManager1 = new Janus.Windows.UI.CommandBars.UICommandManager(this. components);
			this.BottomRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
			this.MainMenu = new Janus.Windows.UI.CommandBars.UICommandBar();
			this.mnuFile1 = new Janus.Windows.UI.CommandBars.UICommand("mnuFile");
			this.mnuView1 = new Janus.Windows.UI.CommandBars.UICommand("mnuView");
			this.mnuDupes1 = new Janus.Windows.UI.CommandBars.UICommand("mnuDupes");
			this.mnuReview1 = new Janus.Windows.UI.CommandBars.UICommand("mnuReview");
			this.mnuExtras1 = new Janus.Windows.UI.CommandBars.UICommand("mnuExtras");
			this.mnuHelp1 = new Janus.Windows.UI.CommandBars.UICommand("mnuHelp");
			this.Toolbar1 = new Janus.Windows.UI.CommandBars.UICommandBar();
			this.mnuProjectNew2 = new Janus.Windows.UI.CommandBars.UICommand("mnuProjectNew");
			this.mnuProjectOpen2 = new Janus.Windows.UI.CommandBars.UICommand("mnuProjectOpen");
			this.mnuProjectSave2 = new Janus.Windows.UI.CommandBars.UICommand("mnuProjectSave");
			this.mnuProjectEdit2 = new Janus.Windows.UI.CommandBars.UICommand("mnuProjectEdit");
			this.Separator11 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuDupeSearch2 = new Janus.Windows.UI.CommandBars.UICommand("mnuDupeSearch");
			this.mnuNormalDesigner2 = new Janus.Windows.UI.CommandBars.UICommand("mnuNormalDesigner");
			this.Separator14 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuEditCopy1 = new Janus.Windows.UI.CommandBars.UICommand("mnuEditCopy");
			this.mnuExport2 = new Janus.Windows.UI.CommandBars.UICommand("mnuExport");
			this.Separator12 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuOnlineHelp2 = new Janus.Windows.UI.CommandBars.UICommand("mnuOnlineHelp");
			this.mnuFile = new Janus.Windows.UI.CommandBars.UICommand("mnuFile");
			this.mnuProjectNew1 = new Janus.Windows.UI.CommandBars.UICommand("mnuProjectNew");
			this.mnuProjectOpen1 = new Janus.Windows.UI.CommandBars.UICommand("mnuProjectOpen");
			this.Separator1 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuProjectSave1 = new Janus.Windows.UI.CommandBars.UICommand("mnuProjectSave");
			this.mnuProjectSaveAs1 = new Janus.Windows.UI.CommandBars.UICommand("mnuProjectSaveAs");
			this.Separator2 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuProjectEdit1 = new Janus.Windows.UI.CommandBars.UICommand("mnuProjectEdit");
			this.mnuProjectClose1 = new Janus.Windows.UI.CommandBars.UICommand("mnuProjectClose");
			this.Separator3 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuExit1 = new Janus.Windows.UI.CommandBars.UICommand("mnuExit");
			this.mnuView = new Janus.Windows.UI.CommandBars.UICommand("mnuView");
			this.mnuRequeryDatabase1 = new Janus.Windows.UI.CommandBars.UICommand("mnuRequeryDatabase");
			this.Separator15 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuSelectAll1 = new Janus.Windows.UI.CommandBars.UICommand("mnuSelectAll");
			this.mnuSelectInvert1 = new Janus.Windows.UI.CommandBars.UICommand("mnuSelectInvert");
			this.Separator4 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuSelectColumns1 = new Janus.Windows.UI.CommandBars.UICommand("mnuSelectColumns");
			this.Separator5 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuPrint1 = new Janus.Windows.UI.CommandBars.UICommand("mnuPrint");
			this.mnuExport1 = new Janus.Windows.UI.CommandBars.UICommand("mnuExport");
			this.mnuDupes = new Janus.Windows.UI.CommandBars.UICommand("mnuDupes");
			this.mnuDupeSearch1 = new Janus.Windows.UI.CommandBars.UICommand("mnuDupeSearch");
			this.Separator6 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuDeleteChecked1 = new Janus.Windows.UI.CommandBars.UICommand("mnuDeleteChecked");
			this.Separator16 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuDeleteList1 = new Janus.Windows.UI.CommandBars.UICommand("mnuDeleteList");
			this.mnuDeleteDupes1 = new Janus.Windows.UI.CommandBars.UICommand("mnuDeleteDupes");
			this.Separator7 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuCleanResult1 = new Janus.Windows.UI.CommandBars.UICommand("mnuCleanResult");
			this.Separator8 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuFuzzyMerge1 = new Janus.Windows.UI.CommandBars.UICommand("mnuFuzzyMerge");
			this.mnuNegativeMatch1 = new Janus.Windows.UI.CommandBars.UICommand("mnuNegativeMatch");
			this.mnuPositiveMatch1 = new Janus.Windows.UI.CommandBars.UICommand("mnuPositiveMatch");
			this.Separator17 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuFuzzyMatch1 = new Janus.Windows.UI.CommandBars.UICommand("mnuFuzzyMatch");
			this.mnuReview = new Janus.Windows.UI.CommandBars.UICommand("mnuReview");
			this.mnuUnassign1 = new Janus.Windows.UI.CommandBars.UICommand("mnuUnassign");
			this.Separator9 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuDeleteRecord1 = new Janus.Windows.UI.CommandBars.UICommand("mnuDeleteRecord");
			this.mnuExtras = new Janus.Windows.UI.CommandBars.UICommand("mnuExtras");
			this.mnuNormalDesigner1 = new Janus.Windows.UI.CommandBars.UICommand("mnuNormalDesigner");
			this.Separator13 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuLanguage1 = new Janus.Windows.UI.CommandBars.UICommand("mnuLanguage");
			this.mnuGUIStyles1 = new Janus.Windows.UI.CommandBars.UICommand("mnuGUIStyles");
			this.Separator18 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuRegister1 = new Janus.Windows.UI.CommandBars.UICommand("mnuRegister");
			this.mnuHelp = new Janus.Windows.UI.CommandBars.UICommand("mnuHelp");
			this.mnuOnlineHelp1 = new Janus.Windows.UI.CommandBars.UICommand("mnuOnlineHelp");
			this.Separator10 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuWebsite1 = new Janus.Windows.UI.CommandBars.UICommand("mnuWebsite");
			this.mnuAbout1 = new Janus.Windows.UI.CommandBars.UICommand("mnuAbout");
			this.mnuProjectNew = new Janus.Windows.UI.CommandBars.UICommand("mnuProjectNew");
			this.mnuProjectOpen = new Janus.Windows.UI.CommandBars.UICommand("mnuProjectOpen");
			this.mnuProjectSave = new Janus.Windows.UI.CommandBars.UICommand("mnuProjectSave");
			this.mnuProjectSaveAs = new Janus.Windows.UI.CommandBars.UICommand("mnuProjectSaveAs");
			this.mnuProjectEdit = new Janus.Windows.UI.CommandBars.UICommand("mnuProjectEdit");
			this.mnuProjectClose = new Janus.Windows.UI.CommandBars.UICommand("mnuProjectClose");
			this.mnuExit = new Janus.Windows.UI.CommandBars.UICommand("mnuExit");
			this.mnuSelectAll = new Janus.Windows.UI.CommandBars.UICommand("mnuSelectAll");
			this.mnuSelectInvert = new Janus.Windows.UI.CommandBars.UICommand("mnuSelectInvert");
			this.mnuSelectColumns = new Janus.Windows.UI.CommandBars.UICommand("mnuSelectColumns");
			this.mnuPrint = new Janus.Windows.UI.CommandBars.UICommand("mnuPrint");
			this.mnuExport = new Janus.Windows.UI.CommandBars.UICommand("mnuExport");
			this.mnuDupeSearch = new Janus.Windows.UI.CommandBars.UICommand("mnuDupeSearch");
			this.mnuDeleteList = new Janus.Windows.UI.CommandBars.UICommand("mnuDeleteList");
			this.mnuDeleteDupes = new Janus.Windows.UI.CommandBars.UICommand("mnuDeleteDupes");
			this.mnuCleanResult = new Janus.Windows.UI.CommandBars.UICommand("mnuCleanResult");
			this.mnuFuzzyMerge = new Janus.Windows.UI.CommandBars.UICommand("mnuFuzzyMerge");
			this.mnuFuzzyMatch = new Janus.Windows.UI.CommandBars.UICommand("mnuFuzzyMatch");
			this.mnuUnassign = new Janus.Windows.UI.CommandBars.UICommand("mnuUnassign");
			this.mnuDeleteRecord = new Janus.Windows.UI.CommandBars.UICommand("mnuDeleteRecord");
			this.mnuOptions = new Janus.Windows.UI.CommandBars.UICommand("mnuOptions");
			this.mnuOnlineHelp = new Janus.Windows.UI.CommandBars.UICommand("mnuOnlineHelp");
			this.mnuWebsite = new Janus.Windows.UI.CommandBars.UICommand("mnuWebsite");
			this.mnuAbout = new Janus.Windows.UI.CommandBars.UICommand("mnuAbout");
			this.mnuNormalDesigner = new Janus.Windows.UI.CommandBars.UICommand("mnuNormalDesigner");
			this.mnuRegister = new Janus.Windows.UI.CommandBars.UICommand("mnuRegister");
			this.mnuLanguage = new Janus.Windows.UI.CommandBars.UICommand("mnuLanguage");
			this.mnuLanguageGerman1 = new Janus.Windows.UI.CommandBars.UICommand("mnuLanguageGerman");
			this.mnuLanguageEnglisch1 = new Janus.Windows.UI.CommandBars.UICommand("mnuLanguageEnglish");
			this.mnuLanguageGerman = new Janus.Windows.UI.CommandBars.UICommand("mnuLanguageGerman");
			this.mnuLanguageEnglish = new Janus.Windows.UI.CommandBars.UICommand("mnuLanguageEnglish");
			this.mnuRequeryDatabase = new Janus.Windows.UI.CommandBars.UICommand("mnuRequeryDatabase");
			this.mnuDeleteChecked = new Janus.Windows.UI.CommandBars.UICommand("mnuDeleteChecked");
			this.mnuNegativeMatch = new Janus.Windows.UI.CommandBars.UICommand("mnuNegativeMatch");
			this.mnuPositiveMatch = new Janus.Windows.UI.CommandBars.UICommand("mnuPositiveMatch");
			this.mnuGUIStyles = new Janus.Windows.UI.CommandBars.UICommand("mnuGUIStyles");
			this.mnuGUIStandard1 = new Janus.Windows.UI.CommandBars.UICommand("mnuGUIStandard");
			this.mnuGUIStudio1 = new Janus.Windows.UI.CommandBars.UICommand("mnuGUIStudio");
			this.mnuGUIXP1 = new Janus.Windows.UI.CommandBars.UICommand("mnuGUIXP");
			this.mnuGUIVista1 = new Janus.Windows.UI.CommandBars.UICommand("mnuGUIVista");
			this.mnuGUIStandard = new Janus.Windows.UI.CommandBars.UICommand("mnuGUIStandard");
			this.mnuGUIStudio = new Janus.Windows.UI.CommandBars.UICommand("mnuGUIStudio");
			this.mnuGUIXP = new Janus.Windows.UI.CommandBars.UICommand("mnuGUIXP");
			this.mnuGUIVista = new Janus.Windows.UI.CommandBars.UICommand("mnuGUIVista");
			this.mnuEditCopy = new Janus.Windows.UI.CommandBars.UICommand("mnuEditCopy");
			this.mnuCheckAll = new Janus.Windows.UI.CommandBars.UICommand("mnuCheckAll");
			this.mnuUncheckAll = new Janus.Windows.UI.CommandBars.UICommand("mnuUncheckAll");
			this.ctxDupes = new Janus.Windows.UI.CommandBars.UIContextMenu();
			this.mnuUnassign2 = new Janus.Windows.UI.CommandBars.UICommand("mnuUnassign");
			this.mnuDeleteRecord2 = new Janus.Windows.UI.CommandBars.UICommand("mnuDeleteRecord");
			this.Separator19 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuCheckAll1 = new Janus.Windows.UI.CommandBars.UICommand("mnuCheckAll");
			this.mnuUncheckAll1 = new Janus.Windows.UI.CommandBars.UICommand("mnuUncheckAll");
			this.LeftRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
			this.RightRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
			this.TopRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
			this.imlDupeGrid = new System.Windows.Forms.ImageList(this.components);
			this.tmr_close = new System.Windows.Forms.Timer(this.components);
			this.timer_startup = new System.Windows.Forms.Timer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.uiPanelManager1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.uiPanel0)).BeginInit();
			this.uiPanel0.SuspendLayout();
			this.uiPanel0Container.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.explorerBar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.uiPanel3)).BeginInit();
			this.uiPanel3.SuspendLayout();
			this.uiPanel3Container.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tabMain)).BeginInit();
			this.tabMain.SuspendLayout();
			this.uiTabPage1.SuspendLayout();
			this.uiTabPage2.SuspendLayout();
			this.uiTabPage3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiCommandManager1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.BottomRebar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.MainMenu)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Toolbar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ctxDupes)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.LeftRebar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RightRebar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.TopRebar1)).BeginInit();
			this.TopRebar1.SuspendLayout();
			this.SuspendLayout();
			//
			//uiPanelManager1
			//
			this.uiPanelManager1.ContainerControl = this;
			this.uiPanelManager1.DefaultPanelSettings.CaptionDoubleClickAction = Janus.Windows.UI.Dock.CaptionDoubleClickAction.AutoHide;
			this.uiPanelManager1.DefaultPanelSettings.CloseButtonVisible = ((bool)(resources.GetObject("uiPanelManager1.DefaultPanelSettings.CloseButtonVisible")));
			this.uiPanel0.Id = new System.Guid("ba2e79b7-7689-49a8-a4c6-0e5e58fb7513");
			this.uiPanelManager1.Panels.Add(this.uiPanel0);
			this.uiPanel3.Id = new System.Guid("653aae24-fcc2-4049-843e-91fdbf8071fd");
			this.uiPanelManager1.Panels.Add(this.uiPanel3);
			this.uiPanelManager1.BeginPanelInfo();
			this.uiPanelManager1.AddDockPanelInfo(new System.Guid("ba2e79b7-7689-49a8-a4c6-0e5e58fb7513"), Janus.Windows.UI.Dock.PanelDockStyle.Left, new System.Drawing.Size(179, 407), true);
			this.uiPanelManager1.AddDockPanelInfo(new System.Guid("653aae24-fcc2-4049-843e-91fdbf8071fd"), Janus.Windows.UI.Dock.PanelDockStyle.Fill, new System.Drawing.Size(447, 407), true);
			this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("0953af00-c0e6-4482-97cd-cdbd01461671"), Janus.Windows.UI.Dock.PanelGroupStyle.Tab, true, new System.Drawing.Point(-1,-1), new System.Drawing.Size(-1, -1), false);
			this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("8f374a4b-b97b-4add-826a-ca27ffd0639b"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
			this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("53380060-dec3-427f-a235-8af1a10ddf7a"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
			this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("653aae24-fcc2-4049-843e-91fdbf8071fd"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
			this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("d0563744-8986-4d7e-8f74-fb2ab5a5df8e"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
			this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("ba2e79b7-7689-49a8-a4c6-0e5e58fb7513"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
			this.uiPanelManager1.EndPanelInfo();
			//
			//uiPanel0
			//
			this.uiPanel0.InnerContainer = this.uiPanel0Container;
			resources.ApplyResources(this.uiPanel0, "uiPanel0");
			this.uiPanel0.Name = "uiPanel0";
			//
			//uiPanel0Container
			//
			this.uiPanel0Container.Controls.Add(this.explorerBar1);
			resources.ApplyResources(this.uiPanel0Container, "uiPanel0Container");
			this.uiPanel0Container.Name = "uiPanel0Container";
			//
			//explorerBar1
			//
			this.explorerBar1.BorderStyle = Janus.Windows.ExplorerBar.BorderStyle.None;
			resources.ApplyResources(this.explorerBar1, "explorerBar1");

			explorerBarItem1.ImageIndex = 0;
			explorerBarItem1.Key = "ProjectNew";
			resources.ApplyResources(explorerBarItem1, "explorerBarItem1");

			explorerBarItem2.ImageIndex = 1;
			explorerBarItem2.Key = "ProjectOpen";
			resources.ApplyResources(explorerBarItem2, "explorerBarItem2");

			explorerBarItem3.ImageIndex = 3;
			explorerBarItem3.Key = "ProjectEdit";
			resources.ApplyResources(explorerBarItem3, "explorerBarItem3");

			grpProject1.Items.AddRange(new Janus.Windows.ExplorerBar.ExplorerBarItem[] {
				explorerBarItem1,
				explorerBarItem2,
				explorerBarItem3});
			grpProject1.Key = "grpProject";
			resources.ApplyResources(grpProject1, "explorerBarGroup1");

			explorerBarItem4.ImageIndex = 4;
			explorerBarItem4.Key = "DupeSearch";
			resources.ApplyResources(explorerBarItem4, "explorerBarItem4");

			explorerBarItem5.ImageIndex = 12;
			explorerBarItem5.Key = "FuzzyMerge";
			resources.ApplyResources(explorerBarItem5, "explorerBarItem5");

			explorerBarItem6.ImageIndex = 13;
			explorerBarItem6.Key = "FuzzyMatch";
			resources.ApplyResources(explorerBarItem6, "explorerBarItem6");

			grpDupeSearch.Items.AddRange(new Janus.Windows.ExplorerBar.ExplorerBarItem[] {
				explorerBarItem4,
				explorerBarItem5,
				explorerBarItem6});
			grpDupeSearch.Key = "grpDupeSearch";
			resources.ApplyResources(grpDupeSearch, "explorerBarGroup2");

			explorerBarItem7.ImageIndex = 11;
			explorerBarItem7.Key = "Unassign";
			resources.ApplyResources(explorerBarItem7, "explorerBarItem7");

			explorerBarItem8.ImageIndex = 9;
			explorerBarItem8.Key = "DeleteRecord";
			resources.ApplyResources(explorerBarItem8, "explorerBarItem8");

			grpReview.Items.AddRange(new Janus.Windows.ExplorerBar.ExplorerBarItem[] {
				explorerBarItem7,
				explorerBarItem8});
			grpReview.Key = "grpReview";
			resources.ApplyResources(grpReview, "explorerBarGroup3");

			explorerBarItem9.Key = "DeleteChecked";
			resources.ApplyResources(explorerBarItem9, "explorerBarItem9");

			uiExplorerBarItem10.Key = "MakeDeleteList";
			resources.ApplyResources(uiExplorerBarItem10, "explorerBarItem10");

			uiExplorerBarItem11.Key = "DeleteFromList";
			resources.ApplyResources(uiExplorerBarItem11, "explorerBarItem11");

			uiExplorerBarItem12.Key = "CleanList";
			resources.ApplyResources(uiExplorerBarItem12, "explorerBarItem12");

			uiExplorerBarItem13.Key = "NegativeMatch";
			resources.ApplyResources(uiExplorerBarItem13, "explorerBarItem13");

			uiExplorerBarItem14.Key = "PositiveMatch";
			resources.ApplyResources(uiExplorerBarItem14, "explorerBarItem14");

			grpDelete.Items.AddRange(new Janus.Windows.ExplorerBar.ExplorerBarItem[] {
				explorerBarItem9,
				uiExplorerBarItem10,
				uiExplorerBarItem11,
				uiExplorerBarItem12,
				uiExplorerBarItem13,
				uiExplorerBarItem14});
			grpDelete.Key = "grpDelete";
			resources.ApplyResources(grpDelete, "explorerBarGroup4");

			explorerBarItem15.ImageIndex = 14;
			explorerBarItem15.Key = "Requery";
			resources.ApplyResources(explorerBarItem15, "explorerBarItem15");

			explorerBarItem16.ImageIndex = 5;
			explorerBarItem16.Key = "Export";
			resources.ApplyResources(explorerBarItem16, "explorerBarItem16");

			grpExport.Items.AddRange(new Janus.Windows.ExplorerBar.ExplorerBarItem[] {
				explorerBarItem15,
				explorerBarItem16});
			grpExport.Key = "grpExport";
			resources.ApplyResources(grpExport, "explorerBarGroup5");

			this.explorerBar1.Groups.AddRange(new Janus.Windows.ExplorerBar.ExplorerBarGroup[] {
				grpProject1,
				grpDupeSearch,
				grpReview,
				grpDelete,
				grpExport});
			this.explorerBar1.ImageList = this.imlMenus;
			this.explorerBar1.Name = "explorerBar1";
			this.explorerBar1.VisualStyle = Janus.Windows.ExplorerBar.VisualStyle.Office2003;
			this.explorerBar1.WatermarkImage.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.explorerBar1.WatermarkImage.WashColor = System.Drawing.Color.White;
			this.explorerBar1.ItemClick += explorerBar1_ItemClick;
			//
			//imlMenus
			//
			this.imlMenus.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlMenus.ImageStream")));
			this.imlMenus.TransparentColor = System.Drawing.Color.Transparent;
			this.imlMenus.Images.SetKeyName(0, "NEW16.ICO");
			this.imlMenus.Images.SetKeyName(1, "open.ico");
			this.imlMenus.Images.SetKeyName(2, "save_16.ico");
			this.imlMenus.Images.SetKeyName(3, "props.ico");
			this.imlMenus.Images.SetKeyName(4, "DupeSearch2_256.ico");
			this.imlMenus.Images.SetKeyName(5, "list-Export_true.ico");
			this.imlMenus.Images.SetKeyName(6, "help16.ico");
			this.imlMenus.Images.SetKeyName(7, "Normalize.ico");
			this.imlMenus.Images.SetKeyName(8, "delete.ico");
			this.imlMenus.Images.SetKeyName(9, "Delete Datensatz.ico");
			this.imlMenus.Images.SetKeyName(10, "UnassignRecord.ico");
			this.imlMenus.Images.SetKeyName(11, "UnassignRecord2.ico");
			this.imlMenus.Images.SetKeyName(12, "FuzzyMerge.ico");
			this.imlMenus.Images.SetKeyName(13, "FuzzyMatch.ico");
			this.imlMenus.Images.SetKeyName(14, "Requery_16_true.ico");
			this.imlMenus.Images.SetKeyName(15, "fields_1.ico");
			this.imlMenus.Images.SetKeyName(16, "print.ico");
			this.imlMenus.Images.SetKeyName(17, "copy16.ico");
			//
			//uiPanel3
			//
			this.uiPanel3.CaptionVisible = Janus.Windows.UI.InheritableBoolean.False;
			this.uiPanel3.InnerContainer = this.uiPanel3Container;
			resources.ApplyResources(this.uiPanel3, "uiPanel3");
			this.uiPanel3.Name = "uiPanel3";
			//
			//uiPanel3Container
			//
			this.uiPanel3Container.Controls.Add(this.tabMain);
			resources.ApplyResources(this.uiPanel3Container, "uiPanel3Container");
			this.uiPanel3Container.Name = "uiPanel3Container";
			//
			//tabMain
			//
			resources.ApplyResources(this.tabMain, "tabMain");
			this.tabMain.Name = "tabMain";
			this.tabMain.PageBorder = Janus.Windows.UI.Tab.PageBorder.Thin;
			this.tabMain.TabPages.AddRange(new Janus.Windows.UI.Tab.UITabPage[] {
				this.uiTabPage1,
				this.uiTabPage2,
				this.uiTabPage3});
			this.tabMain.VisualStyle = Janus.Windows.UI.Tab.TabVisualStyle.Office2003;
			this.tabMain.SelectedTabChanged += tabMain_SelectedTabChanged;
			//
			//uiTabPage1
			//
			this.uiTabPage1.Controls.Add(this.grdDatabase);
			resources.ApplyResources(this.uiTabPage1, "uiTabPage1");
			this.uiTabPage1.Name = "uiTabPage1";
			this.uiTabPage1.TabStop = true;
			//
			//grdDatabase
			//
			this.grdDatabase.AllowAddNew = true;
			this.grdDatabase.AllowCopy = true;
			this.grdDatabase.AllowDelete = true;
			this.grdDatabase.AllowEdit = true;
			this.grdDatabase.AllowExport = true;
			this.grdDatabase.AllowPrint = true;

			this.grdDatabase.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.grdDatabase, "grdDatabase");
			this.grdDatabase.Name = "grdDatabase";
			this.grdDatabase.IniFilename = null;
			this.grdDatabase.MaxRecords = 0;
			this.grdDatabase.MaxRecordsVisible = false;
			this.grdDatabase.ODBCConn = null;
			this.grdDatabase.OLEDBConn = null;
			this.grdDatabase.SelectionToolbarVisible = false;
			this.grdDatabase.SQLConn = null;
			this.grdDatabase.Title = "";
			this.grdDatabase.Title2 = "";
			this.grdDatabase.Title3 = "";
			this.grdDatabase.TitleVisible = false;
			this.grdDatabase.ProgressChange += GRD_ProgressChange;
			this.grdDatabase.AfterRequery += grdDatabase_AfterRequery;
			this.grdDatabase.StatusChange += ShowStatus;
			this.grdDatabase.MaxRecordsChanged += grdDatabase_MaxRecordsChanged;
			//
			//uiTabPage2
			//
			this.uiTabPage2.Controls.Add(this.GRDDupes);
			resources.ApplyResources(this.uiTabPage2, "uiTabPage2");
			this.uiTabPage2.Name = "uiTabPage2";
			this.uiTabPage2.TabStop = true;
			//
			//GRDDupes
			//
			this.GRDDupes.AllowAddNew = true;
			this.GRDDupes.AllowCopy = true;
			this.GRDDupes.AllowDelete = true;
			this.GRDDupes.AllowEdit = true;
			this.GRDDupes.AllowExport = true;
			this.GRDDupes.AllowPrint = true;

			this.GRDDupes.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.GRDDupes, "GRDDupes");
			this.GRDDupes.Name = "GRDDupes";
			this.GRDDupes.IniFilename = null;
			this.GRDDupes.MaxRecords = 0;
			this.GRDDupes.MaxRecordsVisible = false;
			this.GRDDupes.ODBCConn = null;
			this.GRDDupes.OLEDBConn = null;
			this.GRDDupes.SelectionToolbarVisible = false;
			this.GRDDupes.SQLConn = null;
			this.GRDDupes.Title = "";
			this.GRDDupes.Title2 = "";
			this.GRDDupes.Title3 = "";
			this.GRDDupes.TitleVisible = false;
			this.GRDDupes.ProgressChange += GRD_ProgressChange;
			this.GRDDupes.CustomDeleteConfirm += GRDDupes_CustomDeleteConfirm;
			this.GRDDupes.ShowPopUp += GRDDupes_ShowPopUp;
			this.GRDDupes.StatusChange += ShowStatus;
			//
			//uiTabPage3
			//
			this.uiTabPage3.Controls.Add(this.grdDeleteList);
			resources.ApplyResources(this.uiTabPage3, "uiTabPage3");
			this.uiTabPage3.Name = "uiTabPage3";
			this.uiTabPage3.TabStop = true;
			//
			//grdDeleteList
			//
			this.grdDeleteList.AllowAddNew = true;
			this.grdDeleteList.AllowCopy = true;
			this.grdDeleteList.AllowDelete = true;
			this.grdDeleteList.AllowEdit = true;
			this.grdDeleteList.AllowExport = true;
			this.grdDeleteList.AllowPrint = true;

			this.grdDeleteList.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.grdDeleteList, "grdDeleteList");
			this.grdDeleteList.Name = "grdDeleteList";
			this.grdDeleteList.IniFilename = null;
			this.grdDeleteList.MaxRecords = 0;
			this.grdDeleteList.MaxRecordsVisible = false;
			this.grdDeleteList.ODBCConn = null;
			this.grdDeleteList.OLEDBConn = null;
			this.grdDeleteList.SelectionToolbarVisible = false;
			this.grdDeleteList.SQLConn = null;
			this.grdDeleteList.Title = "";
			this.grdDeleteList.Title2 = "";
			this.grdDeleteList.Title3 = "";
			this.grdDeleteList.TitleVisible = false;
			this.grdDeleteList.ProgressChange += GRD_ProgressChange;
			this.grdDeleteList.StatusChange += ShowStatus;
			//
			//StatusBar1
			//
			resources.ApplyResources(this.StatusBar1, "StatusBar1");
			this.StatusBar1.Name = "StatusBar1";
			uiStatusBarPanel1.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			uiStatusBarPanel1.BorderColor = System.Drawing.Color.Empty;
			uiStatusBarPanel1.Key = "Status";
			resources.ApplyResources(uiStatusBarPanel1, "uiStatusBarPanel1");
			uiStatusBarPanel2.BorderColor = System.Drawing.Color.Empty;
			uiStatusBarPanel2.Key = "Progress";
			uiStatusBarPanel2.PanelType = Janus.Windows.UI.StatusBar.StatusBarPanelType.ProgressBar;
			resources.ApplyResources(uiStatusBarPanel2, "uiStatusBarPanel2");
			uiStatusBarPanel3.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			uiStatusBarPanel3.BorderColor = System.Drawing.Color.Empty;
			uiStatusBarPanel3.Key = "ESC";
			resources.ApplyResources(uiStatusBarPanel3, "uiStatusBarPanel3");
			uiStatusBarPanel4.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			uiStatusBarPanel4.BorderColor = System.Drawing.Color.Empty;
			uiStatusBarPanel4.Key = "DB";
			resources.ApplyResources(uiStatusBarPanel4, "uiStatusBarPanel4");
			this.StatusBar1.Panels.AddRange(new Janus.Windows.UI.StatusBar.UIStatusBarPanel[] {
					uiStatusBarPanel1,
					uiStatusBarPanel2,
					uiStatusBarPanel3,
					uiStatusBarPanel4});
			//
			//uiCommandManager1
			//
			this.uiCommandManager1.AllowClose = Janus.Windows.UI.InheritableBoolean.False;
			this.uiCommandManager1.AllowCustomize = Janus.Windows.UI.InheritableBoolean.False;
			this.uiCommandManager1.BottomRebar = this.BottomRebar1;
			this.uiCommandManager1.CommandBars.AddRange(new Janus.Windows.UI.CommandBars.UICommandBar[] {
				this.MainMenu,
				this.Toolbar1});
			this.uiCommandManager1.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
				this.mnuFile,
				this.mnuView,
				this.mnuDupes,
				this.mnuReview,
				this.mnuExtras,
				this.mnuHelp,
				this.mnuProjectNew,
				this.mnuProjectOpen,
				this.mnuProjectSave,
				this.mnuProjectSaveAs,
				this.mnuProjectEdit,
				this.mnuProjectClose,
				this.mnuExit,
				this.mnuSelectAll,
				this.mnuSelectInvert,
				this.mnuSelectColumns,
				this.mnuPrint,
				this.mnuExport,
				this.mnuDupeSearch,
				this.mnuDeleteList,
				this.mnuDeleteDupes,
				this.mnuCleanResult,
				this.mnuFuzzyMerge,
				this.mnuFuzzyMatch,
				this.mnuUnassign,
				this.mnuDeleteRecord,
				this.mnuOptions,
				this.mnuOnlineHelp,
				this.mnuWebsite,
				this.mnuAbout,
				this.mnuNormalDesigner,
				this.mnuRegister,
				this.mnuLanguage,
				this.mnuLanguageGerman,
				this.mnuLanguageEnglish,
				this.mnuRequeryDatabase,
				this.mnuDeleteChecked,
				this.mnuNegativeMatch,
				this.mnuPositiveMatch,
				this.mnuGUIStyles,
				this.mnuGUIStandard,
				this.mnuGUIStudio,
				this.mnuGUIXP,
				this.mnuGUIVista,
				this.mnuEditCopy,
				this.mnuCheckAll,
				this.mnuUncheckAll});
			this.uiCommandManager1.ContainerControl = this;
			this.uiCommandManager1.ContextMenus.AddRange(new Janus.Windows.UI.CommandBars.UIContextMenu[] {
				this.ctxDupes});
			this.uiCommandManager1.Id = new System.Guid("910adc5e-c18c-4513-ba0c-54d8d2c30cc4");
			this.uiCommandManager1.ImageList = this.imlMenus;
			this.uiCommandManager1.LeftRebar = this.LeftRebar1;
			this.uiCommandManager1.RightRebar = this.RightRebar1;
			this.uiCommandManager1.ShowAddRemoveButton = Janus.Windows.UI.InheritableBoolean.False;
			resources.ApplyResources(this.uiCommandManager1, "uiCommandManager1");
			this.uiCommandManager1.TopRebar = this.TopRebar1;
			//
			//BottomRebar1
			//
			this.BottomRebar1.CommandManager = this.uiCommandManager1;
			resources.ApplyResources(this.BottomRebar1, "BottomRebar1");
			this.BottomRebar1.Name = "BottomRebar1";
			//
			//MainMenu
			//
			this.MainMenu.AllowClose = Janus.Windows.UI.InheritableBoolean.False;
			this.MainMenu.AllowCustomize = Janus.Windows.UI.InheritableBoolean.False;
			this.MainMenu.CommandBarType = Janus.Windows.UI.CommandBars.CommandBarType.MenuBar;
			this.MainMenu.CommandManager = this.uiCommandManager1;
			this.MainMenu.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
				this.mnuFile1,
				this.mnuView1,
				this.mnuDupes1,
				this.mnuReview1,
				this.mnuExtras1,
				this.mnuHelp1});
			this.MainMenu.Key = "MainMenu";
			resources.ApplyResources(this.MainMenu, "MainMenu");
			this.MainMenu.LockCommandBar = Janus.Windows.UI.InheritableBoolean.True;
			this.MainMenu.Name = "MainMenu";
			this.MainMenu.CommandClick += MainMenu_CommandClick;
			//
			//mnuFile1
			//
			this.mnuFile1.Key = "mnuFile";
			this.mnuFile1.Name = "mnuFile1";
			//
			//mnuView1
			//
			this.mnuView1.Key = "mnuView";
			this.mnuView1.Name = "mnuView1";
			//
			//mnuDupes1
			//
			this.mnuDupes1.Key = "mnuDupes";
			this.mnuDupes1.Name = "mnuDupes1";
			//
			//mnuReview1
			//
			this.mnuReview1.Key = "mnuReview";
			this.mnuReview1.Name = "mnuReview1";
			//
			//mnuExtras1
			//
			this.mnuExtras1.Key = "mnuExtras";
			this.mnuExtras1.Name = "mnuExtras1";
			//
			//mnuHelp1
			//
			this.mnuHelp1.Key = "mnuHelp";
			this.mnuHelp1.Name = "mnuHelp1";
			//
			//Toolbar1
			//
			this.Toolbar1.CommandManager = this.uiCommandManager1;
			this.Toolbar1.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
				this.mnuProjectNew2,
				this.mnuProjectOpen2,
				this.mnuProjectSave2,
				this.mnuProjectEdit2,
				this.Separator11,
				this.mnuDupeSearch2,
				this.mnuNormalDesigner2,
				this.Separator14,
				this.mnuEditCopy1,
				this.mnuExport2,
				this.Separator12,
				this.mnuOnlineHelp2});
			this.Toolbar1.CommandsStyle = Janus.Windows.UI.CommandBars.CommandStyle.Image;
			this.Toolbar1.FullRow = true;
			this.Toolbar1.Key = "Toolbar1";
			resources.ApplyResources(this.Toolbar1, "Toolbar1");
			this.Toolbar1.LockCommandBar = Janus.Windows.UI.InheritableBoolean.True;
			this.Toolbar1.Name = "Toolbar1";
			this.Toolbar1.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			//
			//mnuProjectNew2
			//
			this.mnuProjectNew2.Key = "mnuProjectNew";
			this.mnuProjectNew2.Name = "mnuProjectNew2";
			//
			//mnuProjectOpen2
			//
			this.mnuProjectOpen2.Key = "mnuProjectOpen";
			this.mnuProjectOpen2.Name = "mnuProjectOpen2";
			//
			//mnuProjectSave2
			//
			this.mnuProjectSave2.Key = "mnuProjectSave";
			this.mnuProjectSave2.Name = "mnuProjectSave2";
			//
			//mnuProjectEdit2
			//
			this.mnuProjectEdit2.Key = "mnuProjectEdit";
			this.mnuProjectEdit2.Name = "mnuProjectEdit2";
			//
			//Separator11
			//
			this.Separator11.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			this.Separator11.Key = "Separator";
			this.Separator11.Name = "Separator11";
			//
			//mnuDupeSearch2
			//
			this.mnuDupeSearch2.Key = "mnuDupeSearch";
			this.mnuDupeSearch2.Name = "mnuDupeSearch2";
			//
			//mnuNormalDesigner2
			//
			this.mnuNormalDesigner2.Key = "mnuNormalDesigner";
			this.mnuNormalDesigner2.Name = "mnuNormalDesigner2";
			//
			//Separator14
			//
			this.Separator14.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			this.Separator14.Key = "Separator";
			this.Separator14.Name = "Separator14";
			//
			//mnuEditCopy1
			//
			this.mnuEditCopy1.Key = "mnuEditCopy";
			this.mnuEditCopy1.Name = "mnuEditCopy1";
			//
			//mnuExport2
			//
			this.mnuExport2.Key = "mnuExport";
			this.mnuExport2.Name = "mnuExport2";
			//
			//Separator12
			//
			this.Separator12.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			this.Separator12.Key = "Separator";
			this.Separator12.Name = "Separator12";
			//
			//mnuOnlineHelp2
			//
			this.mnuOnlineHelp2.Key = "mnuOnlineHelp";
			this.mnuOnlineHelp2.Name = "mnuOnlineHelp2";
			this.mnuFile.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
				this.mnuProjectNew1,
				this.mnuProjectOpen1,
				this.Separator1,
				this.mnuProjectSave1,
				this.mnuProjectSaveAs1,
				this.Separator2,
				this.mnuProjectEdit1,
				this.mnuProjectClose1,
				this.Separator3,
				this.mnuExit1});
			this.mnuFile.Key = "mnuFile";
			this.mnuFile.Name = "mnuFile";
			resources.ApplyResources(this.mnuFile, "mnuFile");
			//
			//mnuProjectNew1
			//
			this.mnuProjectNew1.Key = "mnuProjectNew";
			this.mnuProjectNew1.Name = "mnuProjectNew1";
			//
			//mnuProjectOpen1
			//
			this.mnuProjectOpen1.Key = "mnuProjectOpen";
			this.mnuProjectOpen1.Name = "mnuProjectOpen1";
			//
			//Separator1
			//
			this.Separator1.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			this.Separator1.Key = "Separator";
			this.Separator1.Name = "Separator1";
			//
			//mnuProjectSave1
			//
			this.mnuProjectSave1.Key = "mnuProjectSave";
			this.mnuProjectSave1.Name = "mnuProjectSave1";
			//
			//mnuProjectSaveAs1
			//
			this.mnuProjectSaveAs1.Key = "mnuProjectSaveAs";
			this.mnuProjectSaveAs1.Name = "mnuProjectSaveAs1";
			//
			//Separator2
			//
			this.Separator2.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			this.Separator2.Key = "Separator";
			this.Separator2.Name = "Separator2";
			//
			//mnuProjectEdit1
			//
			this.mnuProjectEdit1.Key = "mnuProjectEdit";
			this.mnuProjectEdit1.Name = "mnuProjectEdit1";
			//
			//mnuProjectClose1
			//
			this.mnuProjectClose1.Key = "mnuProjectClose";
			this.mnuProjectClose1.Name = "mnuProjectClose1";
			//
			//Separator3
			//
			this.Separator3.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			this.Separator3.Key = "Separator";
			this.Separator3.Name = "Separator3";
			//
			//mnuExit1
			//
			this.mnuExit1.Key = "mnuExit";
			this.mnuExit1.Name = "mnuExit1";
			this.mnuView.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
				this.mnuRequeryDatabase1,
				this.Separator15,
				this.mnuSelectAll1,
				this.mnuSelectInvert1,
				this.Separator4,
				this.mnuSelectColumns1,
				this.Separator5,
				this.mnuPrint1,
				this.mnuExport1});
			this.mnuView.Key = "mnuView";
			this.mnuView.Name = "mnuView";
			resources.ApplyResources(this.mnuView, "mnuView");
			//
			//mnuRequeryDatabase1
			//
			this.mnuRequeryDatabase1.Key = "mnuRequeryDatabase";
			this.mnuRequeryDatabase1.Name = "mnuRequeryDatabase1";
			//
			//Separator15
			//
			this.Separator15.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			this.Separator15.Key = "Separator";
			this.Separator15.Name = "Separator15";
			//
			//mnuSelectAll1
			//
			this.mnuSelectAll1.Key = "mnuSelectAll";
			this.mnuSelectAll1.Name = "mnuSelectAll1";
			//
			//mnuSelectInvert1
			//
			this.mnuSelectInvert1.Key = "mnuSelectInvert";
			this.mnuSelectInvert1.Name = "mnuSelectInvert1";
			//
			//Separator4
			//
			this.Separator4.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			this.Separator4.Key = "Separator";
			this.Separator4.Name = "Separator4";
			//
			//mnuSelectColumns1
			//
			this.mnuSelectColumns1.Key = "mnuSelectColumns";
			this.mnuSelectColumns1.Name = "mnuSelectColumns1";
			//
			//Separator5
			//
			this.Separator5.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			this.Separator5.Key = "Separator";
			this.Separator5.Name = "Separator5";
			//
			//mnuPrint1
			//
			this.mnuPrint1.Key = "mnuPrint";
			this.mnuPrint1.Name = "mnuPrint1";
			//
			//mnuExport1
			//
			this.mnuExport1.Key = "mnuExport";
			this.mnuExport1.Name = "mnuExport1";
			this.mnuDupes.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
				this.mnuDupeSearch1,
				this.Separator6,
				this.mnuDeleteChecked1,
				this.Separator16,
				this.mnuDeleteList1,
				this.mnuDeleteDupes1,
				this.Separator7,
				this.mnuCleanResult1,
				this.Separator8,
				this.mnuFuzzyMerge1,
				this.mnuNegativeMatch1,
				this.mnuPositiveMatch1,
				this.Separator17,
				this.mnuFuzzyMatch1});
			this.mnuDupes.Key = "mnuDupes";
			this.mnuDupes.Name = "mnuDupes";
			resources.ApplyResources(this.mnuDupes, "mnuDupes");
			//
			//mnuDupeSearch1
			//
			this.mnuDupeSearch1.Key = "mnuDupeSearch";
			this.mnuDupeSearch1.Name = "mnuDupeSearch1";
			//
			//Separator6
			//
			this.Separator6.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			this.Separator6.Key = "Separator";
			this.Separator6.Name = "Separator6";
			//
			//mnuDeleteChecked1
			//
			this.mnuDeleteChecked1.Key = "mnuDeleteChecked";
			this.mnuDeleteChecked1.Name = "mnuDeleteChecked1";

			this.Separator16.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			this.Separator16.Key = "Separator";
			this.Separator16.Name = "Separator16";
			//
			//mnuDeleteList1
			//
			this.mnuDeleteList1.Key = "mnuDeleteList";
			this.mnuDeleteList1.Name = "mnuDeleteList1";
			//
			//mnuDeleteDupes1
			//
			this.mnuDeleteDupes1.Key = "mnuDeleteDupes";
			this.mnuDeleteDupes1.Name = "mnuDeleteDupes1";
			//
			//Separator7
			//
			this.Separator7.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			this.Separator7.Key = "Separator";
			this.Separator7.Name = "Separator7";
			//
			//mnuCleanResult1
			//
			this.mnuCleanResult1.Key = "mnuCleanResult";
			this.mnuCleanResult1.Name = "mnuCleanResult1";
			//
			//Separator8
			//
			this.Separator8.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			this.Separator8.Key = "Separator";
			this.Separator8.Name = "Separator8";
			//
			//mnuFuzzyMerge1
			//
			this.mnuFuzzyMerge1.Key = "mnuFuzzyMerge";
			this.mnuFuzzyMerge1.Name = "mnuFuzzyMerge1";

			this.mnuNegativeMatch1.Key = "mnuNegativeMatch";
			this.mnuNegativeMatch1.Name = "mnuNegativeMatch1";

			this.mnuPositiveMatch1.Key = "mnuPositiveMatch";
			this.mnuPositiveMatch1.Name = "mnuPositiveMatch1";

			this.Separator17.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			this.Separator17.Key = "Separator";
			this.Separator17.Name = "Separator17";
			//
			//mnuFuzzyMatch1
			//
			this.mnuFuzzyMatch1.Key = "mnuFuzzyMatch";
			this.mnuFuzzyMatch1.Name = "mnuFuzzyMatch1";
			this.mnuReview.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
				this.mnuUnassign1,
				this.Separator9,
				this.mnuDeleteRecord1});
			this.mnuReview.Key = "mnuReview";
			this.mnuReview.Name = "mnuReview";
			resources.ApplyResources(this.mnuReview, "mnuReview");
			//
			//mnuUnassign1
			//
			this.mnuUnassign1.Key = "mnuUnassign";
			this.mnuUnassign1.Name = "mnuUnassign1";
			//
			//Separator9
			//
			this.Separator9.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			this.Separator9.Key = "Separator";
			this.Separator9.Name = "Separator9";
			//
			//mnuDeleteRecord1
			//
			this.mnuDeleteRecord1.Key = "mnuDeleteRecord";
			this.mnuDeleteRecord1.Name = "mnuDeleteRecord1";
			this.mnuExtras.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
				this.mnuNormalDesigner1,
				this.Separator13,
				this.mnuLanguage1,
				this.mnuGUIStyles1,
				this.Separator18,
				this.mnuRegister1});
			this.mnuExtras.Key = "mnuExtras";
			this.mnuExtras.Name = "mnuExtras";
			resources.ApplyResources(this.mnuExtras, "mnuExtras");
			//
			//mnuNormalDesigner1
			//
			this.mnuNormalDesigner1.Key = "mnuNormalDesigner";
			this.mnuNormalDesigner1.Name = "mnuNormalDesigner1";
			//
			//Separator13
			//
			this.Separator13.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			this.Separator13.Key = "Separator";
			this.Separator13.Name = "Separator13";
			//
			//mnuLanguage1
			//
			this.mnuLanguage1.Key = "mnuLanguage";
			this.mnuLanguage1.Name = "mnuLanguage1";

			this.mnuGUIStyles1.Key = "mnuGUIStyles";
			this.mnuGUIStyles1.Name = "mnuGUIStyles1";

			this.Separator18.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			this.Separator18.Key = "Separator";
			this.Separator18.Name = "Separator18";
			//
			//mnuRegister1
			//
			this.mnuRegister1.Key = "mnuRegister";
			this.mnuRegister1.Name = "mnuRegister1";
			this.mnuHelp.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
				this.mnuOnlineHelp1,
				this.Separator10,
				this.mnuWebsite1,
				this.mnuAbout1});
			this.mnuHelp.Key = "mnuHelp";
			this.mnuHelp.Name = "mnuHelp";
			resources.ApplyResources(this.mnuHelp, "mnuHelp");
			//
			//mnuOnlineHelp1
			//
			this.mnuOnlineHelp1.Key = "mnuOnlineHelp";
			this.mnuOnlineHelp1.Name = "mnuOnlineHelp1";
			//
			//Separator10
			//
			this.Separator10.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			this.Separator10.Key = "Separator";
			this.Separator10.Name = "Separator10";
			//
			//mnuWebsite1
			//
			this.mnuWebsite1.Key = "mnuWebsite";
			this.mnuWebsite1.Name = "mnuWebsite1";
			//
			//mnuAbout1
			//
			this.mnuAbout1.Key = "mnuAbout";
			this.mnuAbout1.Name = "mnuAbout1";
			//
			//mnuProjectNew
			//
			resources.ApplyResources(this.mnuProjectNew, "mnuProjectNew");
			this.mnuProjectNew.Key = "mnuProjectNew";
			this.mnuProjectNew.Name = "mnuProjectNew";
			this.mnuProjectNew.Click += mnuProjectNew_Click;
			//
			//mnuProjectOpen
			//
			resources.ApplyResources(this.mnuProjectOpen, "mnuProjectOpen");
			this.mnuProjectOpen.Key = "mnuProjectOpen";
			this.mnuProjectOpen.Name = "mnuProjectOpen";
			this.mnuProjectOpen.Click += mnuProjectOpen_Click;
			//
			//mnuProjectSave
			//
			resources.ApplyResources(this.mnuProjectSave, "mnuProjectSave");
			this.mnuProjectSave.Key = "mnuProjectSave";
			this.mnuProjectSave.Name = "mnuProjectSave";
			this.mnuProjectSave.Click += mnuProjectSave_Click;
			//
			//mnuProjectSaveAs
			//
			this.mnuProjectSaveAs.Key = "mnuProjectSaveAs";
			this.mnuProjectSaveAs.Name = "mnuProjectSaveAs";
			resources.ApplyResources(this.mnuProjectSaveAs, "mnuProjectSaveAs");
			this.mnuProjectSaveAs.Click += mnuProjectSaveAs_Click;
			//
			//mnuProjectEdit
			//
			resources.ApplyResources(this.mnuProjectEdit, "mnuProjectEdit");
			this.mnuProjectEdit.Key = "mnuProjectEdit";
			this.mnuProjectEdit.Name = "mnuProjectEdit";
			this.mnuProjectEdit.Click += mnuProjectEdit_Click;
			//
			//mnuProjectClose
			//
			this.mnuProjectClose.Key = "mnuProjectClose";
			this.mnuProjectClose.Name = "mnuProjectClose";
			resources.ApplyResources(this.mnuProjectClose, "mnuProjectClose");
			this.mnuProjectClose.Click += mnuProjectClose_Click;
			//
			//mnuExit
			//
			this.mnuExit.Key = "mnuExit";
			this.mnuExit.Name = "mnuExit";
			resources.ApplyResources(this.mnuExit, "mnuExit");
			this.mnuExit.Click += mnuExit_Click;
			//
			//mnuSelectAll
			//
			this.mnuSelectAll.Key = "mnuSelectAll";
			this.mnuSelectAll.Name = "mnuSelectAll";
			resources.ApplyResources(this.mnuSelectAll, "mnuSelectAll");
			this.mnuSelectAll.Click += mnuSelectAll_Click;
			//
			//mnuSelectInvert
			//
			this.mnuSelectInvert.Key = "mnuSelectInvert";
			this.mnuSelectInvert.Name = "mnuSelectInvert";
			resources.ApplyResources(this.mnuSelectInvert, "mnuSelectInvert");
			this.mnuSelectInvert.Click += mnuSelectInvert_Click;
			//
			//mnuSelectColumns
			//
			resources.ApplyResources(this.mnuSelectColumns, "mnuSelectColumns");
			this.mnuSelectColumns.Key = "mnuSelectColumns";
			this.mnuSelectColumns.Name = "mnuSelectColumns";
			this.mnuSelectColumns.Click += mnuSelectColumns_Click;
			//
			//mnuPrint
			//
			resources.ApplyResources(this.mnuPrint, "mnuPrint");
			this.mnuPrint.Key = "mnuPrint";
			this.mnuPrint.Name = "mnuPrint";
			this.mnuPrint.Click += mnuPrint_Click;
			//
			//mnuExport
			//
			resources.ApplyResources(this.mnuExport, "mnuExport");
			this.mnuExport.Key = "mnuExport";
			this.mnuExport.Name = "mnuExport";
			this.mnuExport.Click += mnuExport_Click;
			//
			//mnuDupeSearch
			//
			resources.ApplyResources(this.mnuDupeSearch, "mnuDupeSearch");
			this.mnuDupeSearch.Key = "mnuDupeSearch";
			this.mnuDupeSearch.Name = "mnuDupeSearch";
			this.mnuDupeSearch.Click += mnuDupeSearch_Click;
			//
			//mnuDeleteList
			//
			this.mnuDeleteList.Key = "mnuDeleteList";
			this.mnuDeleteList.Name = "mnuDeleteList";
			resources.ApplyResources(this.mnuDeleteList, "mnuDeleteList");
			this.mnuDeleteList.Click += mnuDeleteList_Click;
			//
			//mnuDeleteDupes
			//
			this.mnuDeleteDupes.Key = "mnuDeleteDupes";
			this.mnuDeleteDupes.Name = "mnuDeleteDupes";
			resources.ApplyResources(this.mnuDeleteDupes, "mnuDeleteDupes");
			this.mnuDeleteDupes.Click += mnuDeleteDupes_Click;
			//
			//mnuCleanResult
			//
			this.mnuCleanResult.Key = "mnuCleanResult";
			this.mnuCleanResult.Name = "mnuCleanResult";
			resources.ApplyResources(this.mnuCleanResult, "mnuCleanResult");
			this.mnuCleanResult.Click += mnuCleanResult_Click;
			//
			//mnuFuzzyMerge
			//
			resources.ApplyResources(this.mnuFuzzyMerge, "mnuFuzzyMerge");
			this.mnuFuzzyMerge.Key = "mnuFuzzyMerge";
			this.mnuFuzzyMerge.Name = "mnuFuzzyMerge";
			this.mnuFuzzyMerge.Click += mnuFuzzyMerge_Click;
			//
			//mnuFuzzyMatch
			//
			resources.ApplyResources(this.mnuFuzzyMatch, "mnuFuzzyMatch");
			this.mnuFuzzyMatch.Key = "mnuFuzzyMatch";
			this.mnuFuzzyMatch.Name = "mnuFuzzyMatch";
			this.mnuFuzzyMatch.Click += mnuFuzzyMatch_Click;
			//
			//mnuUnassign
			//
			resources.ApplyResources(this.mnuUnassign, "mnuUnassign");
			this.mnuUnassign.Key = "mnuUnassign";
			this.mnuUnassign.Name = "mnuUnassign";
			this.mnuUnassign.Click += mnuUnassign_Click;
			//
			//mnuDeleteRecord
			//
			resources.ApplyResources(this.mnuDeleteRecord, "mnuDeleteRecord");
			this.mnuDeleteRecord.Key = "mnuDeleteRecord";
			this.mnuDeleteRecord.Name = "mnuDeleteRecord";
			this.mnuDeleteRecord.Click += mnuDeleteRecord_Click;
			//
			//mnuOptions
			//
			this.mnuOptions.Key = "mnuOptions";
			this.mnuOptions.Name = "mnuOptions";
			resources.ApplyResources(this.mnuOptions, "mnuOptions");
			this.mnuOptions.Click += mnuOptions_Click;
			//
			//mnuOnlineHelp
			//
			resources.ApplyResources(this.mnuOnlineHelp, "mnuOnlineHelp");
			this.mnuOnlineHelp.Key = "mnuOnlineHelp";
			this.mnuOnlineHelp.Name = "mnuOnlineHelp";
			this.mnuOnlineHelp.Click += mnuOnlineHelp_Click;
			//
			//mnuWebsite
			//
			this.mnuWebsite.Key = "mnuWebsite";
			this.mnuWebsite.Name = "mnuWebsite";
			resources.ApplyResources(this.mnuWebsite, "mnuWebsite");
			this.mnuWebsite.Click += mnuWebsite_Click;
			//
			//mnuAbout
			//
			this.mnuAbout.Key = "mnuAbout";
			this.mnuAbout.Name = "mnuAbout";
			resources.ApplyResources(this.mnuAbout, "mnuAbout");
			this.mnuAbout.Click += mnuAbout_Click;
			//
			//mnuNormalDesigner
			//
			resources.ApplyResources(this.mnuNormalDesigner, "mnuNormalDesigner");
			this.mnuNormalDesigner.Key = "mnuNormalDesigner";
			this.mnuNormalDesigner.Name = "mnuNormalDesigner";
			this.mnuNormalDesigner.Click += mnuNormalDesigner_Click;
			//
			//mnuRegister
			//
			this.mnuRegister.Key = "mnuRegister";
			this.mnuRegister.Name = "mnuRegister";
			resources.ApplyResources(this.mnuRegister, "mnuRegister");
			this.mnuRegister.Click += mnuRegister_Click;
			//
			//mnuLanguage
			//
			this.mnuLanguage.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
				this.mnuLanguageGerman1,
				this.mnuLanguageEnglisch1});
			this.mnuLanguage.Key = "mnuLanguage";
			this.mnuLanguage.Name = "mnuLanguage";
			resources.ApplyResources(this.mnuLanguage, "mnuLanguage");
			//
			//mnuLanguageGerman1
			//
			this.mnuLanguageGerman1.Key = "mnuLanguageGerman";
			this.mnuLanguageGerman1.Name = "mnuLanguageGerman1";
			//
			//mnuLanguageEnglisch1
			//
			this.mnuLanguageEnglisch1.Key = "mnuLanguageEnglish";
			this.mnuLanguageEnglisch1.Name = "mnuLanguageEnglisch1";
			//
			//mnuLanguageGerman
			//
			this.mnuLanguageGerman.Checked = Janus.Windows.UI.InheritableBoolean.False;
			this.mnuLanguageGerman.CommandType = Janus.Windows.UI.CommandBars.CommandType.Check;
			this.mnuLanguageGerman.Key = "mnuLanguageGerman";
			this.mnuLanguageGerman.Name = "mnuLanguageGerman";
			resources.ApplyResources(this.mnuLanguageGerman, "mnuLanguageGerman");
			this.mnuLanguageGerman.Click += mnuLanguageGerman_Click;
			//
			//mnuLanguageEnglish
			//
			this.mnuLanguageEnglish.CommandType = Janus.Windows.UI.CommandBars.CommandType.Check;
			this.mnuLanguageEnglish.Key = "mnuLanguageEnglish";
			this.mnuLanguageEnglish.Name = "mnuLanguageEnglish";
			resources.ApplyResources(this.mnuLanguageEnglish, "mnuLanguageEnglish");
			this.mnuLanguageEnglish.Click += mnuLanguageEnglish_Click;
			//
			//mnuRequeryDatabase
			//
			resources.ApplyResources(this.mnuRequeryDatabase, "mnuRequeryDatabase");
			this.mnuRequeryDatabase.Key = "mnuRequeryDatabase";
			this.mnuRequeryDatabase.Name = "mnuRequeryDatabase";
			this.mnuRequeryDatabase.Click += mnuRequeryDatabase_Click;
			//
			//mnuDeleteChecked
			//
			this.mnuDeleteChecked.Key = "mnuDeleteChecked";
			this.mnuDeleteChecked.Name = "mnuDeleteChecked";
			resources.ApplyResources(this.mnuDeleteChecked, "mnuDeleteChecked");
			this.mnuDeleteChecked.Click += mnuDeleteChecked_Click;
			//
			//mnuNegativeMatch
			//
			this.mnuNegativeMatch.Key = "mnuNegativeMatch";
			this.mnuNegativeMatch.Name = "mnuNegativeMatch";
			resources.ApplyResources(this.mnuNegativeMatch, "mnuNegativeMatch");
			this.mnuNegativeMatch.Click += mnuNegativeMatch_Click;
			//
			//mnuPositiveMatch
			//
			this.mnuPositiveMatch.Key = "mnuPositiveMatch";
			this.mnuPositiveMatch.Name = "mnuPositiveMatch";
			resources.ApplyResources(this.mnuPositiveMatch, "mnuPositiveMatch");
			this.mnuPositiveMatch.Click += mnuPositiveMatch_Click;
			//
			//mnuGUIStyles
			//
			this.mnuGUIStyles.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
				this.mnuGUIStandard1,
				this.mnuGUIStudio1,
				this.mnuGUIXP1,
				this.mnuGUIVista1});
			this.mnuGUIStyles.Key = "mnuGUIStyles";
			this.mnuGUIStyles.Name = "mnuGUIStyles";
			resources.ApplyResources(this.mnuGUIStyles, "mnuGUIStyles");
			//
			//mnuGUIStandard1
			//
			this.mnuGUIStandard1.Key = "mnuGUIStandard";
			this.mnuGUIStandard1.Name = "mnuGUIStandard1";
			//
			//mnuGUIStudio1
			//
			this.mnuGUIStudio1.Key = "mnuGUIStudio";
			this.mnuGUIStudio1.Name = "mnuGUIStudio1";
			//
			//mnuGUIXP1
			//
			this.mnuGUIXP1.Key = "mnuGUIXP";
			this.mnuGUIXP1.Name = "mnuGUIXP1";
			//
			//mnuGUIVista1
			//
			this.mnuGUIVista1.Key = "mnuGUIVista";
			this.mnuGUIVista1.Name = "mnuGUIVista1";
			//
			//mnuGUIStandard
			//
			this.mnuGUIStandard.Key = "mnuGUIStandard";
			this.mnuGUIStandard.Name = "mnuGUIStandard";
			resources.ApplyResources(this.mnuGUIStandard, "mnuGUIStandard");
			this.mnuGUIStandard.Click += mnuGUIStandard_Click;
			//
			//mnuGUIStudio
			//
			this.mnuGUIStudio.Key = "mnuGUIStudio";
			this.mnuGUIStudio.Name = "mnuGUIStudio";
			resources.ApplyResources(this.mnuGUIStudio, "mnuGUIStudio");
			this.mnuGUIStudio.Click += mnuGUIStudio_Click;
			//
			//mnuGUIXP
			//
			this.mnuGUIXP.Key = "mnuGUIXP";
			this.mnuGUIXP.Name = "mnuGUIXP";
			resources.ApplyResources(this.mnuGUIXP, "mnuGUIXP");
			this.mnuGUIXP.Click += mnuGUIXP_Click;
			//
			//mnuGUIVista
			//
			this.mnuGUIVista.Key = "mnuGUIVista";
			this.mnuGUIVista.Name = "mnuGUIVista";
			resources.ApplyResources(this.mnuGUIVista, "mnuGUIVista");
			this.mnuGUIVista.Click += mnuGUIVista_Click;
			//
			//mnuEditCopy
			//
			resources.ApplyResources(this.mnuEditCopy, "mnuEditCopy");
			this.mnuEditCopy.Key = "mnuEditCopy";
			this.mnuEditCopy.Name = "mnuEditCopy";
			this.mnuEditCopy.Click += mnuEditCopy_Click;
			//
			//mnuCheckAll
			//
			this.mnuCheckAll.Key = "mnuCheckAll";
			this.mnuCheckAll.Name = "mnuCheckAll";
			resources.ApplyResources(this.mnuCheckAll, "mnuCheckAll");
			this.mnuCheckAll.Click += mnuCheckAll_Click;
			//
			//mnuUncheckAll
			//
			this.mnuUncheckAll.Key = "mnuUncheckAll";
			this.mnuUncheckAll.Name = "mnuUncheckAll";
			resources.ApplyResources(this.mnuUncheckAll, "mnuUncheckAll");
			this.mnuUncheckAll.Click += mnuUncheckAll_Click;
			//
			//ctxDupes
			//
			this.ctxDupes.CommandManager = this.uiCommandManager1;
			this.ctxDupes.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
				this.mnuUnassign2,
				this.mnuDeleteRecord2,
				this.Separator19,
				this.mnuCheckAll1,
				this.mnuUncheckAll1});
			this.ctxDupes.Key = "ctxDupes";
			//
			//mnuUnassign2
			//
			this.mnuUnassign2.Key = "mnuUnassign";
			this.mnuUnassign2.Name = "mnuUnassign2";
			//
			//mnuDeleteRecord2
			//
			this.mnuDeleteRecord2.Key = "mnuDeleteRecord";
			this.mnuDeleteRecord2.Name = "mnuDeleteRecord2";
			//
			//Separator19
			//
			this.Separator19.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			this.Separator19.Key = "Separator";
			this.Separator19.Name = "Separator19";
			//
			//mnuCheckAll1
			//
			this.mnuCheckAll1.Key = "mnuCheckAll";
			this.mnuCheckAll1.Name = "mnuCheckAll1";
			//
			//mnuUncheckAll1
			//
			this.mnuUncheckAll1.Key = "mnuUncheckAll";
			this.mnuUncheckAll1.Name = "mnuUncheckAll1";
			//
			//LeftRebar1
			//
			this.LeftRebar1.CommandManager = this.uiCommandManager1;
			resources.ApplyResources(this.LeftRebar1, "LeftRebar1");
			this.LeftRebar1.Name = "LeftRebar1";
			//
			//RightRebar1
			//
			this.RightRebar1.CommandManager = this.uiCommandManager1;
			resources.ApplyResources(this.RightRebar1, "RightRebar1");
			this.RightRebar1.Name = "RightRebar1";
			//
			//TopRebar1
			//
			this.TopRebar1.CommandBars.AddRange(new Janus.Windows.UI.CommandBars.UICommandBar[] {
				this.MainMenu,
				this.Toolbar1});
			this.TopRebar1.CommandManager = this.uiCommandManager1;
			this.TopRebar1.Controls.Add(this.MainMenu);
			this.TopRebar1.Controls.Add(this.Toolbar1);
			resources.ApplyResources(this.TopRebar1, "TopRebar1");
			this.TopRebar1.Name = "TopRebar1";
			//
			//imlDupeGrid
			//
			this.imlDupeGrid.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlDupeGrid.ImageStream")));
			this.imlDupeGrid.TransparentColor = System.Drawing.Color.Transparent;
			this.imlDupeGrid.Images.SetKeyName(0, "icoDelete");
			//
			//tmr_close
			//
			this.tmr_close.Interval = 500;
			this.tmr_close.Tick += tmr_close_Tick;
			//
			//timer_startup
			//
			this.timer_startup.Interval = 250;
			this.timer_startup.Tick += timer_startup_Tick;
			//
			//frmMain
			//
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.uiPanel3);
			this.Controls.Add(this.uiPanel0);
			this.Controls.Add(this.TopRebar1);
			this.Controls.Add(this.StatusBar1);
			this.KeyPreview = true;
			this.Name = "frmMain";
			this.Load += frmMain_Load;
			this.Activated += frmMain_Activated;
			this.FormClosing += frmMain_FormClosing;
			this.KeyDown += frmMain_KeyDown;
			((System.ComponentModel.ISupportInitialize)(this.uiPanelManager1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.uiPanel0)).EndInit();
			this.uiPanel0.ResumeLayout(false);
			this.uiPanel0Container.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.explorerBar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.uiPanel3)).EndInit();
			this.uiPanel3.ResumeLayout(false);
			this.uiPanel3Container.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tabMain)).EndInit();
			this.tabMain.ResumeLayout(false);
			this.uiTabPage1.ResumeLayout(false);
			this.uiTabPage2.ResumeLayout(false);
			this.uiTabPage3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.uiCommandManager1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.BottomRebar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.MainMenu)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Toolbar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ctxDupes)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.LeftRebar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RightRebar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.TopRebar1)).EndInit();
			this.TopRebar1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Chooses the root folder for projects and for the last import mapping: a FuzzyDupes
		/// folder inside the user's personal documents folder, or the program folder when the
		/// personal folder is missing. Returns false only when the documents subfolder cannot be
		/// created; ApplicationRoot is then left unchanged.
		/// </summary>
		private bool InitProgramFolders()
		{
			string PersonalDir = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);

			if (KS.Common.HelperFunctions.DirExists(PersonalDir)) {
				PersonalDir = KS.Common.Strings.BackSlash(PersonalDir, true) + "FuzzyDupes";
				if (!Helpers.MakeDir(PersonalDir)) {
					return false;
				}
			} else {
				// Fallback when there is no personal folder. No folder is created in this case.
				PersonalDir = KS.Common.Strings.ApplicationPath(true);
			}

			// The root is stored through the same BackSlash call, and callers append names such as
			// Projects or LastImport.imp directly to it.
			modGlobal.ApplicationRoot = KS.Common.Strings.BackSlash(PersonalDir, true);

			return true;
		}

		#region "GUI"

		/// <summary>
		/// Starts true, matching the enabled form after construction. The first EnableGUI(true) is
		/// therefore skipped and the first EnableGUI(false) takes effect.
		/// </summary>
		private bool LastEnableGUI = true;
		/// <summary>
		/// -1 lies outside 0 to 100, so the first ShowProgress call always updates the bar, even
		/// for 0. After a run ends at 100 the value stays 100, and the next run's first value below
		/// 100 is processed again.
		/// </summary>
		private int LastProgressValue = -1;

		/// <summary>
		/// Builds the four colour schemes the style menu can choose from (Standard, XP, Studio and
		/// Vista), then applies the saved style before the form is registered with the style
		/// manager.
		/// </summary>
		public frmMain() : base()
		{
			InitializeComponent();

			// Layout stays suspended while the schemes change and is resumed at the end of the
			// constructor.
			SuspendLayout();
			// The default scheme is cleared before the list is rebuilt. SetGUIStyle then selects
			// one of the names added here, and unknown names fall back to Vista.
			VisualStyleManager1.DefaultColorScheme = "";
			VisualStyleManager1.ColorSchemes.Clear();

			// One variable is reused. Each scheme object is added to the collection before the
			// next one is created.
			Janus.Windows.Common.JanusColorScheme scheme = null;

			// einfachstes GUI
			scheme = new Janus.Windows.Common.JanusColorScheme("Standard");
			scheme.VisualStyle = Janus.Windows.Common.VisualStyle.Standard;
			scheme.UseThemes = true;
			VisualStyleManager1.ColorSchemes.Add(scheme);

			// XP mit dem mittligen grau
			scheme = new Janus.Windows.Common.JanusColorScheme("XP");
			scheme.VisualStyle = Janus.Windows.Common.VisualStyle.Office2003;
			scheme.UseThemes = true;
			VisualStyleManager1.ColorSchemes.Add(scheme);

			scheme = new Janus.Windows.Common.JanusColorScheme("Studio");
			scheme.VisualStyle = Janus.Windows.Common.VisualStyle.Office2007;
			scheme.UseThemes = true;
			VisualStyleManager1.ColorSchemes.Add(scheme);

			scheme = new Janus.Windows.Common.JanusColorScheme("Vista");
			scheme.VisualStyle = Janus.Windows.Common.VisualStyle.VistaAero;
			scheme.Office2007ColorScheme = Janus.Windows.Common.Office2007ColorScheme.Blue;
			// Also sets the global Office 2007 colour scheme, so that controls created later
			// follow it as well.
			Janus.Windows.Common.VisualStyleManager.DefaultOffice2007ColorScheme = Janus.Windows.Common.Office2007ColorScheme.Blue;
			scheme.UseThemes = true;
			VisualStyleManager1.ColorSchemes.Add(scheme);

			// Reads the saved style, with Vista as the default. SetGUIStyle writes the name back,
			// so the setting exists after the first run.
			modGlobal.CurrentGUIStyle = KS.Common.Strings.GetSafeString(modGlobal.GetMySetting("GUIStyle", "Vista"));
			SetGUIStyle(modGlobal.CurrentGUIStyle);

			// Registered after the style is chosen, so that the form and its children start with
			// the right scheme.
			VisualStyleManager1.AddControl(this, true);

			ResumeLayout();

		}


		#endregion


		#region "EVENTS - FORM EVENTS"

		/// <summary>
		/// Restores window bounds and the row limit, prepares the three grids, creates the projects
		/// folder and the recent list, and wires the project and grid events. It runs before the
		/// first Activated event, so the startup timer fires only after this setup.
		/// </summary>
		private void frmMain_Load(object sender, System.EventArgs e)
		{
			this.Text = modGlobal.DialogTitle;

			// Mainform Position aus der registry holen
			if (KS.Common.Strings.GetSafeBool(modGlobal.GetMySetting("MainMaximized", 0))) {
				// A maximised window ignores the stored bounds. They stay in the settings for the
				// next normal start.
				WindowState = FormWindowState.Maximized;
			} else {
				// Each value falls back to its default when it is missing or not a number. For
				// example, a missing MainWidth gives 800.
				Left = KS.Common.Strings.GetSafeInteger(modGlobal.GetMySetting("MainLeft", 50), 50);
				Top = KS.Common.Strings.GetSafeInteger(modGlobal.GetMySetting("MainTop", 50), 50);
				Width = KS.Common.Strings.GetSafeInteger(modGlobal.GetMySetting("MainWidth", 800), 800);
				Height = KS.Common.Strings.GetSafeInteger(modGlobal.GetMySetting("MainHeight", 600), 600);
			}
			// The row limit is restored before any data is loaded. 0 means no limit, and the
			// operations that need all rows read that value through MaxRecords().
			grdDatabase.MaxRecords = KS.Common.Strings.GetSafeInteger(modGlobal.GetMySetting("MaxRecords", 1000), 1000);

			// Sicherstellen dass das Formular noch auf dem Bildschirm zu sehen ist

			if (Width < 200) {
				// Together with the height check, this stops a stored tiny size from making the
				// window unusable. The position itself is not checked.
				Width = 200;
			}
			if (Height < 160) {
				Height = 160;
			}

			// Must run before the Projects folder check and before the open and save dialogs,
			// which build their paths from ApplicationRoot.
			InitProgramFolders();

			// The list is attached to MainMenu so that its entries reach MainMenu_CommandClick.
			MRU = new clsMRU(MainMenu);

			// All three grids use the window title for their own dialogs.
			grdDatabase.DialogTitle = modGlobal.DialogTitle;
			grdDatabase.TitleVisible = true;
			grdDatabase.Title = Resources.AllRecords;
			grdDatabase.Title2 = Resources.NoTableOpen;

			// These keys belong to the grid control's own toolbar. The table view hides record
			// editing and single-record delete, so data changes only through the delete operations
			// of this form.
			grdDatabase.ToolBar1.Commands["cmdEditRecord"].Visible = Janus.Windows.UI.InheritableBoolean.False;
			grdDatabase.ToolBar1.Commands["cmdNewRecord"].Visible = Janus.Windows.UI.InheritableBoolean.False;
			grdDatabase.ToolBar1.Commands["cmdEditGrid"].Visible = Janus.Windows.UI.InheritableBoolean.False;
			grdDatabase.ToolBar1.Commands["cmdDeleteRecord"].Visible = Janus.Windows.UI.InheritableBoolean.False;
			grdDatabase.ToolBar1.Commands["Separator2"].Visible = Janus.Windows.UI.InheritableBoolean.False;
			grdDatabase.MaxRecordsVisible = false;

			GRDDupes.DialogTitle = modGlobal.DialogTitle;
			GRDDupes.TitleVisible = true;
			GRDDupes.Title = Resources.DuplicateRecords;
			GRDDupes.Title2 = "";
			// The result grids hide requery because their data comes from the engine, not from a
			// query the grid could rerun.
			GRDDupes.ToolBar1.Commands["cmdRequery"].Visible = Janus.Windows.UI.InheritableBoolean.False;
			GRDDupes.ToolBar1.Commands["Separator5"].Visible = Janus.Windows.UI.InheritableBoolean.False;

			GRDDupes.ToolBar1.Commands["cmdEditRecord"].Visible = Janus.Windows.UI.InheritableBoolean.False;
			GRDDupes.ToolBar1.Commands["cmdNewRecord"].Visible = Janus.Windows.UI.InheritableBoolean.False;
			GRDDupes.ToolBar1.Commands["cmdEditGrid"].Visible = Janus.Windows.UI.InheritableBoolean.False;
			GRDDupes.ToolBar1.Commands["cmdDeleteRecord"].Visible = Janus.Windows.UI.InheritableBoolean.False;
			GRDDupes.ToolBar1.Commands["Separator2"].Visible = Janus.Windows.UI.InheritableBoolean.False;

			// Only the results grid shows the filter button.
			GRDDupes.cmdFilter.Visible = Janus.Windows.UI.InheritableBoolean.True;
			GRDDupes.MaxRecordsVisible = false;

			// The list grid gets the same toolbar trimming as the results grid.
			grdDeleteList.DialogTitle = modGlobal.DialogTitle;
			grdDeleteList.TitleVisible = true;
			grdDeleteList.Title = Resources.DeletionList;
			grdDeleteList.Title2 = "";
			grdDeleteList.ToolBar1.Commands["cmdRequery"].Visible = Janus.Windows.UI.InheritableBoolean.False;
			grdDeleteList.ToolBar1.Commands["Separator5"].Visible = Janus.Windows.UI.InheritableBoolean.False;

			grdDeleteList.ToolBar1.Commands["cmdEditRecord"].Visible = Janus.Windows.UI.InheritableBoolean.False;
			grdDeleteList.ToolBar1.Commands["cmdNewRecord"].Visible = Janus.Windows.UI.InheritableBoolean.False;
			grdDeleteList.ToolBar1.Commands["cmdEditGrid"].Visible = Janus.Windows.UI.InheritableBoolean.False;
			grdDeleteList.ToolBar1.Commands["cmdDeleteRecord"].Visible = Janus.Windows.UI.InheritableBoolean.False;
			this.grdDeleteList.ToolBar1.Commands["Separator2"].Visible = Janus.Windows.UI.InheritableBoolean.False;
			this.grdDeleteList.MaxRecordsVisible = false;

			// The project data object uses the same style manager, so its dialogs match the main
			// window.
			modGlobal.Project.UDB.VisualStyleManager1 = VisualStyleManager1;

			if (!KS.Common.HelperFunctions.DirExists(modGlobal.ApplicationRoot + "Projects")) {
				Helpers.MakeDir(modGlobal.ApplicationRoot + "Projects");
			}

			SetTitle();

			// Shown only now, after the grid is set up, and only on the table grid. Changing the
			// limit raises MaxRecordsChanged, which reloads the table.
			grdDatabase.MaxRecordsVisible = true;
				
			
			// The language check marks follow the UI culture actually running. A change made
			// through ChangeLanguage only takes effect after a restart.
			if (System.Threading.Thread.CurrentThread.CurrentUICulture.Name.StartsWith("de")) 
				mnuLanguageGerman.Checked = modGlobal.JanusBool(true);
			else 
				mnuLanguageEnglish.Checked = modGlobal.JanusBool(true);
			
			// The Esc hint is shown only during a progress run that can be cancelled.
			StatusBar1.Panels["ESC"].Visible = false;
			ShowStatus();
			// The progress panel is hidden after ShowStatus so that the status text is laid out
			// first.
			StatusBar1.Panels["Progress"].Visible = false;

			// Progress and status of the global project go to this form. Project2Cancel starts on
			// that project, so Esc can cancel it.
			SetProjectEventHandlers();

			// All three grids report their copy state to the same handler, which keeps the Copy
			// command aimed at the grid that reported last.
			grdDatabase.UpdateEditMenu += UpdateEditMenu;
			GRDDupes.UpdateEditMenu += UpdateEditMenu;
			grdDeleteList.UpdateEditMenu += UpdateEditMenu;

			// Runs once everything is wired, so the menus match the project state at start.
			EnableControls();
		}

		/// <summary>
		/// Activated fires again each time the window regains focus, hence the flag.
		/// </summary>
		private void frmMain_Activated(object sender, System.EventArgs e)
		{
			// The first activation starts a short timer, so the start checks and dialogs open only
			// after the main window is visible. Later activations do nothing.
			if (!bActivated) {
				bActivated = true;
				timer_startup.Enabled = true;
			}
		}

		/// <summary>
		/// Runs the licence check. For unlicensed copies it either ends the program after a fixed
		/// cutoff date or shows the startup notice.
		/// </summary>
		private void timer_startup_Tick(object sender, System.EventArgs e)
		{
			// Disabled first so that the modal dialogs below cannot lead to a second tick.
			timer_startup.Enabled = false;

			// Registrierung überprüfen
			modLicense.CheckRegistration();

			// Unlicensed copies stop working after a fixed cutoff date, and the return skips the
			// notice below.
			if (!modGlobal.bLicensed) {
				DateTime deadline = new DateTime(2015, 1, 1);
				if (DateTime.Now > deadline) {
					modGlobal.InfoMsgBox("This version is outdated.\r\nPlease download the latest version at\r\nwww.weltadex-software.de");
					// Closing is left to a timer instead of calling Close here, which is still
					// inside the startup tick.
					tmr_close.Enabled = true;
				return;
				}
			}

			// Only unlicensed copies that are not yet past the cutoff reach this block with
			// anything to do.
			if (!modGlobal.bLicensed) {
				// Example: after 4 days with ShowFairSoftwareMsg set to 0, no notice is shown.
				// After 11 days it is shown whatever the setting is.
				bool bShowStartup = false;

				// The notice is shown when the program has run for more than 10 days, or when the
				// setting is not 0. The default of 1 shows it.
				if (modLicense.DaysRun() > 10 || KS.Common.Strings.GetSafeInteger(modGlobal.GetMySetting("ShowFairSoftwareMsg", 1), 1) != 0) {
					bShowStartup = true;
				}
				
	
				if (bShowStartup) {
					// The notice is modal, owned by the main window, and disposed right after it
					// closes.
					var frm = new frmStartupText();
					VisualStyleManager1.AddControl(frm, true);
					frm.ShowDialog(this);
					frm.Dispose();
					frm = null;
				}
			}

		}

		/// <summary>
		/// 0 means no limit. Search, match, merge, in-memory delete and exact match treat any value
		/// above 0 as a sign that the shown table may be incomplete, and reload all rows.
		/// </summary>
		private int MaxRecords() {
			return grdDatabase.MaxRecords;
		}

		/// <summary>
		/// Routes the global project's status and progress events to this form and points Esc at
		/// that project.
		/// </summary>
		private void SetProjectEventHandlers()
		{
			// Removed first, so a project whose handlers are already set gets each only once.
			modGlobal.Project.UDB.ShowStatus -= UDB_ShowStatus;
			modGlobal.Project.UDB.ShowStatus += UDB_ShowStatus;
			modGlobal.Project.UDB.ProgressChange -= UDB_ProgressChange;
			modGlobal.Project.UDB.ProgressChange += UDB_ProgressChange;
			// Every operation that replaces the project or works on a clone must call this again,
			// or Esc and progress would act on an old object.
			Project2Cancel = modGlobal.Project;
		}

		/// <summary>
		/// Relays status text from the project's data layer to the status bar.
		/// </summary>
		private void UDB_ShowStatus(string S, bool bWaitCursor)
		{
			ShowStatus(S, bWaitCursor);
		}

		/// <summary>
		/// Relays the data layer's progress through the overload that shows the Esc hint.
		/// </summary>
		private void UDB_ProgressChange(int percentDone)
		{
			ShowProgress(percentDone);
		}

		/// <summary>
		/// Asks to save a dirty project first, then stores the window bounds and the row limit.
		/// </summary>
		private void frmMain_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// When the user cancels saving, closing the form is stopped, and the window position
			// is not stored either.
			if (!AskSaveProjekt()) {
				e.Cancel = true;
				return;
			}

			// Mainform Position in der registry speichern
			if (WindowState != FormWindowState.Minimized && WindowState != FormWindowState.Maximized) {
				// Example: a normal window of 900 by 700 at 60, 40 stores those four values. A
				// maximised window leaves the last normal values as they were.
				modGlobal.SaveMySetting("MainLeft", Left);
				modGlobal.SaveMySetting("MainTop", Top);
				modGlobal.SaveMySetting("MainWidth", Width);
				modGlobal.SaveMySetting("MainHeight", Height);
			}
			if (WindowState == FormWindowState.Maximized) {
				modGlobal.SaveMySetting("MainMaximized", 1);
			} else {
				modGlobal.SaveMySetting("MainMaximized", 0);
			}
			// Saved in any window state, so frmMain_Load restores the limit on the next start.
			modGlobal.SaveMySetting("MaxRecords", grdDatabase.MaxRecords);

			// Hides the window at once, before the base class finishes closing.
			Hide();
		}

		/// <summary>
		/// Used before closing the window or the project, before opening another project, and
		/// before starting a new one.
		/// </summary>
		private bool AskSaveProjekt()
		{
			return AskSaveProjekt(false);
		}

		/// <summary>
		/// Returns true when the caller may go on and false when it must stop. A project that is
		/// not dirty returns true without asking. bNewMode picks the new-project wording and the
		/// save path that goes through the file dialog.
		/// </summary>
		private bool AskSaveProjekt(bool bNewMode)
		{
			DialogResult result = DialogResult.No;

			if (!modGlobal.Project.Dirty) {
				return true;
			}

			// A project with no path can only be saved through the save dialog. It is therefore
			// handled as new, even when the caller passed false.
			bNewMode = bNewMode || modGlobal.Project.ProjPath == "";

			if (bNewMode) {
				result = modGlobal.QuestionMsgBox(Resources.QProjectSaveNew);
			} else {
				result = modGlobal.QuestionMsgBox(Resources.QProjectSaveCurrent);
			}
			// mnuProjectSave_Click sets this flag when its file dialog is cancelled. It is reset
			// before the call, so a Yes answer followed by a cancelled dialog returns false and
			// stops the close or open.
			SaveCancelFlag = false;
			// Yes saves, No goes on without saving, and Cancel stops.
			switch (result) {
				case DialogResult.Yes:
					if (bNewMode) {
						// Called directly with null arguments. The handler does not use them.
						mnuProjectSave_Click(null, null);
						if (!SaveCancelFlag) {
							return true;
						}
						return false;
					} else {
						// A project with a path is saved in place, and the caller goes on only if
						// the save reports success.
						return modGlobal.Project.SaveProject();
					}
				case DialogResult.Cancel:
					return false;
				case DialogResult.No:
					return true;
			}
			// Reached only for a dialog result other than Yes, No or Cancel. It is treated as a
			// cancel.
			return false;
		}

		/// <summary>
		/// Opens the project wizard in new or edit mode. When the wizard confirmed a change to a
		/// project that has data, it reloads that data and offers to save.
		/// </summary>
		private void ProjektWizzard(bool NewMode)
		{
			bool bOK = false;

			//Abfragen, ob das aktuelle noch gespeichert werden soll
			if (NewMode) {
				// Only a new project asks about saving first. Editing works on the current
				// project.
				if (!AskSaveProjekt()) {
					return;
				}
			}

			var frmAssi = new frmProjectWizard();

			VisualStyleManager1.AddControl(frmAssi, true);

			//Das Projekt-Wizzard aufrufen
			frmAssi.NewMode = NewMode;
			frmAssi.ShowDialog(this);

			// Read before Dispose.
			bOK = frmAssi.bOK;

			frmAssi.Dispose();
			frmAssi = null;

			// Repaints the window at once, because the reload below can block the message loop.
			Update();
			// Attached again after the wizard so that the handlers refer to whatever object
			// modGlobal.Project holds now. The remove-then-add in SetProjectEventHandlers keeps
			// each handler single.
			SetProjectEventHandlers();

			//Wenn auf OK geclickt wurde, dann das Projekt neu laden, denn evtl. wurde
			//die Connectionstring oder das Feld für die ID geändert.
			if (bOK && modGlobal.Project.UDB.DS != null && modGlobal.Project.Dirty) {
				Project2Cancel = modGlobal.Project;
				// Reloads with the current row limit, then shows the data with the search state
				// reset.
				modGlobal.Project.ReopenProject(MaxRecords());
				OpenDataGridAll(true);
				modGlobal.Project.SetProjektOpen();
			}

			//Evtl. nachfragen, ob gespeichert werden soll und das nächste Dialog aufrufen.
			if (bOK && modGlobal.Project.Dirty) {
				AskSaveProjekt(NewMode);
				// Results of an earlier search are cleared after any confirmed change, because
				// they refer to the old settings.
				ResetResults();
			}

			SetTitle();
		}

		//Das gesamte DataSet in das DataGrid reinladen.
		private bool OpenDataGridAll(bool ResetSearchResults) {
			// With no table loaded, the grid is cleared and all four states are reset to
			// Uninitialized. UpdateProgramStatus then hides the result tabs.
			if (modGlobal.Project.UDB.DS == null || modGlobal.Project.UDB.DS.Tables.Count < 1) {
				//Falls kein Projekt geöffnet ist, die Anzeige löschen.
				grdDatabase.Title2 = Resources.NoTableOpen;
				// The leading space matches the other status panel texts.
				StatusBar1.Panels["DB"].Text = " " + Resources.NoDataSource;
				grdDatabase.Title3 = "";
				grdDatabase.ClearGrid();
				grdDatabase.Enabled = false;
				EnableControls();

				ProgramState = ProgramStates.Uninitialized;
				ProgramState0 = ProgramStates.Uninitialized;
				ProgramState1 = ProgramStates.Uninitialized;
				ProgramState2 = ProgramStates.Uninitialized;

				return false;
			}
			// Reached only with at least one table loaded.
			grdDatabase.Enabled = true;

			StatusBar1.Panels["DB"].Text = " " + modGlobal.Project.UDB.DBFTypeString;

			ShowStatus(Resources.StatusShowData, true);
			// ShowStatus with the wait cursor comes first, because binding a large table can take
			// a while.
			grdDatabase.SetDataset(modGlobal.Project.UDB.DS);

			grdDatabase.SetSelectable();
			// Requery stays enabled on the table grid, unlike on the result grids.
			grdDatabase.ToolBar1.Commands["cmdRequery"].Enabled = modGlobal.JanusBool(true);

			// Selecting tab 0 may raise SelectedTabChanged when another tab was selected.
			// EnableControls runs again at the end in any case.
			tabMain.SelectedIndex = 0;

			//Title und Database Name in der Tabellenansicht aktualisieren
			grdDatabase.Title = Resources.AllRecords;
			// Title2 and Title3 show the database and table names.
			grdDatabase.Title2 = modGlobal.Project.UDB.dbName;
			grdDatabase.Title3 = modGlobal.Project.UDB.Tablename;

			ShowStatus();
			// Marks the project open before the commands are enabled below.
			modGlobal.Project.SetProjektOpen();

			// A requery passes false and keeps the current search state, so results shown on the
			// other tabs remain valid.
			if (ResetSearchResults) {
				ProgramState = ProgramStates.DatabaseOpen;
				ProgramState0 = ProgramStates.DatabaseOpen;
			}
			EnableControls();


			return true;
		}

		#endregion


		#region "EVENTS - COMMAND BAR EVENTS"

		/// <summary>
		/// Edit mode keeps the current project and skips the save question.
		/// </summary>
		private void mnuProjectEdit_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			ProjektWizzard(false);
		}

		/// <summary>
		/// New mode asks about saving the current project before the wizard opens.
		/// </summary>
		private void mnuProjectNew_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			ProjektWizzard(true);
		}

		/// <summary>
		/// Asks to save, closes the project and clears the result grids. OpenDataGridAll then
		/// clears the table grid and resets every state if no table is left.
		/// </summary>
		private void mnuProjectClose_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			if (!AskSaveProjekt()) {
				return;
			}

			//Projekt schließen
			modGlobal.Project.CloseProject();
			SetTitle();
			ResetResults();
			OpenDataGridAll(true);
			EnableControls();
		}

		/// <summary>
		/// Opens a project file, loads its data with the row limit and adds it to the recent list.
		/// Returns false when the file is missing or the project cannot be opened, and true
		/// otherwise, even when no data could be shown.
		/// </summary>
		private bool OpenProject(string ProjectPath) {
			if (!KS.Common.HelperFunctions.FileExists(ProjectPath)) {
				modGlobal.ErrMsgBox(Resources.ProjectPathNotFound);
				return false;
			}

			// The shared project object is reset and reused. The path must be set before
			// OpenProject runs.
			modGlobal.Project.Reset();
			modGlobal.Project.ProjPath = ProjectPath;

			// Set before the open, so that Esc during a long load cancels this project.
			Project2Cancel = modGlobal.Project;
			if (!modGlobal.Project.OpenProject()) {
				return false;
			}

			// Loads the data, limited to MaxRecords() rows, where 0 loads all of them.
			modGlobal.Project.ReopenProject(MaxRecords());
			// The project is added to the recent list only when its data could actually be shown.
			if (OpenDataGridAll(true)) {
				MRU.AddMRUItem(modGlobal.Project.ProjPath);
			}

			SetTitle();
			ResetResults();

			// Older project files are opened in the wizard right away so that the user can
			// complete the newer settings.
			if (modGlobal.Project.VersionMajor < 5) {
				modGlobal.InfoMsgBox(Resources.UpgradeProjectMsg);
				ProjektWizzard(false);
			}

			return true;
		}

		//Projekt öffnen
		private void mnuProjectOpen_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			string Path = null;

			// Asked before the file dialog, so cancelling the save question leaves the current
			// project open.
			if (!AskSaveProjekt()) {
				return;
			}

			// Starts in the Projects folder created at load and shows only project files.
			// CheckFileExists rejects typed names that do not exist.
			var dlg = new OpenFileDialog();
			dlg.InitialDirectory = modGlobal.ApplicationRoot + "Projects";
			dlg.Title = Resources.OpenProject;
			dlg.Filter = Resources.FuzzyDupesProject + " (*." + modGlobal.PRJExtension + ")|*." + modGlobal.PRJExtension;
			dlg.CheckFileExists = true;
			dlg.Multiselect = false;
			dlg.DereferenceLinks = true;
			dlg.FilterIndex = 1;
			dlg.FileName = "";

			if (dlg.ShowDialog(this) != DialogResult.OK) {
				dlg.Dispose();
				return;
			}

			Path = dlg.FileName;
			dlg.Dispose();

			// Repaints after the dialog closes, before the possibly long load.
			Update();

			OpenProject(Path);

		}

		/// <summary>
		/// Saves under a newly chosen path whether or not the project is dirty, and adds that path
		/// to the recent list.
		/// </summary>
		private void mnuProjectSaveAs_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			string Path = null;
			var dlg = new SaveFileDialog();
			dlg.Title = Resources.SaveProjectAs;
			dlg.InitialDirectory = modGlobal.ApplicationRoot + "Projects";
			dlg.Filter = Resources.FuzzyDupesProject + " (*." + modGlobal.PRJExtension + ")|*." + modGlobal.PRJExtension;
			dlg.FilterIndex = 1;
			// DefaultExt adds the project extension when the user types a name without one.
			dlg.DefaultExt = modGlobal.PRJExtension;
			dlg.FileName = "";

			if (dlg.ShowDialog(this) != DialogResult.OK) {
				dlg.Dispose();
				return;
			}

			Path = dlg.FileName;
			dlg.Dispose();

			Update();

			// The path is changed before saving, so SaveProject writes the new file and the title
			// shows its name.
			modGlobal.Project.ProjPath = Path;
			modGlobal.Project.SaveProject();
			MRU.AddMRUItem(modGlobal.Project.ProjPath);

			SetTitle();
			EnableControls();
		}

		/// <summary>
		/// Saves a dirty project and asks for a path first if it has none. A project that is not
		/// dirty is left alone, even when it has no path.
		/// </summary>
		private void mnuProjectSave_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			if (!modGlobal.Project.Dirty) {
				return;
			}

			if (modGlobal.Project.ProjPath == "") {
				string Path = null;
				// Reset here as well, so that only this dialog's outcome counts.
				SaveCancelFlag = false;

				var dlg = new SaveFileDialog();
				dlg.Title = Resources.SaveProject;
				dlg.InitialDirectory = modGlobal.ApplicationRoot + "Projects";
				dlg.Filter = Resources.FuzzyDupesProject + " (*." + modGlobal.PRJExtension + ")|*." + modGlobal.PRJExtension;
				dlg.FilterIndex = 1;
				dlg.DefaultExt = modGlobal.PRJExtension;
				dlg.FileName = "";

				if (dlg.ShowDialog(this) != DialogResult.OK) {
					// Tells AskSaveProjekt that the user backed out, because this handler cannot
					// return a value.
					SaveCancelFlag = true;
					dlg.Dispose();
					return;
				}

				Path = dlg.FileName;
				dlg.Dispose();

				Update();

				modGlobal.Project.ProjPath = Path;
			}
			
			// Runs for a project that already had a path and for one whose path was just chosen.
			modGlobal.Project.SaveProject();
			MRU.AddMRUItem(modGlobal.Project.ProjPath);

			SetTitle();
			EnableControls();
		}

		/// <summary>
		/// The tab order is fixed: 0 is the table, 1 the search results and 2 the delete or clean
		/// list. Any other index returns null, and callers then do nothing.
		/// </summary>
		private KSGridMain CurrentGrid() {
			switch (tabMain.SelectedIndex) {
				case 0:
					return grdDatabase;
				case 1:
					return GRDDupes;
				case 2:
					return grdDeleteList;
			}
			return null;
		}

		/// <summary>
		/// Empties the result and list grids. The ProgramState fields are left unchanged; callers
		/// reset them through OpenDataGridAll.
		/// </summary>
		private void ResetResults() {
			GRDDupes.ClearGrid();
			grdDeleteList.ClearGrid();
		}

		/// <summary>
		/// Recent entries are added at run time, so they have no Click handler of their own and are
		/// caught here by key.
		/// </summary>
		private void MainMenu_CommandClick(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			// Recent-file entries all share the key "MRU". The file path is stored in the tag.
			switch (e.Command.Key) {
				case "MRU":
					// OpenProject checks that the file still exists and shows an error if it does
					// not.
					OpenProject(e.Command.TagString);
					break;
			}

		}

		/// <summary>
		/// Shows the program name alone when no project is open, the unnamed-project text for a
		/// project never saved, and the project file name otherwise.
		/// </summary>
		private void SetTitle()
		{
			if (!modGlobal.Project.IsProjectOpen) {
				this.Text = modGlobal.DialogTitle;
				return;
			}

			if (modGlobal.Project.ProjPath == "") {
				this.Text = modGlobal.DialogTitle + " - " + Resources.UnnamedProject;
			} else {
				this.Text = modGlobal.DialogTitle + " - " + KS.Common.Strings.GetFilename(modGlobal.Project.ProjPath);
			}
		}

		/// <summary>
		/// Close runs FormClosing, which may ask to save and may cancel the exit.
		/// </summary>
		private void mnuExit_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Print, column selection, select all, invert selection and export all act on the grid of
		/// the selected tab. They do nothing when CurrentGrid returns null.
		/// </summary>
		private void mnuPrint_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			KSGridMain CurrentGRID = CurrentGrid();
			if (CurrentGRID != null) {
				CurrentGRID.Print();
			}
		}

		private void mnuSelectColumns_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			KSGridMain CurrentGRID = CurrentGrid();
			if (CurrentGRID != null) {
				CurrentGRID.ShowFieldListDialog();
			}
		}

		private void mnuSelectAll_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			KSGridMain CurrentGRID = CurrentGrid();
			if (CurrentGRID != null) {
				CurrentGRID.SelectAll();
			}
		}

		private void mnuSelectInvert_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			KSGridMain CurrentGRID = CurrentGrid();
			if (CurrentGRID != null) {
				CurrentGRID.InvertSelection();
			}
		}

		private void mnuExport_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			KSGridMain CurrentGRID = CurrentGrid();
			if (CurrentGRID != null) {
				// Exports the selected tab's grid as CSV through the grid control.
				CurrentGRID.CSVExport();
			}
		}

		private void mnuOptions_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			modGlobal.ErrMsgBox("Not Implemented");
		}

		/// <summary>
		/// Opens the help page address held in the resources.
		/// </summary>
		private void mnuOnlineHelp_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			modGlobal.OpenURL(Resources.C_HelpURL);
		}

		private void mnuWebsite_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			modGlobal.OpenURL(Resources.HomepageURL);
		}

		/// <summary>
		/// The modal dialogs in this form follow one pattern: register with the style manager, show
		/// the dialog owned by this window, then dispose it.
		/// </summary>
		private void mnuAbout_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			var frm = new frmAbout();
			VisualStyleManager1.AddControl(frm, true);
			frm.ShowDialog(this);
			frm.Dispose();
			frm = null;
		}

		/// <summary>
		/// Enables or disables all top-level controls of the window. The status bar stays enabled,
		/// and focus returns to the form so that Esc still reaches frmMain_KeyDown.
		/// </summary>
		public void EnableGUI(bool bEnable)
		{
			// Skips repeated calls with the same value. The progress handlers call this on every
			// update, and switching every control each time would cost time and cause flicker.
			if (LastEnableGUI == bEnable) {
				return;
			}
			LastEnableGUI = bEnable;
			// Only top-level controls are switched, and that disables their children with them.
			foreach (Control cctrl in Controls) {
				cctrl.Enabled = bEnable;
			}

			//Die Statusbar löst extreme Flickering aus.
			StatusBar1.Enabled = true;
			this.Focus();
		}


		/// <summary>
		/// Overload for project progress, which Esc can cancel.
		/// </summary>
		private void ShowProgress(int PercentDone)
		{
			ShowProgress(PercentDone, true);
		}

		/// <summary>
		/// Shows a percentage in the status bar and locks the GUI while a run is under way.
		/// CanEscape decides whether the Esc hint appears.
		/// </summary>
		private void ShowProgress(int PercentDone, bool CanEscape)
		{
			// Processes pending messages so that the status bar repaints and Esc can reach
			// frmMain_KeyDown during long loops. This happens even when the value has not changed.
			Helpers.DoEvents();

			if (PercentDone == LastProgressValue) {
				return;
			}

			// Example: the values 0, 0, 5, 5, 100 update the bar only for 0, 5 and 100.
			LastProgressValue = PercentDone;

			Janus.Windows.UI.StatusBar.UIStatusBarPanel panProgress = StatusBar1.Panels["Progress"];

			// 100 is the only value that ends a progress run. It hides the bar and enables the GUI
			// again. Any other value, including 0, disables the GUI.
			if (PercentDone == 100) {
				panProgress.Visible = false;
				EnableGUI(true);
				StatusBar1.Panels["ESC"].Visible = false;
			} else {
				EnableGUI(false);
				panProgress.Visible = true;
				// Example: 37 leaves the GUI disabled and fills 37 percent of the bar.
				panProgress.ProgressBarValue = PercentDone;

				if (CanEscape) {
					StatusBar1.Panels["ESC"].Visible = true;
				}
			}
		}

		/// <summary>
		/// Returns to the idle state: the Ready text and the normal cursor.
		/// </summary>
		public void ShowStatus()
		{
			ShowStatus("", true);
		}

		/// <summary>
		/// Writes the text into the first status panel. A non-empty text with bWaitCursor false
		/// leaves the cursor as it is.
		/// </summary>
		public void ShowStatus(string Status, bool bWaitCursor)
		{
			// An empty status means idle. It shows the Ready text and always restores the normal
			// cursor, whatever bWaitCursor says.
			if (Status == "") {
				Status = Resources.Ready;
				modGlobal.CursorDefault();
			} else if (bWaitCursor) {
				modGlobal.CursorWait();
			}

			// Index 0 is the Status panel, the first one added.
			StatusBar1.Panels[0].Text = " " + Status;
			// Repaints at once, because callers often block the message loop right after.
			StatusBar1.Update();
		}

		/// <summary>
		/// A new row limit in the table grid reloads the table with that limit at once.
		/// </summary>
		private void grdDatabase_MaxRecordsChanged()
		{
			RequeryDatabase();
		}

		#endregion


		#region "KEY HANDLING"

		/// <summary>
		/// With KeyPreview on, the form receives Esc even when a grid has focus. It sets the flag
		/// and cancels the current cancel target.
		/// </summary>
		private void frmMain_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == System.Windows.Forms.Keys.Escape) {
				bEscPressed = true;
				// Cancel errors are ignored. Esc must never raise an error, even when no load is
				// running.
				try {
					if (Project2Cancel != null) {
						Project2Cancel.Cancel();
					}
				} catch {
				}
			}
		}

		#endregion


		#region "NORMALIZE DESIGNER"

		/// <summary>
		/// Opens the editor for normalisation lists as a modal dialog.
		/// </summary>
		private void mnuNormalDesigner_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			var frm = new frmNormalizeListEditor();
			VisualStyleManager1.AddControl(frm, true);

			//NormalisierungsDesigner aufrufen
			frm.ShowDialog(this);
			frm.Dispose();
			frm = null;
		}

		#endregion


		/// <summary>
		/// Recomputes every command from the open project, its delete rights and ID column, the
		/// selected tab and that tab's saved state. It then mirrors the result into the explorer
		/// bar and the tab visibility.
		/// </summary>
		public void EnableControls()
		{
			bool bIsOpen = modGlobal.Project.IsProjectOpen;
			bool bCanDelete = modGlobal.Project.CanDelete;
			// Deleting a single record needs an ID column, because records are removed by their
			// ID.
			bool bIDSelected = modGlobal.Project.ID != "";

			// Commands that need only an open project.
			mnuDupeSearch.Enabled = modGlobal.JanusBool(bIsOpen);
			mnuExport.Enabled = modGlobal.JanusBool(bIsOpen);
			mnuFuzzyMatch.Enabled = modGlobal.JanusBool(bIsOpen);
			mnuFuzzyMerge.Enabled = modGlobal.JanusBool(bIsOpen);
			mnuPrint.Enabled = modGlobal.JanusBool(bIsOpen);
			mnuProjectClose.Enabled = modGlobal.JanusBool(bIsOpen);
			mnuProjectEdit.Enabled = modGlobal.JanusBool(bIsOpen);
			mnuProjectSave.Enabled = modGlobal.JanusBool(bIsOpen);
			mnuProjectSaveAs.Enabled = modGlobal.JanusBool(bIsOpen);
			// Every state-dependent command is disabled first. The switch below then enables only
			// the commands that fit the current tab and state.
			mnuRequeryDatabase.Enabled = modGlobal.JanusBool(false);
			mnuSelectAll.Enabled = modGlobal.JanusBool(bIsOpen);
			mnuSelectColumns.Enabled = modGlobal.JanusBool(bIsOpen);
			mnuSelectInvert.Enabled = modGlobal.JanusBool(bIsOpen);
			mnuUnassign.Enabled = modGlobal.JanusBool(false);
			mnuDeleteRecord.Enabled = modGlobal.JanusBool(false);
			mnuCleanResult.Enabled = modGlobal.JanusBool(false);
			mnuDeleteDupes.Enabled = modGlobal.JanusBool(false);
			mnuDeleteList.Enabled = modGlobal.JanusBool(false);
			mnuDeleteChecked.Enabled = modGlobal.JanusBool(false);
			mnuNegativeMatch.Enabled = modGlobal.JanusBool(false);
			mnuPositiveMatch.Enabled = modGlobal.JanusBool(false);


			switch (tabMain.SelectedIndex) {
				case 0:
					// Requery is offered only on the table tab.
					mnuRequeryDatabase.Enabled = modGlobal.JanusBool(bIsOpen);
					break;
				case 1:
					// ProgramState1 keeps the last state of the results tab and ProgramState2 that
					// of the list tab. ProgramState is the most recent state overall and controls
					// which tabs are visible.
					switch (ProgramState1) {
						// For a delete-list search, records can be unassigned, deleted singly when
						// rights and an ID allow it, checked, turned into a delete list, or
						// deleted by their checks.
						case ProgramStates.DupeSearchDupes:
							mnuUnassign.Enabled = modGlobal.JanusBool(true);
							mnuDeleteRecord.Enabled = modGlobal.JanusBool(bCanDelete && bIDSelected);
							mnuCheckAll.Enabled = modGlobal.JanusBool(true);
							mnuUncheckAll.Enabled = modGlobal.JanusBool(true);

							mnuDeleteList.Enabled = modGlobal.JanusBool(true);
							mnuDeleteChecked.Enabled = modGlobal.JanusBool(true);
							break;
						// Marked-duplicate results offer the same commands plus the clean list.
						case ProgramStates.DupeSearchAll:
							mnuUnassign.Enabled = modGlobal.JanusBool(true);
							mnuDeleteRecord.Enabled = modGlobal.JanusBool(bCanDelete && bIDSelected);
							mnuCheckAll.Enabled = modGlobal.JanusBool(true);
							mnuUncheckAll.Enabled = modGlobal.JanusBool(true);

							mnuDeleteList.Enabled = modGlobal.JanusBool(true);
							mnuDeleteChecked.Enabled = modGlobal.JanusBool(true);
							mnuCleanResult.Enabled = modGlobal.JanusBool(true);
							break;
						// Match results allow only single-record delete, and only with delete
						// rights and an ID column.
						case ProgramStates.MatchAll:
						case ProgramStates.MatchPositive:
						case ProgramStates.MatchNegative:
							mnuDeleteRecord.Enabled = modGlobal.JanusBool(bCanDelete && bIDSelected);
							break;
						case ProgramStates.MergeAll:
							mnuDeleteRecord.Enabled = modGlobal.JanusBool(bCanDelete && bIDSelected);
							break;
						case ProgramStates.MergeClean:
							mnuDeleteRecord.Enabled = modGlobal.JanusBool(bCanDelete && bIDSelected);
							break;
						// Only merge results grouped by duplicates offer the exact positive and
						// negative match, whose result goes to the list tab.
						case ProgramStates.MergeDupes:
							mnuUnassign.Enabled = modGlobal.JanusBool(true);
							mnuDeleteRecord.Enabled = modGlobal.JanusBool(bCanDelete && bIDSelected);

							mnuNegativeMatch.Enabled = modGlobal.JanusBool(true);
							mnuPositiveMatch.Enabled = modGlobal.JanusBool(true);
							break;
						case ProgramStates.MergeImport:
							mnuDeleteRecord.Enabled = modGlobal.JanusBool(bCanDelete && bIDSelected);
							break;
					}

					break;
				case 2:
					switch (ProgramState2) {
						// Deleting from the list is offered only while tab 2 holds a delete list.
						// A clean list, a cleaned table or a match result on that tab offers no
						// command here.
						case ProgramStates.DeleteList:
							mnuDeleteDupes.Enabled = modGlobal.JanusBool(true);
							break;
					}
					break;
			}

			// Explorer items mirror the Enabled state of the matching menu commands, so this must
			// run after all menu states are set. A group is hidden when none of its items is
			// visible.
			explorerBar1.Groups["grpProject"].Items["ProjectEdit"].Visible = mnuProjectEdit.Enabled == Janus.Windows.UI.InheritableBoolean.True;
			
			// The search group follows the open project directly, not the visibility of its items.
			explorerBar1.Groups["grpDupeSearch"].Visible = bIsOpen;
			
			explorerBar1.Groups["grpReview"].Items["DeleteRecord"].Visible = mnuDeleteRecord.Enabled == Janus.Windows.UI.InheritableBoolean.True;
			explorerBar1.Groups["grpReview"].Items["Unassign"].Visible = mnuUnassign.Enabled == Janus.Windows.UI.InheritableBoolean.True;
			explorerBar1.Groups["grpReview"].Visible = explorerBar1.Groups["grpReview"].Items["DeleteRecord"].Visible || explorerBar1.Groups["grpReview"].Items["Unassign"].Visible;
			
			explorerBar1.Groups["grpDelete"].Items["DeleteChecked"].Visible = mnuDeleteChecked.Enabled == Janus.Windows.UI.InheritableBoolean.True;
			explorerBar1.Groups["grpDelete"].Items["MakeDeleteList"].Visible = mnuDeleteList.Enabled == Janus.Windows.UI.InheritableBoolean.True;
			explorerBar1.Groups["grpDelete"].Items["DeleteFromList"].Visible = mnuDeleteDupes.Enabled == Janus.Windows.UI.InheritableBoolean.True;
			explorerBar1.Groups["grpDelete"].Items["CleanList"].Visible = mnuCleanResult.Enabled == Janus.Windows.UI.InheritableBoolean.True;
			explorerBar1.Groups["grpDelete"].Items["NegativeMatch"].Visible = mnuNegativeMatch.Enabled == Janus.Windows.UI.InheritableBoolean.True;
			explorerBar1.Groups["grpDelete"].Items["PositiveMatch"].Visible = mnuPositiveMatch.Enabled == Janus.Windows.UI.InheritableBoolean.True;
			explorerBar1.Groups["grpDelete"].Visible = explorerBar1.Groups["grpDelete"].Items["DeleteChecked"].Visible ||
			                                           explorerBar1.Groups["grpDelete"].Items["MakeDeleteList"].Visible ||
			                                           explorerBar1.Groups["grpDelete"].Items["DeleteFromList"].Visible ||
			                                           explorerBar1.Groups["grpDelete"].Items["CleanList"].Visible ||
			                                           explorerBar1.Groups["grpDelete"].Items["NegativeMatch"].Visible ||
			                                           explorerBar1.Groups["grpDelete"].Items["PositiveMatch"].Visible;
			
			explorerBar1.Groups["grpExport"].Items["Export"].Visible = mnuExport.Enabled == Janus.Windows.UI.InheritableBoolean.True;
			explorerBar1.Groups["grpExport"].Items["Requery"].Visible = mnuRequeryDatabase.Enabled == Janus.Windows.UI.InheritableBoolean.True;
			explorerBar1.Groups["grpExport"].Visible = explorerBar1.Groups["grpExport"].Items["Export"].Visible || explorerBar1.Groups["grpExport"].Items["Requery"].Visible;
			
			// Tab visibility is updated last and uses ProgramState, not the per-tab states.
			UpdateProgramStatus();
		}

		/// <summary>
		/// Sets only tab visibility and captions. Which commands can be used is decided in
		/// EnableControls.
		/// </summary>
		public void UpdateProgramStatus() {
			switch (ProgramState) {
				case ProgramStates.Uninitialized:
					// Page indices 1 and 2 are the result tabs. Page 0, the table, is never
					// hidden.
					tabMain.TabPages[1].TabVisible = false;
					tabMain.TabPages[2].TabVisible = false;
					break;
				case ProgramStates.DatabaseOpen:
					tabMain.TabPages[1].TabVisible = false;
					tabMain.TabPages[2].TabVisible = false;
					break;
				// A search result shows the results tab and hides the list tab, so a list from an
				// earlier search is out of view until a new list is built.
				case ProgramStates.DupeSearchAll:
					tabMain.TabPages[1].TabVisible = true;
					tabMain.TabPages[2].TabVisible = false;
					tabMain.TabPages[1].Text = Resources.DuplicateRecords;
					break;
				case ProgramStates.DupeSearchDupes:
					tabMain.TabPages[1].TabVisible = true;
					tabMain.TabPages[2].TabVisible = false;
					tabMain.TabPages[1].Text = Resources.DuplicateRecords;
					break;
				// A delete or clean list shows both tabs, with the list tab captioned by its kind.
				case ProgramStates.DeleteList:
					tabMain.TabPages[1].TabVisible = true;
					tabMain.TabPages[2].TabVisible = true;
					tabMain.TabPages[2].Text = Resources.DeletionList;
					break;
				case ProgramStates.CleanList:
					tabMain.TabPages[1].TabVisible = true;
					tabMain.TabPages[2].TabVisible = true;
					tabMain.TabPages[2].Text = Resources.CleanData;
					break;
				case ProgramStates.MatchAll:
				case ProgramStates.MatchPositive:
				case ProgramStates.MatchNegative:
					tabMain.TabPages[1].TabVisible = true;
					tabMain.TabPages[2].TabVisible = false;
					tabMain.TabPages[1].Text = Resources.MatchResult;
					break;
				case ProgramStates.MergeAll:
				case ProgramStates.MergeClean:
				case ProgramStates.MergeDupes:
				case ProgramStates.MergeImport:
					tabMain.TabPages[1].TabVisible = true;
					tabMain.TabPages[2].TabVisible = false;
					tabMain.TabPages[1].Text = Resources.MergeResult;
					break;
				// After an in-memory delete the list tab shows the cleaned table. After a physical
				// delete it keeps the delete list caption.
				case ProgramStates.AfterDeleteMemory:
					tabMain.TabPages[1].TabVisible = true;
					tabMain.TabPages[2].TabVisible = true;
					tabMain.TabPages[2].Text = Resources.CleanData;
					break;
				case ProgramStates.AfterDeletePhysical:
					tabMain.TabPages[1].TabVisible = true;
					tabMain.TabPages[2].TabVisible = true;
					tabMain.TabPages[2].Text = Resources.DeletionList;
					break;
				// The exact match after a merge keeps the merge result on tab 1 and shows its own
				// result on tab 2.
				case ProgramStates.MatchNegativeAfterMerge:
				case ProgramStates.MatchPositiveAfterMerge:
					tabMain.TabPages[1].TabVisible = true;
					tabMain.TabPages[2].TabVisible = true;
					tabMain.TabPages[2].Text = Resources.MatchResult;
					break;
				// Any state added to ProgramStates must also be handled here, or EnableControls
				// will throw.
				default:
					throw new Exception("Unknown Program State");
			}
		}

		/// <summary>
		/// Moves records out of their duplicate group. In a grouped view it hands over to
		/// DeleteFromGroup, which removes rows from the results grid. Otherwise it gives each
		/// selected record a fresh group key.
		/// </summary>
		private void mnuUnassign_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			// With no result loaded there is no root table and nothing to unassign.
			if (GRDDupes.GRD.RootTable == null) {
				return;
			}

			//Falls Gruppierungen definiert sind, nur die aktuelle Gruppe löschen.
			if (GRDDupes.GRD.RootTable.Groups.Count > 0) {
				DeleteFromGroup();
				return;
			}

			//Wenn mehrere Datensätze markiert sind, die Gruppe based löschen
			if (GRDDupes.GRD.SelectedItems.Count > 1) {
				// Example: with 3 selected rows, the %1 in the question becomes 3.
				if (modGlobal.QuestionMsgBox(Resources.UnassignNRecords.Replace("%1", GRDDupes.GRD.SelectedItems.Count.ToString())) != DialogResult.Yes) {
					return;
				}
			} else if (modGlobal.QuestionMsgBox(Resources.Unassign) != DialogResult.Yes) {
				return;
			}

			ShowStatus(Resources.Status_Unassign, true);

			// Reads only the selected records and returns their underlying DataRows.
			var Enum = new clsGridRowEnumerator();
			Enum.InitRead(GRDDupes, clsGridRowEnumerator.GridReaderModes.SelectedRecords);
			while(!Enum.EOF) {
				System.Data.DataRow R = Enum.Read();
				// A new unique group key moves each selected row into its own group. That removes
				// it from the duplicate group without deleting any data. The upper-case form keeps
				// the keys in one case.
				R["FuzzyDupesID"] = System.Guid.NewGuid().ToString().ToUpper();
			}
			
			// Refresh makes the grid show the new keys.
			GRDDupes.GRD.Refresh();
			ShowStatus();

		
		}

		/// <summary>
		/// Returns the grid row indices of the group around the current row, or null when no
		/// grouping is set. Example: headers at rows 0 and 4, records at rows 1 to 3, current row
		/// 2. Walking up adds 2 and 1, walking down adds 3, giving 2, 1, 3.
		/// </summary>
		private IntArray GetCurrentGroupIndices(KSGridMain GRD) {
			if (GRD.GRD.RootTable.Groups.Count == 0) {
				return null;
			}

			var arr = new IntArray(10);
			int i = GRD.GRD.Row;
			int StartRow = i;
			// Walks up from the current row until the group header to collect the rows of the
			// current group. Row 0 is never added, because the loop stops at i > 0. The second
			// loop then walks down from the row after the start.
			while (i > 0 && GRD.GRD.GetRow(i).RowType != Janus.Windows.GridEX.RowType.GroupHeader) {
				arr.Add(i);
				i--;
			}
			i = StartRow + 1;
			while (i < GRD.GRD.RowCount && GRD.GRD.GetRow(i).RowType != Janus.Windows.GridEX.RowType.GroupHeader) {
				arr.Add(i);
				i++;
			}
			return arr;
		}

		//Den Datensatz aus der aktuellen Gruppierung rausnehmen
		private void DeleteFromGroup() {
			// Without grouping there are no group bounds to find.
			if (GRDDupes.GRD.RootTable.Groups.Count < 1) {
				return;
			}

			//Die Indices der vorhandendenen Datensätze aus der aktuellen Gruppierung rausfiltern
			IntArray GroupIndices =  GetCurrentGroupIndices(GRDDupes);

			//Falls es sich um eine Gruppe 'Dupes', also 2 Datensätze handelt,
			// beide markieren, denn da macht es keinen Sinn der Nutzer zu befragen.
			if (GroupIndices != null && GroupIndices.Count == 2) {
				// With exactly two rows, both are added to the selection, and the question below
				// counts them.
				foreach (int i in GroupIndices) {
					GRDDupes.GRD.SelectedItems.Add(i);
				}
			}

			// Refresh shows the added selection before the question.
			GRDDupes.Refresh();

			if (modGlobal.QuestionMsgBox(Resources.UnassignNRecords.Replace("%1", GRDDupes.GRD.SelectedItems.Count.ToString())) != DialogResult.Yes) {
				return;
			}


			// Delete is switched on only for this call, so that removing rows from the grid stays
			// blocked elsewhere. GRDDupes_CustomDeleteConfirm answers Yes, so the grid does not
			// ask a second time.
			GRDDupes.AllowDelete = true;
			// Removes the selected rows from the results grid. The project's database is not
			// called here.
			GRDDupes.GRD.Delete();
			GRDDupes.AllowDelete = false;
		}

		//Die Methode kann mit true und mit false aufgerufen werden.
		//Bei true wird eine Löschliste erstellt, bei false eine bereinigte Tabelle im Speicher.
		private void CleanDubletten(bool LoeschListe) {
			// A search result must exist, because it is the input table.
			if (GRDDupes.GRD.RootTable == null) {
				modGlobal.ErrMsgBox(Resources.NoDupeSearchResult);
				return;
			}

			//Options holen
			var frm = new frmDeleteListOptions();
			// The options dialog offers the result's data columns as sort fields, together with a
			// keep-or-delete choice.
			VisualStyleManager1.AddControl(frm, true);

			if (LoeschListe) {
				frm.Text = Resources.CreateDeletionList;
			} else {
				frm.Text = Resources.CreateCleanList;
			}

			// Defaults, replaced from the dialog when the user confirms.
			var DeleteOrder = VALSANO.FuzzyDupesNet.DeleteOrders.DeleteFirstRecord;
			var SortOrder = VALSANO.FuzzyDupesNet.SortOrders.Ascending;
			int SortColumn = -1;

			// The internal group key and delete flag columns are not offered as sort fields. As a
			// result, a combo index equals the column index only while those two columns come
			// last.
			foreach (Janus.Windows.GridEX.GridEXColumn Col in GRDDupes.GRD.RootTable.Columns) {
				if (Col.Key != "FuzzyDupesID" && Col.Key != "FuzzyDupesDeleteFlag") {
					frm.cboFields.Items.Add(Col.Key);
				}
			}

			if (GRDDupes.GRD.RootTable.SortKeys.Count > 0) {
				// The combo index is taken from the column index of the current sort. This matches
				// only while the first sort column is not one of the two left out above.
				frm.cboFields.SelectedIndex = GRDDupes.GRD.RootTable.SortKeys[0].Column.Index;
				if (GRDDupes.GRD.RootTable.SortKeys[0].SortOrder == Janus.Windows.GridEX.SortOrder.Ascending) {
					frm.radSortAscending.Checked = true;
				} else {
					frm.radSortDescending.Checked = true;
				}
			} else {
				if (frm.cboFields.Items.Count > 0) {
					// Without a current sort, the first offered field and ascending order are
					// preselected.
					frm.cboFields.SelectedIndex = 0;
				}
				frm.radSortAscending.Checked = true;
			}

			//Options-Dialog anzeigen
			frm.ShowDialog(this);

			//OK-Button
			if (!frm.bOK) {
				frm.Dispose();
				frm = null;
				return;
			}

			// A combo box with no selection gives -1, which stops the method further down.
			SortColumn = frm.cboFields.SelectedIndex;

			// Example: with "keep last record" and ascending order, KeepLastRecord goes to the
			// engine unchanged.
			if (frm.radKeepLastRecord.Checked) {
				DeleteOrder = VALSANO.FuzzyDupesNet.DeleteOrders.KeepLastRecord;
			} else {
				DeleteOrder = VALSANO.FuzzyDupesNet.DeleteOrders.DeleteFirstRecord;
			}

			if (frm.radSortAscending.Checked) {
				SortOrder = VALSANO.FuzzyDupesNet.SortOrders.Ascending;
			} else {
				SortOrder = VALSANO.FuzzyDupesNet.SortOrders.Descending;
			}
			frm.Dispose();
			frm = null;

			// With no field chosen there is nothing to sort by, so nothing is done.
			if (SortColumn < 0) {
				return;
			}

			// The wait cursor stays until CursorDefault after the engine returns.
			modGlobal.CursorWait();

			if (LoeschListe){
				ShowStatus(Resources.CreateDeletionList + "...", true);
			} else {
				ShowStatus(Resources.CreateCleanList + "...", true);
			}

			// A descending sort reverses which record of a group comes first, so the keep/delete
			// choice is flipped here. The user's choice then still means the same record in the
			// order the user sees. For example, with descending order "delete first" becomes
			// KeepLastRecord.
			if (SortOrder == VALSANO.FuzzyDupesNet.SortOrders.Descending) {
				if (DeleteOrder == VALSANO.FuzzyDupesNet.DeleteOrders.DeleteFirstRecord) {
					DeleteOrder = VALSANO.FuzzyDupesNet.DeleteOrders.KeepLastRecord;
				} else {
					DeleteOrder = VALSANO.FuzzyDupesNet.DeleteOrders.DeleteFirstRecord;
				}
			}

			// The return mode follows the caller's choice of a delete list or a clean list.
			var DRR = VALSANO.FuzzyDupesNet.DeleteReturnResults.ReturnDeleteList;
			if (LoeschListe) {
				DRR = VALSANO.FuzzyDupesNet.DeleteReturnResults.ReturnDeleteList;
			} else {
				DRR = VALSANO.FuzzyDupesNet.DeleteReturnResults.ReturnResultsInMemory;
			}

			System.Data.DataTable T = null;
			var FD = new VALSANO.FuzzyDupesNet.FuzzyDupes();
			// Every engine object gets the licence call before it is used.
			LicenseFD(FD);

			EnableGUI(false);
			try
			{
				// The grid table carries two columns that the search appended: the group key, then
				// FuzzyDupesDeleteFlag. Columns.Count - 2 therefore points at the group key, and
				// the same index is passed both as the group column and as the limit of the data
				// columns. If another column is added after the search, this index shifts and the
				// grouping breaks.
				T = FD.DeleteDupes(GRDDupes.DS.Tables[0], GRDDupes.DS.Tables[0].Columns.Count - 2, SortColumn, GRDDupes.DS.Tables[0].Columns.Count - 2, DeleteOrder, DRR);
			} catch (Exception Ex)
			{
				modGlobal.ErrMsgBox(Ex.Message);
			}
			// Runs after both success and error, because the catch shows the message and does not
			// rethrow.
			EnableGUI(true);
			Update();

			// T stays null when the engine threw, and the list grid then keeps its old content.
			if (T != null) {
				var DS = new System.Data.DataSet();
				DS.Tables.Add(T);
				// The result is wrapped in a new DataSet because the grid takes DataSets.
				grdDeleteList.SetDataset(DS);
				grdDeleteList.SetSelectable();

				if (LoeschListe) {
					ProgramState = ProgramStates.DeleteList;
					ProgramState2 = ProgramStates.DeleteList;
					grdDeleteList.Title = Resources.DeletionList;
					grdDeleteList.Title2 = "";
				} else {
					ProgramState = ProgramStates.CleanList;
					ProgramState2 = ProgramStates.CleanList;
					grdDeleteList.Title = Resources.CleanData;
					grdDeleteList.Title2 = "";
				}
				EnableControls();

				// Shows the list tab, which EnableControls above has already made visible.
				tabMain.SelectedIndex = 2;
			} else {
				EnableControls();
			}

			modGlobal.CursorDefault();
			ShowStatus();
		}


		//Löschliste erzeugen und in das Grid2 reinladen.
		private void mnuDeleteList_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			// Builds a delete list from the current results.
			CleanDubletten(true);
		}


		private void mnuCleanResult_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			// Builds a cleaned table in memory from the current results.
			CleanDubletten(false);
		}


		/// <summary>
		/// Deletes the selected result rows from the database one by one by their ID, and removes
		/// each row from the grid when its delete succeeds.
		/// </summary>
		private void mnuDeleteRecord_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			// Without an ID column no record can be addressed.
			if (modGlobal.Project.ID == "") {
				modGlobal.ErrMsgBox(Resources.SelectIDMsg);
				return;
			}

			// The number in the question counts the whole selection. Group header rows in it are
			// skipped by the loop below.
			if (modGlobal.QuestionMsgBox(Resources.QDeleteNRecorde.Replace("%1", GRDDupes.GRD.SelectedItems.Count.ToString())) != DialogResult.Yes) {
				return;
			}

			Update();
			ShowStatus(Resources.Status_DeletingRecords, true);

			var AryRows = new System.Collections.ArrayList(GRDDupes.GRD.SelectedItems.Count);

			// Edit object for the database, opened here and disposed at the end.
			EditBase EB = modGlobal.Project.GetEditBase();
			// If the connection cannot be opened, the method returns with the status still showing
			// the deleting message.
			if (!EB.OpenConnection()) {
				return;
			}

			int i;
			// Only Record rows are collected. Group headers in the selection are left out.
			for (i = 0; i < GRDDupes.GRD.SelectedItems.Count; i++) {
				if (GRDDupes.GRD.SelectedItems[i].RowType == Janus.Windows.GridEX.RowType.Record) {
					AryRows.Add(GRDDupes.GRD.SelectedItems[i].GetRow());
				}
			}

			//Hier wird sichergestellt, dass das Löschen immer über das Array und
			//nie über die tatsächliche Selektion des Grids geht.
			object id = null;
			foreach (Janus.Windows.GridEX.GridEXRow CurrentRow in AryRows) {
				// The ID is read from the grid cell named after the project's ID column.
				id = CurrentRow.Cells[modGlobal.Project.ID].Value;
				// A row with an empty ID cannot be removed from the database. OK skips that row
				// and Cancel stops the whole run.
				if (id == null || id.ToString() == "") {
					if (MessageBox.Show(this, Resources.UnableToDelete, modGlobal.DialogTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Error) == DialogResult.Cancel) {
						break;
					} else {
						continue;
					}
				}

				try {
					// The grid row is removed only when the database delete succeeded, so the grid
					// still shows every record that remains in the table.
					if (EB.DeleteRecord(id)) {
						CurrentRow.Delete();
					}
				} catch (Exception Ex) {
					if (MessageBox.Show(this, Ex.Message, modGlobal.DialogTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Error) == DialogResult.Cancel) {
						break;
					}
				}
			}
			AryRows = null;
			// Reached both after a normal end and after a Cancel break.
			EB.Dispose();
			ShowStatus();
		}

		//Entweder Dubletten im Speicher aussortieren oder aus der DB löschen
		private void mnuDeleteDupes_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			// Deletes the rows of the current list, either from the in-memory table or, after a
			// second question, from the database.
			if (!modGlobal.Project.IsProjectOpen) {
				return;
			}

			//Options-Dialog anzeigen
			var fDelOpt = new frmDeleteOptions();
			VisualStyleManager1.AddControl(fDelOpt, true);

			// Physical deletion needs both delete rights and an ID column, because rows are
			// deleted by their ID. In-memory deletion is always offered.
			fDelOpt.radDeletePhysical.Enabled = modGlobal.Project.CanDelete && modGlobal.Project.ID != "";
			fDelOpt.ShowDialog(this);

			// The choice is read before the dialog is disposed.
			bool bOK = fDelOpt.bOK;

			bool bDeletePhysical = false;
			if (bOK) {
				bDeletePhysical = fDelOpt.radDeletePhysical.Checked;
			}

			fDelOpt.Dispose();
			fDelOpt = null;

			if (!bOK) {
				return;
			}
			Update();

			//Im Speicher löschen.
			if (!bDeletePhysical) {
				// The in-memory path asks no further question.
				DeleteMemory(grdDeleteList.DS.Tables[0]);
			//Datensätze physikalisch löschen
			} else {
				// Counts every row of the list, for comparison with the number deleted below.
				int count = grdDeleteList.DS.Tables[0].Rows.Count;

				// Rückfrage, ob wirklich gelöscht werden soll.
				if (modGlobal.QuestionMsgBox(Resources.QDeleteNRecorde.Replace("%1", count.ToString())) != DialogResult.Yes)
				{
					return;
				}
				Update();

				ShowStatus(Resources.Status_DeletingRecords, true);

				// The handler is attached only for the duration of this call and removed right
				// after it, so later progress from the project does not reach this form twice.
				modGlobal.Project.ProgressChange += Project_ProgressChange;
				// Returns the number of records deleted. The difference to count is reported as
				// the number of errors.
				int iDeleted = modGlobal.Project.DeleteRecords(grdDeleteList.DS.Tables[0]);
				ShowStatus();
				modGlobal.Project.ProgressChange -= Project_ProgressChange;
				ShowStatus();

				// Both states are set before the message, so the tab captions are already updated
				// while it is shown.
				ProgramState = ProgramStates.AfterDeletePhysical;
				ProgramState2 = ProgramStates.AfterDeletePhysical;
				EnableControls();

				string msg = Resources.NRecordsDeleted.Replace("%1", iDeleted.ToString());

				// Example: 120 rows in the list and 117 deleted give a second line reporting 3
				// errors.
				int deleteErrors = count - iDeleted;
				if (deleteErrors > 0) {
					msg = msg + "\r\n" + Resources.NRecordsDeletedErrors.Replace("%1", deleteErrors.ToString());
				}

				modGlobal.InfoMsgBox(msg);

				// Reloads the table, with the MaxRecords limit, so that the grid no longer shows
				// deleted records; the state set above stays.
				RequeryDatabase();
			}
		}

		/// <summary>
		/// Attached only while the physical delete from the list runs.
		/// </summary>
		private void Project_ProgressChange(int percentDone)
		{
			ShowProgress(percentDone);
		}


		/// <summary>
		/// Builds a cleaned copy of the full table without the rows of TDelete, matched on the ID
		/// column or on _Line#, and shows it on the list tab. The database is not changed.
		/// </summary>
		private void DeleteMemory(System.Data.DataTable TDelete) {
			int iKeyCol = -1;

			//Wichtig: Die Primary Key Spalte muss angegeben werden.
			if (modGlobal.Project.ID != "") {
				try {
					// The key column is taken from grdDatabase's table, and the ordinal is then
					// used on DS_Source. This only works while both tables have the same column
					// order, which holds when both come from the same project query.
					iKeyCol = grdDatabase.DS.Tables[0].Columns[modGlobal.Project.ID].Ordinal;
				} catch {
					modGlobal.ErrMsgBox("IdentityColumn not found in DataTable.");
					return;
				}
			} else {
				try {
					// Without a project ID, rows are matched on the _Line# column. The delete list
					// must carry the same column, as mnuDeleteChecked_Click fills it.
					iKeyCol = grdDatabase.DS.Tables[0].Columns["_Line#"].Ordinal;
				} catch {
					modGlobal.ErrMsgBox("_Line# column not found in DataTable.");
					return;
				}
			}

			// The source is the full table: a clone reloaded without a row limit, or the loaded
			// table when no limit is set.
			System.Data.DataSet DS_Source = null;

			//Falls nicht das gesamte Dataset angezeigt wird, ein neues Dataset lesen
			if (MaxRecords() > 0 || modGlobal.Project.Canceled) {
				// ReopenProject(0) reads all rows into the clone. If that fails, nothing is
				// changed.
				clsProject Project_New = modGlobal.Project.Clone(false);
				// Esc now cancels the clone's read.
				Project2Cancel = Project_New;
				if (!Project_New.ReopenProject(0)) {
					modGlobal.ErrMsgBox("Error reopening the Project");
					return;
				}
				DS_Source = Project_New.UDB.DS;
			} else {
				DS_Source = modGlobal.Project.UDB.DS;
				Project2Cancel = modGlobal.Project;
			}

			ShowStatus(Resources.Status_CreateCleanList, true);

			var FD = new VALSANO.FuzzyDupesNet.FuzzyDupes();
			LicenseFD(FD);

			System.Data.DataTable T = null;
			EnableGUI(false);
			try
			{
				// ReturnNegativeMatch keeps the source rows whose key is not in TDelete, which
				// yields the cleaned table. The database itself is not touched.
				T = FD.ExactMatch(DS_Source.Tables[0], TDelete, iKeyCol, VALSANO.FuzzyDupesNet.ExactMatchReturnResults.ReturnNegativeMatch);
			} catch (Exception Ex)
			{
				modGlobal.ErrMsgBox(Ex.Message);
			}
			EnableGUI(true);
			Update();

			// A cancelled or failed match leaves the list grid unchanged.
			if (FD.Canceled || T == null) {
				ShowStatus();
				return;
			} 

			// The source reference is dropped and a collection forced, because the full table can
			// be large.
			DS_Source = null;
			GC.Collect();

			ShowStatus(Resources.StatusShowData, true);

			var DS = new System.Data.DataSet();
			DS.Tables.Add(T);

			// The caption is set here too. UpdateProgramStatus sets the same caption for this
			// state.
			tabMain.TabPages[2].Text = Resources.CleanData;

			grdDeleteList.SetDataset(DS);
			grdDeleteList.SetSelectable();

			// AfterDeleteMemory shows both tabs and offers no list commands on tab 2.
			ProgramState = ProgramStates.AfterDeleteMemory;
			ProgramState2 = ProgramStates.AfterDeleteMemory;

			grdDeleteList.Title = Resources.CleanData;
			grdDeleteList.Title2 = "";
			EnableControls();

			tabMain.SelectedIndex = 2;

			ShowStatus();
		}

		/// <summary>
		/// Opens the licence dialog as a modal dialog.
		/// </summary>
		private void mnuRegister_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			var frm = new frmLicense();
			VisualStyleManager1.AddControl(frm, true);
			frm.ShowDialog(this);
			frm.Dispose();
			frm = null;
		}


		/// <summary>
		/// Raised by the results grid. The menu opens over that grid.
		/// </summary>
		private void GRDDupes_ShowPopUp()
		{
			ctxDupes.Show(GRDDupes);
		}


		/// <summary>
		/// Called on every engine object before use. A null object is skipped.
		/// </summary>
		private void LicenseFD(VALSANO.FuzzyDupesNet.FuzzyDupes FD) {
			if (FD != null) {
				FD.License("Weltadex-Software", "XXXX-XXXX-XXXX-XXXX");
			}
		}

		/// <summary>
		/// Maps the stored field weight, which is used as a small step value, to the factor the
		/// comparison engine expects. For example, 0.5 gives 0.25, 1.5 gives 0.5 and 2.9 gives
		/// 0.75. Any value of 3 or more but below 4 gives 10, and 4 or more gives -10.
		/// </summary>
		private double MapWeight(double Weight) {
			if (Weight < 1) {
				return 0.25;
			} else if (Weight < 2) {
				return 0.5;
			} else if (Weight < 3) {
				return 0.75;
			} else if (Weight < 4) {
				return 10;
			} else {
				return -10;
			}
		}

		/// <summary>
		/// Creates an engine configured for the columns of DS's first table. Each column gets its
		/// options from the project's field settings, a normalisation list from Normalize.xml, and
		/// the ordinal of its mapped import column when an import table is given. Returns null when
		/// the rules file cannot be read.
		/// </summary>
		private VALSANO.FuzzyDupesNet.FuzzyDupes GetInitializedFuzzyDupesObject(System.Data.DataSet DS, System.Data.DataSet DSImport, VALSANO.UniversalDB.ImportFieldCollection ImportFields) {

			var FD = new VALSANO.FuzzyDupesNet.FuzzyDupes();

			LicenseFD(FD);

			var NR = new VALSANO.FuzzyDupesNet.NormalizationRules();
			try {
				// The normalisation rules are read from the program folder, not the user folder.
				// If the file is missing or broken the whole operation stops and null is returned,
				// which every caller checks.
				NR.LoadFormats(KS.Common.Strings.ApplicationPath(true) + "Normalize.xml");
			} catch (Exception Ex) {
				modGlobal.ErrMsgBox(Ex.Message);
				return null;
			}

			VALSANO.UniversalDB.ImportFieldEntry IFE = null;
			int ID2 = -1;
			FieldOptions FO = null;
			// Options are set by ordinal, so this must be the same table that is later passed to
			// the engine.
			foreach (System.Data.DataColumn C in DS.Tables[0].Columns) {

				// Reset for every column, so that the mapping of the previous column does not
				// carry over.
				ID2 = -1;
				if (DSImport != null && ImportFields != null) {
					// The mapping is looked up by the main column's name.
					IFE = ImportFields.FindFieldname(C.ColumnName);
					if (IFE != null) {
						if (IFE.AssignedField != "") {
							// Links each main-table column to the import column mapped to it. ID2
							// stays -1 when there is no mapping, so the engine has no counterpart
							// for that column.
							ID2 = DSImport.Tables[0].Columns[IFE.AssignedField].Ordinal;
						}
					}
				}

				// Field settings are looked up by column name as well.
				FO = modGlobal.Project.CollFields.GetItem(C.ColumnName);
				
				// Columns that have no field options are passed as not clustered and not searched,
				// with weight 0, so they take no part in the comparison.
				if (FO == null) {
					FD.SetColumnOption(C.Ordinal, false, false, 0, false, C.ColumnName, ID2);
				} else {
					// Example: a field with a stored weight of 1.2 is passed with a weight of 0.5.
					FD.SetColumnOption(C.Ordinal, FO.Cluster, FO.DSearch, MapWeight(FO.Weight), FO.CompareNull, FO.Fieldname, ID2);
					// Combines up to three named rules with the standard normalisation flag.
					FD.SetNormalizeOption(C.Ordinal, FO.NormalizeStandard, NR.GetNormalizeList(FO.NormalizeRule1, FO.NormalizeRule2, FO.NormalizeRule3));

				}
			}
			return FD;
		}


		/// <summary>
		/// Runs the duplicate search over all rows and shows the result on tab 1, grouped by
		/// duplicate group with a delete checkbox column first. It also sets the state that decides
		/// which delete commands are offered.
		/// </summary>
		private void mnuDupeSearch_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			// Checks for loaded data before any dialog opens.
			if (modGlobal.Project.UDB.DS == null) {
				modGlobal.ErrMsgBox(Resources.NoData);
				return;
			}

			//Optionen holen
			double Threshold = clsProject.DefaultThreshold;
			double ClusterThreshold = clsProject.DefaultClusterThreshold;
			var DupeSearchOption = VALSANO.FuzzyDupesNet.DupeReturnResults.DeleteList;

			var frm = new frmDupeSearchOptions();
			VisualStyleManager1.AddControl(frm, true);

			// The dialog starts with the project's thresholds. The chosen values are used for this
			// run and are not written back here.
			frm.Threshold = modGlobal.Project.Threshold;
			frm.ClusterThreshold = modGlobal.Project.ClusterThreshold;

			//Options-Dialog anzeigen
			frm.ShowDialog(this);

			//Cancel-Button -> Abbruch
			if (!frm.bOK) {
				frm.Dispose();
				frm = null;
				return;
			}

			Threshold = frm.Threshold;
			ClusterThreshold = frm.ClusterThreshold;
			// The return option decides both the result kind and the ProgramState set below.
			DupeSearchOption = frm.DupeSearchOption;

			frm.Dispose();
			frm = null;

			// Repaints after the dialog, before the full reload.
			Update();

			System.Data.DataSet DS_Source = null;
			//Falls nicht das gesamte Dataset angezeigt wird, ein neues Dataset lesen
			if (MaxRecords() > 0 || modGlobal.Project.Canceled) {
				// Also taken when the global project's Canceled flag is set, so a table loaded
				// only in part is not searched.
				clsProject Project_New = modGlobal.Project.Clone(false);
				Project2Cancel = Project_New;
				if (!Project_New.ReopenProject(0)) {
					modGlobal.ErrMsgBox("Error reopening the Project");
					return;
				}
				DS_Source = Project_New.UDB.DS;
			} else {
				DS_Source = modGlobal.Project.UDB.DS;
				Project2Cancel = modGlobal.Project;
			}

			// An error has already been shown when null comes back.
			VALSANO.FuzzyDupesNet.FuzzyDupes FD = GetInitializedFuzzyDupesObject(DS_Source, null, null);
			if (FD == null) {
				return;
			}

			System.Data.DataTable dtMain = DS_Source.Tables[0];

			// Leaves the cursor as it is. The engine reports progress to the form instead.
			ShowStatus(Resources.Status_DupeSearchRunning, false);

			System.Data.DataTable T = null;
			EnableGUI(false);
			try
			{
				// The form is passed as the progress target. The true argument is passed to the
				// engine unchanged.
				T = FD.DupeSearch(dtMain, Threshold, ClusterThreshold, DupeSearchOption, true, this);
			} catch (Exception Ex)
			{
				modGlobal.ErrMsgBox(Ex.Message);
			}
			// Re-enabled after success and error alike.
			EnableGUI(true);
			Update();

			ShowStatus(Resources.StatusShowData, true);

			// T is null after an engine error, and the previous results then stay in the grid.
			if (T != null) {
				// The delete flag is added after the search so that it is always the last column.
				// CleanDubletten and the check-all and delete-checked handlers find it by name,
				// and they rely on the group key sitting just before it.
				T.Columns.Add("FuzzyDupesDeleteFlag", Type.GetType("System.Boolean"));
				T.Columns["FuzzyDupesDeleteFlag"].DefaultValue = false;
				// Every row is set explicitly, because DefaultValue only applies to rows added
				// later. Rows that already exist would keep DBNull, which the checkbox and the
				// filter would treat differently from false.
				foreach (System.Data.DataRow R in T.Rows) {
					R["FuzzyDupesDeleteFlag"] = false;
				}

				var DS = new System.Data.DataSet();
				DS.Tables.Add(T);

				// Binding and column setup can take a while on large results.
				modGlobal.CursorWait();

				// Replaces the previous result, so column formats and groups are set up again
				// below.
				GRDDupes.SetDataset(DS);

				int i = 0;
				// All result columns are read-only. Only the delete flag below is made editable,
				// as a checkbox.
				for (i = 0; i <= GRDDupes.GRD.RootTable.Columns.Count - 1; i++) {
					GRDDupes.GRD.RootTable.Columns[i].EditType = Janus.Windows.GridEX.EditType.NoEdit;
					GRDDupes.GRD.RootTable.Columns[i].FilterEditType = Janus.Windows.GridEX.FilterEditType.TextBox;
				}

				Janus.Windows.GridEX.GridEXColumn DeleteColumn = GRDDupes.GRD.RootTable.Columns["FuzzyDupesDeleteFlag"];
				// Moved to the front so that the checkbox is the first column.
				DeleteColumn.Position = 0;
				DeleteColumn.EditType = Janus.Windows.GridEX.EditType.CheckBox;
				DeleteColumn.FilterEditType = Janus.Windows.GridEX.FilterEditType.CheckBox;
				// Null is shown as unchecked, the same as false, so rows whose flag was never set
				// are not counted as marked for deletion.
				DeleteColumn.CheckBoxTrueValue = true;
				DeleteColumn.CheckBoxFalseValue = false;
				DeleteColumn.CheckBoxNullValue = false;
				DeleteColumn.Caption = Resources.Caption_Delete;
				// Fixed width, because AllowSize is off.
				DeleteColumn.Width = 72;
				DeleteColumn.AllowSize = false;
				DeleteColumn.HeaderImage = imlDupeGrid.Images["icoDelete"];
				// Checked rows are drawn in red with strike-through.
				var fc = new Janus.Windows.GridEX.GridEXFormatCondition();
				fc.Column = DeleteColumn;
				fc.ConditionOperator = Janus.Windows.GridEX.ConditionOperator.Equal;
				fc.Value1 = true;
				fc.FormatStyle.ForeColor = System.Drawing.Color.Red;
				fc.FormatStyle.FontStrikeout = Janus.Windows.GridEX.TriState.True;
				GRDDupes.GRD.RootTable.FormatConditions.Add(fc);

				// Editing is switched on for the checkbox. The other columns were set to NoEdit
				// above.
				GRDDupes.AllowEdit = true;
				GRDDupes.SetSelectable();

				GRDDupes.Title = Resources.DuplicateRecords;
				GRDDupes.Title2 = "";
				GRDDupes.ClearGroups();
				// Groups by the group key column, which is second to last because
				// FuzzyDupesDeleteFlag was appended after it. GetCurrentGroupIndices and
				// DeleteFromGroup depend on this grouping.
				GRDDupes.GroupByColumn(GRDDupes.GRD.RootTable.Columns.Count - 2);

				// Selects the first row of the new result.
				GRDDupes.GRD.MoveFirst();

				// Each return mode has its own state, which decides which delete commands
				// EnableControls offers.
				switch (DupeSearchOption) {
					// Only these two return options set a state. Any other option leaves
					// ProgramState from before.
					case VALSANO.FuzzyDupesNet.DupeReturnResults.DeleteList:
						ProgramState = ProgramStates.DupeSearchDupes;
						ProgramState1 = ProgramStates.DupeSearchDupes;
						break;
					case VALSANO.FuzzyDupesNet.DupeReturnResults.DuplicatesMarked:
						ProgramState = ProgramStates.DupeSearchAll;
						ProgramState1 = ProgramStates.DupeSearchAll;
						break;
				}

				EnableControls();

				// Tab 1 is visible after EnableControls, which ran with the new search state.
				tabMain.SelectedIndex = 1;

				modGlobal.CursorDefault();

			} else {
				EnableControls();
			}

			ShowStatus();

			// A cancelled search shows no completion message. Partial results, if any, are still
			// displayed.
			if (!FD.Canceled) {
				modGlobal.InfoMsgBox(Resources.DupeSearchReady);
			}

			FD = null;
			// The engine and the full source table can be large, so they are released and
			// collected right away.
			System.GC.Collect();
			// Project2Cancel may still point at the clone, so it is set back to the global
			// project.
			SetProjectEventHandlers();
		}


		/// <summary>
		/// Matches an imported table against the project's full table, shows the result on tab 1
		/// without grouping, and sets a match state.
		/// </summary>
		private void mnuFuzzyMatch_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			if (!modGlobal.Project.IsProjectOpen) {
				return;
			}

			//Neuer DatenSource wählen
			tabMain.SelectedIndex = 0;

			// The import dialog loads the second data source and maps its fields to the project
			// fields listed here.
			var frm = new VALSANO.UniversalDB.frmImport();
			VisualStyleManager1.AddControl(frm, true);
			// The help link points at the matching options page.
			frm.HelpURL = modHelp.GetHelpURL(modHelp.HelpKeys.CTX_RobinsonOptions);
			frm.Text = Resources.FuzzyMatchTitle;
			// Fuzzy merge uses the same mapping file, so the last mapping is offered in both.
			frm.DefaultMappingFilename = modGlobal.ApplicationRoot + "LastImport.imp";

			//Die Felder im zweiten Grid noch laden.
			string Fieldname;
			bool bUse;
			int i = 0;
			// Only fields used for clustering or searching are offered for matching. Mapping is
			// filled to match, but it is not read afterwards.
			int[] Mapping = new int[grdDatabase.GRD.RootTable.Columns.Count];
			// Example: with columns Name, City and Phone, where only Name and City are clustered
			// or searched, two fields are offered.
			for (int j = 0; j <= grdDatabase.GRD.RootTable.Columns.Count - 1; j++) {
				Fieldname = grdDatabase.GRD.RootTable.Columns[j].Key;
				bUse = false;
				var fo = modGlobal.Project.CollFields.GetItem(Fieldname);
				if (fo != null) {
					if (fo.Cluster || fo.DSearch) {
						bUse = true;
					}
				}
				if (bUse) {
					frm.AddDBField(Fieldname, Fieldname, bUse);
					Mapping[i] = j;
					i++;
				}
			}

			bool bOK = false;
			System.Data.DataSet DS = null;
			VALSANO.UniversalDB.ImportFieldCollection iFields = null;

			//Der Importdialog wird aufgerufen
			frm.ShowDialog(this);
			// Data and mapping are read before the dialog is disposed.
			bOK = frm.bOK;
			if (bOK) {
				DS = frm.DS;
				iFields = frm.ImportFields;
			}

			frm.Dispose();
			frm = null;

			if (!bOK) {
				return;
			}

			//FuzzyMatch Dialog
			double Threshold = modGlobal.Project.Threshold;
			double ClusterThreshold = modGlobal.Project.ClusterThreshold;
			var MatchResult = VALSANO.FuzzyDupesNet.MatchReturnResults.ReturnNegativeMatch;

			var frmMatch = new frmFuzzyMatchOptions();
			VisualStyleManager1.AddControl(frmMatch, true);

			// Negative match is preselected.
			frmMatch.radMatchNegative.Checked = true;
			frmMatch.ucThresholds1.Threshold = Threshold;
			frmMatch.ucThresholds1.ClusterThreshold = ClusterThreshold;

			frmMatch.ShowDialog(this);
			bOK = frmMatch.bOK;
			if (bOK) {
				Threshold = frmMatch.ucThresholds1.Threshold;
				ClusterThreshold = frmMatch.ucThresholds1.ClusterThreshold;
				// Three radio buttons: negative, positive, and otherwise the log of all rows.
				if (frmMatch.radMatchNegative.Checked) {
					MatchResult = VALSANO.FuzzyDupesNet.MatchReturnResults.ReturnNegativeMatch;
				} else if (frmMatch.radMatchPositive.Checked) {
					MatchResult = VALSANO.FuzzyDupesNet.MatchReturnResults.ReturnPositiveMatch;
				} else {
					MatchResult = VALSANO.FuzzyDupesNet.MatchReturnResults.ReturnLog;
				}
			}

			frmMatch.Dispose();
			frmMatch = null;
			if (!bOK) {
				return;
			}

			System.Data.DataSet DS_Source = null;
			//Falls nicht das gesamte Dataset angezeigt wird, ein neues Dataset lesen
			if (MaxRecords() > 0 || modGlobal.Project.Canceled) {
				// Same full-data rule as in the duplicate search.
				clsProject Project_New = modGlobal.Project.Clone(false);
				Project2Cancel = Project_New;
				if (!Project_New.ReopenProject(0)) {
					modGlobal.ErrMsgBox("Error reopening the Project");
					return;
				}
				DS_Source = Project_New.UDB.DS;
			} else {
				DS_Source = modGlobal.Project.UDB.DS;
				Project2Cancel = modGlobal.Project;
			}

			// The import table and its field mapping are passed, so each project column gets its
			// mapped import column.
			VALSANO.FuzzyDupesNet.FuzzyDupes FD = GetInitializedFuzzyDupesObject(DS_Source, DS, iFields);
			if (FD == null) {
				return;
			}

			System.Data.DataTable dtMain = DS_Source.Tables[0];
			System.Data.DataTable dtImport = DS.Tables[0];

			ShowStatus(Resources.Status_FuzzyMatchRunning, false);

			System.Data.DataTable T = null;
			EnableGUI(false);
			try
			{
				// The form is passed as the progress target, as in the duplicate search.
				T = FD.FuzzyMatch(dtMain, dtImport, Threshold, ClusterThreshold, MatchResult, true, this);
			} catch (Exception Ex)
			{
				modGlobal.ErrMsgBox(Ex.Message);
			}
			EnableGUI(true);
			Update();


			if (T != null) {
				var DS2 = new System.Data.DataSet();
				DS2.Tables.Add(T);

				modGlobal.CursorWait();
				GRDDupes.SetDataset(DS2);
				// Match results are read-only.
				GRDDupes.AllowEdit = false;
				GRDDupes.SetSelectable();


				GRDDupes.Title = Resources.MatchResult;
				GRDDupes.Title2 = "";
				// Match results are shown ungrouped, and groups from an earlier search are
				// removed.
				GRDDupes.ClearGroups();

				GRDDupes.GRD.MoveFirst();

				Janus.Windows.GridEX.GridEXFormatCondition fc = null;
				if (GRDDupes.GRD.RootTable != null && GRDDupes.GRD.RootTable.Columns.Count > 0) {
					// Conditions from a previous result are cleared even when the condition built
					// here is not added.
					GRDDupes.GRD.RootTable.FormatConditions.Clear();
					fc = new Janus.Windows.GridEX.GridEXFormatCondition();
					// The last column of a match result holds the difference count. Rows where it
					// is not 0 are shown in blue, but only in log mode, where matching and
					// non-matching rows appear together.
					fc.Column = GRDDupes.GRD.RootTable.Columns[GRDDupes.GRD.RootTable.Columns.Count - 1];
					fc.ConditionOperator = Janus.Windows.GridEX.ConditionOperator.NotEqual;
					fc.Value1 = 0;
					fc.FormatStyle.ForeColor = System.Drawing.Color.Blue;
				}

				// Each return mode maps to its own state. All three allow only single-record
				// delete in EnableControls.
				switch (MatchResult) {
					case VALSANO.FuzzyDupesNet.MatchReturnResults.ReturnLog:
						ProgramState = ProgramStates.MatchAll;
						ProgramState1 = ProgramStates.MatchAll;
						if (GRDDupes.GRD.RootTable != null && GRDDupes.GRD.RootTable.Columns.Count > 0) {
							GRDDupes.GRD.RootTable.FormatConditions.Add(fc);
						}
						break;
					case VALSANO.FuzzyDupesNet.MatchReturnResults.ReturnNegativeMatch:
						ProgramState = ProgramStates.MatchNegative;
						ProgramState1 = ProgramStates.MatchNegative;
						break;
					case VALSANO.FuzzyDupesNet.MatchReturnResults.ReturnPositiveMatch:
						ProgramState = ProgramStates.MatchPositive;
						ProgramState1 = ProgramStates.MatchPositive;
						break;
				}

				EnableControls();

				tabMain.SelectedIndex = 1;

				modGlobal.CursorDefault();
			} else {
				EnableControls();
			}

			ShowStatus();

			// A cancelled match shows no completion message.
			if (!FD.Canceled) {
				modGlobal.InfoMsgBox(Resources.FuzzyMatchReady);
			}

			FD = null;
			System.GC.Collect();
			// Esc and progress go back to the global project after a run on a clone.
			SetProjectEventHandlers();
		}

		/// <summary>
		/// Merges an imported table with the project's full table and shows the result on tab 1,
		/// grouped and coloured according to the merge mode.
		/// </summary>
		private void mnuFuzzyMerge_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			if (!modGlobal.Project.IsProjectOpen) {
				return;
			}

			//Neuer DatenSource wählen
			tabMain.SelectedIndex = 0;

			var frm = new VALSANO.UniversalDB.frmImport();
			VisualStyleManager1.AddControl(frm, true);
			// The help link points at the import options page.
			frm.HelpURL = modHelp.GetHelpURL(modHelp.HelpKeys.CTX_ImportOptions);
			frm.Text = Resources.FuzzyMergeTitle;
			frm.DefaultMappingFilename = modGlobal.ApplicationRoot + "LastImport.imp";

			//Die Felder im zweiten Grid noch laden.
			string Fieldname;
			bool bUse;
			int i = 0;
			int[] Mapping = new int[grdDatabase.GRD.RootTable.Columns.Count];
			for (int j = 0; j <= grdDatabase.GRD.RootTable.Columns.Count - 1; j++) {
				Fieldname = grdDatabase.GRD.RootTable.Columns[j].Key;
				bUse = false;
				var fo = modGlobal.Project.CollFields.GetItem(Fieldname);
				if (fo != null) {
					if (fo.Cluster || fo.DSearch) {
						bUse = true;
					}
				}

				// Unlike FuzzyMatch, every field is offered here. Only the used ones are
				// preselected.
				frm.AddDBField(Fieldname, Fieldname, bUse);
				// Here Mapping gets every column index in order, for example 0, 1, 2 for three
				// columns.
				Mapping[i] = j;
				i++;
			}

			bool bOK = false;
			System.Data.DataSet DS = null;
			VALSANO.UniversalDB.ImportFieldCollection iFields = null;

			//Der Importdialog wird aufgerufen
			frm.ShowDialog(this);
			bOK = frm.bOK;
			if (bOK) {
				DS = frm.DS;
				iFields = frm.ImportFields;
			}

			frm.Dispose();
			frm = null;

			if (!bOK) {
				return;
			}

			double Threshold = modGlobal.Project.Threshold;
			double ClusterThreshold = modGlobal.Project.ClusterThreshold;
			// MergeNew is the default and is also preselected in the dialog.
			var MergeResult = VALSANO.FuzzyDupesNet.MergeReturnResults.MergeNew;

			//FuzzyMerge-Options-Dialog anzeigen
			var frmMerge = new frmFuzzyMergeOptions();
			VisualStyleManager1.AddControl(frmMerge, true);

			frmMerge.radMergeNew.Checked = true;
			frmMerge.ucThresholds1.Threshold = Threshold;
			frmMerge.ucThresholds1.ClusterThreshold = ClusterThreshold;

			frmMerge.ShowDialog(this);
			bOK = frmMerge.bOK;
			if (bOK) {
				Threshold = frmMerge.ucThresholds1.Threshold;
				ClusterThreshold = frmMerge.ucThresholds1.ClusterThreshold;
				// Four modes: duplicates, new records only, cleaned duplicates, and otherwise
				// import only.
				if (frmMerge.radMergeDupes.Checked) {
					MergeResult = VALSANO.FuzzyDupesNet.MergeReturnResults.MergeDupes;
				} else if (frmMerge.radMergeNew.Checked) {
					MergeResult = VALSANO.FuzzyDupesNet.MergeReturnResults.MergeNew;
				} else if (frmMerge.radMergeClean.Checked) {
					MergeResult = VALSANO.FuzzyDupesNet.MergeReturnResults.MergeDupesClean;
				} else {
					MergeResult = VALSANO.FuzzyDupesNet.MergeReturnResults.MergeImportOnly;
				}
			}

			frmMerge.Dispose();
			frmMerge = null;
			if (!bOK) {
				return;
			}


			System.Data.DataSet DS_Source = null;
			//Falls nicht das gesamte Dataset angezeigt wird, ein neues Dataset lesen
			if (MaxRecords() > 0 || modGlobal.Project.Canceled) {
				clsProject Project_New = modGlobal.Project.Clone(false);
				Project2Cancel = Project_New;
				if (!Project_New.ReopenProject(0)) {
					modGlobal.ErrMsgBox("Error reopening the Project");
					return;
				}
				DS_Source = Project_New.UDB.DS;
			} else {
				DS_Source = modGlobal.Project.UDB.DS;
				Project2Cancel = modGlobal.Project;
			}

			// As in the match, the import table and its mapping are passed to configure each
			// column.
			VALSANO.FuzzyDupesNet.FuzzyDupes FD = GetInitializedFuzzyDupesObject(DS_Source, DS, iFields);
			if (FD == null) {
				return;
			}

			System.Data.DataTable dtMain = DS_Source.Tables[0];
			System.Data.DataTable dtImport = DS.Tables[0];

			ShowStatus(Resources.Status_FuzzyMergeRunning, false);

			System.Data.DataTable T = null;
			EnableGUI(false);
			try
			{
				   T = FD.FuzzyMerge(dtMain, dtImport, Threshold, ClusterThreshold, MergeResult, true, this);
			} catch (Exception Ex)
			{
				modGlobal.ErrMsgBox(Ex.Message);
			}
			EnableGUI(true);
			Update();

			if (T != null) {
				var DS2 = new System.Data.DataSet();
				DS2.Tables.Add(T);

				modGlobal.CursorWait();
				GRDDupes.SetDataset(DS2);
				// Merge results are read-only.
				GRDDupes.AllowEdit = false;
				GRDDupes.SetSelectable();


				GRDDupes.Title = Resources.MergeResult;
				GRDDupes.Title2 = "";
				GRDDupes.ClearGroups();

				Janus.Windows.GridEX.GridEXFormatCondition fc = null;
				if (GRDDupes.GRD.RootTable != null && GRDDupes.GRD.RootTable.Columns.Count > 0) {
					GRDDupes.GRD.RootTable.FormatConditions.Clear();
					fc = new Janus.Windows.GridEX.GridEXFormatCondition();
					// In merge results the last column marks the row origin. A value of 1 is
					// coloured blue. MergeDupes groups by the column before it, while the other
					// grouped modes group by this column.
					fc.Column = GRDDupes.GRD.RootTable.Columns[GRDDupes.GRD.RootTable.Columns.Count - 1];
					fc.ConditionOperator = Janus.Windows.GridEX.ConditionOperator.Equal;
					fc.Value1 = 1;
					fc.FormatStyle.ForeColor = System.Drawing.Color.Blue;
				}

				switch (MergeResult) {
					// Import-only and cleaned results are both grouped by the last column and
					// coloured by it.
					case VALSANO.FuzzyDupesNet.MergeReturnResults.MergeImportOnly:
						ProgramState = ProgramStates.MergeAll;
						ProgramState1 = ProgramStates.MergeAll;
						// T.Columns.Count is used instead of the grid's column count, because the
						// grid may hide or reorder columns while the table's order is what the
						// index refers to.
						GRDDupes.GroupByColumn(T.Columns.Count - 1);
						if (GRDDupes.GRD.RootTable != null && GRDDupes.GRD.RootTable.Columns.Count > 0) {
							GRDDupes.GRD.RootTable.FormatConditions.Add(fc);
						}
						break;
					case VALSANO.FuzzyDupesNet.MergeReturnResults.MergeDupesClean:
						ProgramState = ProgramStates.MergeClean;
						ProgramState1 = ProgramStates.MergeClean;
						GRDDupes.GroupByColumn(T.Columns.Count - 1);
						if (GRDDupes.GRD.RootTable != null && GRDDupes.GRD.RootTable.Columns.Count > 0) {
							GRDDupes.GRD.RootTable.FormatConditions.Add(fc);
						}
						break;
					case VALSANO.FuzzyDupesNet.MergeReturnResults.MergeDupes:
						ProgramState = ProgramStates.MergeDupes;
						ProgramState1 = ProgramStates.MergeDupes;
						// Duplicate merge groups by the second-to-last column. Only this mode
						// enables unassign and the exact matches for tab 2.
						GRDDupes.GroupByColumn(T.Columns.Count - 2);
						if (GRDDupes.GRD.RootTable != null && GRDDupes.GRD.RootTable.Columns.Count > 0) {
							GRDDupes.GRD.RootTable.FormatConditions.Add(fc);
						}
						break;
					case VALSANO.FuzzyDupesNet.MergeReturnResults.MergeNew:
						// New-record results are neither grouped nor coloured.
						ProgramState = ProgramStates.MergeImport;
						ProgramState1 = ProgramStates.MergeImport;
						break;
				}

				// Selects the first row after grouping.
				GRDDupes.GRD.MoveFirst();

				EnableControls();

				tabMain.SelectedIndex = 1;

				modGlobal.CursorDefault();
			} else {
				EnableControls();
			}

			ShowStatus();

			// A cancelled merge shows no completion message.
			if (!FD.Canceled) {
				modGlobal.InfoMsgBox(Resources.FuzzyMergeReady);
			}

			FD = null;
			System.GC.Collect();
			SetProjectEventHandlers();
		}

		/// <summary>
		/// Stores the chosen language code and tells the user to restart.
		/// </summary>
		private void ChangeLanguage(string GUILanguage) {
			modGlobal.SaveMySetting("GUILanguage", GUILanguage);
			modGlobal.InfoMsgBox(Resources.RestartApplication);
			// The new setting is saved and the check marks change now. The running UI keeps its
			// language until a restart.
			mnuLanguageGerman.Checked = modGlobal.JanusBool(GUILanguage == "de");
			mnuLanguageEnglish.Checked = modGlobal.JanusBool(GUILanguage == "en");
		}

		private void mnuLanguageGerman_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			ChangeLanguage("de");
		}

		private void mnuLanguageEnglish_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			ChangeLanguage("en");
		}

		/// <summary>
		/// Reloads the table with the row limit and keeps the current search state. Does nothing
		/// when no project is open.
		/// </summary>
		private void RequeryDatabase() {
			if (!modGlobal.Project.IsProjectOpen) {
				return;
			}
			Project2Cancel = modGlobal.Project;
			modGlobal.Project.ReopenProject(MaxRecords());
			OpenDataGridAll(false);
		}
		/// <summary>
		/// The table grid's own requery goes through the project, so the row limit and the cancel
		/// target apply.
		/// </summary>
		private void grdDatabase_AfterRequery()
		{
			RequeryDatabase();
		}

		private void mnuRequeryDatabase_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			RequeryDatabase();
		}

		/// <summary>
		/// Commands depend on the selected tab, so they are recomputed on every tab change.
		/// </summary>
		private void tabMain_SelectedTabChanged(object sender, Janus.Windows.UI.Tab.TabEventArgs e)
		{
			EnableControls();
			// Copy stays disabled until a grid reports its state again.
			UpdateEditMenu(null);
		}

		//Markierte Datensätze gleich löschen
		private void mnuDeleteChecked_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			// Deletes the rows checked in the results grid, either by building a cleaned table in
			// memory or by removing the rows from the database by ID.
			bool bDeletePhysical = false;

			//Schauen, ob etwas angezeigt wird.
			if (!modGlobal.Project.IsProjectOpen) {
				return;
			}

			//Options-Dialog anzeigen
			//Physisch oder virtuel Löschen
			var fDelOpt = new frmDeleteOptions();
			VisualStyleManager1.AddControl(fDelOpt, true);

			// A physical delete needs delete rights and an ID column.
			fDelOpt.radDeletePhysical.Enabled = modGlobal.Project.CanDelete && modGlobal.Project.ID != "";
			fDelOpt.ShowDialog(this);

			bool bOK = fDelOpt.bOK;

			if (bOK) {
				bDeletePhysical = fDelOpt.radDeletePhysical.Checked;
			}

			fDelOpt.Dispose();
			fDelOpt = null;

			if (!bOK) {
				return;
			}

			// Repaints after the dialog.
			Update();

			// Writes any pending checkbox edit into the DataTable, so that the flag read below
			// includes the last click.
			GRDDupes.GRD.UpdateData();

			//Falls als gelöscht markierte Datensätze in der Tabelle nicht auch physikalisch gelöscht werden sollen,
			//nur aus der DataTable entfernen.
			Janus.Windows.GridEX.GridEXRow Row;

			if (!bDeletePhysical) {
				// Clone copies only the schema. The delete list then holds only the key column,
				// either the ID or _Line#, with every other column null. DeleteMemory matches on
				// that key alone.
				System.Data.DataTable Tdb = grdDatabase.DS.Tables[0].Clone();
				for (int i = 0; i < GRDDupes.GRD.RowCount; i++) {
					Row = GRDDupes.GRD.GetRow(i);
					// Only record rows with the flag set are taken. Group headers are skipped.
					if (Row.RowType == Janus.Windows.GridEX.RowType.Record && KS.Common.Strings.GetSafeBool(Row.Cells["FuzzyDupesDeleteFlag"].Value)) {
						System.Data.DataRow TDR = Tdb.NewRow();
						if (modGlobal.Project.ID != "") {
							TDR[modGlobal.Project.ID] = Row.Cells[modGlobal.Project.ID].Value;
						} else {
							TDR["_Line#"] = Row.Cells["_Line#"].Value;
						}
						Tdb.Rows.Add(TDR);
					}
				}
				// DeleteMemory matches this list against the full table and shows the result on
				// tab 2.
				DeleteMemory(Tdb);

			//Datensätze physikalisch löschen
			} else {

				modGlobal.CursorWait();
				// Rows are collected first, so deleting them from the grid does not shift the loop
				// over grid row indices.
				System.Collections.ArrayList AryRows = new System.Collections.ArrayList();
				for (int i = 0; i < GRDDupes.GRD.RowCount; i++) {
					Row = GRDDupes.GRD.GetRow(i);
					if (Row.RowType == Janus.Windows.GridEX.RowType.Record && KS.Common.Strings.GetSafeBool(Row.Cells["FuzzyDupesDeleteFlag"].Value)) {
						AryRows.Add(Row);
					}
				}
				modGlobal.CursorDefault();

				// Rückfrage, ob wirklich gelöscht werden soll.
				if (modGlobal.QuestionMsgBox(Resources.QDeleteNRecorde.Replace("%1", AryRows.Count.ToString())) != DialogResult.Yes) {
					return;
				}

				// Created before the status text, and disposed on both exits below.
				EditBase EB = modGlobal.Project.GetEditBase();
				ShowStatus(Resources.Status_DeletingRecords, true);

				//Alle ausgesuchten Rows nach und nach physikalisch löschen
				if (!EB.OpenConnection()) {
					EB.Dispose();
					return;
				}

				int iDeleted = 0;
				// Starts the run: the GUI is disabled and the Esc hint is shown.
				ShowProgress(0);
				int LastProgress = 0;
				int ThisProgress = 0;
				// With no checked rows the loop does not run, so the division below never sees 0.
				int NRows = AryRows.Count;
				int i2 = 0;
				object id = null;

				// Reset before the loop. frmMain_KeyDown sets the flag, and ShowProgress pumps
				// messages, so a key press during the loop is seen here.
				bEscPressed = false;
				foreach (Janus.Windows.GridEX.GridEXRow CRow in AryRows) {
					// Rows are deleted by the project's ID column, which the options dialog
					// required for this path.
					id = CRow.Cells[modGlobal.Project.ID].Value;

					// An exception for one row is swallowed. The row is then reported as an error
					// in the final message.
					try {
						if (EB.DeleteRecord(id)) {
							// iDeleted counts successful deletes, and that count is what the
							// final message reports. A failed row is not counted; the message
							// reports it among the records that could not be deleted.
							iDeleted = iDeleted + 1;
							CRow.Delete();
						}
					} catch (Exception) {
					}

					// Counts the processed rows, deleted or not.
					i2++;
					// Integer division gives whole percents. For example, 3 of 200 rows gives 1.
					// ShowProgress is called only when the value changes.
					ThisProgress = i2 * 100 / NRows;
					if (ThisProgress != LastProgress) {
						ShowProgress(ThisProgress);
						LastProgress = ThisProgress;
					}


					// Checked after each row, so Esc stops the run after the current row has been
					// handled.
					if (bEscPressed) {
						break;
					}

				}
				// Disposed after a normal end and after an Esc break alike.
				EB.Dispose();
				// 100 hides the progress bar and enables the GUI again, so the call is needed even
				// after Esc.
				ShowProgress(100);

				ShowStatus();

				string msg = Resources.NRecordsDeleted.Replace("%1", iDeleted.ToString());
				// Example: Esc after 50 rows with 48 deleted reports 48 deleted and 2 errors. Rows
				// that were not reached are not reported.
				if (i2 - iDeleted > 0) {
					msg = msg + "\r\n" + Resources.NRecordsDeletedErrors.Replace("%1", (i2 - iDeleted).ToString());
				}
				modGlobal.InfoMsgBox(msg);
			}
		}

		/// <summary>
		/// Each explorer item calls the handler of its menu command with null arguments. The keys
		/// match the ones set on the items in InitializeComponent.
		/// </summary>
		private void explorerBar1_ItemClick(object sender, Janus.Windows.ExplorerBar.ItemEventArgs e)
		{
			switch (e.Item.Key) {
				case "ProjectNew":
					mnuProjectNew_Click(null, null);
					break;
				case "ProjectOpen":
					mnuProjectOpen_Click(null, null);
					break;
				case "ProjectEdit":
					mnuProjectEdit_Click(null, null);
					break;
				case "DupeSearch":
					mnuDupeSearch_Click(null, null);
					break;
				case "FuzzyMerge":
					mnuFuzzyMerge_Click(null, null);
					break;
				case "FuzzyMatch":
					mnuFuzzyMatch_Click(null, null);
					break;
				case "Unassign":
					mnuUnassign_Click(null, null);
					break;
				case "DeleteRecord":
					mnuDeleteRecord_Click(null, null);
					break;
				case "DeleteChecked":
					mnuDeleteChecked_Click(null, null);
					break;
				case "MakeDeleteList":
					mnuDeleteList_Click(null, null);
					break;
				case "DeleteFromList":
					mnuDeleteDupes_Click(null, null);
					break;
				case "CleanList":
					mnuCleanResult_Click(null, null);
					break;
				case "NegativeMatch":
					mnuNegativeMatch_Click(null, null);
					break;
				case "PositiveMatch":
					mnuPositiveMatch_Click(null, null);
					break;
				case "Export":
					mnuExport_Click(null, null);
					break;
				case "Requery":
					mnuRequeryDatabase_Click(null, null);
					break;
			}
		}

		/// <summary>
		/// Closes the window once, after the outdated-version notice.
		/// </summary>
		private void tmr_close_Tick(object sender, System.EventArgs e)
		{
			// timer, der das fenster evtl schließt wenn zu alt
			tmr_close.Enabled = false;
			// Runs once, because the timer is disabled first. Close then goes through FormClosing,
			// which may still ask to save the project.
			Close();
		}

		/// <summary>
		/// Handles progress from all three grids. 0 sets the status with the wait cursor, 100
		/// returns to Ready, and every value goes to ShowProgress without the Esc hint.
		/// </summary>
		private void GRD_ProgressChange(int PercentDone, string Status)
		{
			// Grid progress cannot be cancelled, so the Esc hint stays hidden. 0 starts a run with
			// its status text, and 100 returns to Ready.
			if (PercentDone == 0) {
				ShowStatus(Status, true);
				StatusBar1.Panels["ESC"].Visible = false;
			} else if (PercentDone == 100) {
				ShowStatus();
			}
			ShowProgress(PercentDone, false);
		}

		/// <summary>
		/// Exact negative match of the project table against the merge result rows that have no
		/// differences.
		/// </summary>
		private void mnuNegativeMatch_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			MatchAfterImport(VALSANO.FuzzyDupesNet.ExactMatchReturnResults.ReturnNegativeMatch);
		}


		/// <summary>
		/// Exact positive match of the project table against the merge result rows that have no
		/// differences.
		/// </summary>
		private void mnuPositiveMatch_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			MatchAfterImport(VALSANO.FuzzyDupesNet.ExactMatchReturnResults.ReturnPositiveMatch);
		}

		/// <summary>
		/// Matches the project's full table against the rows of the merge result whose last column
		/// is 0, on the ID column or _Line#, and shows the result on tab 2.
		/// </summary>
		private void MatchAfterImport(VALSANO.FuzzyDupesNet.ExactMatchReturnResults MatchResult) {
			int iKeyCol = -1;

			//Wichtig: Die Primary Key Spalte muss angegeben werden.
			if (modGlobal.Project.ID != "") {
				try {
					// The key ordinal comes from the table grid and is used with the full source
					// table, as in DeleteMemory.
					iKeyCol = grdDatabase.DS.Tables[0].Columns[modGlobal.Project.ID].Ordinal;
				} catch {
					modGlobal.ErrMsgBox("IdentityColumn not found in DataTable.");
					return;
				}
			} else {
				try {
					iKeyCol = grdDatabase.DS.Tables[0].Columns["_Line#"].Ordinal;
				} catch {
					modGlobal.ErrMsgBox("_Line# column not found in DataTable.");
					return;
				}
			}

			System.Data.DataSet DS_Source = null;
			//Falls nicht das gesamte Dataset angezeigt wird, ein neues Dataset lesen
			if (MaxRecords() > 0 || modGlobal.Project.Canceled) {
				// Same full-data rule as in the other operations.
				clsProject Project_New = modGlobal.Project.Clone(false);
				Project2Cancel = Project_New;
				if (!Project_New.ReopenProject(0)) {
					modGlobal.ErrMsgBox("Error reopening the Project");
					return;
				}
				DS_Source = Project_New.UDB.DS;
			} else {
				DS_Source = modGlobal.Project.UDB.DS;
				Project2Cancel = modGlobal.Project;
			}

			ShowStatus(Resources.Status_FuzzyMatchRunning, true);

			// No column options are set on this engine. Only the key column index is passed.
			var FD = new VALSANO.FuzzyDupesNet.FuzzyDupes();
			LicenseFD(FD);

			//Nur Zeilen ohne Abweichung in der letzten Spalte '_DiffCount' vergleichen
			int iDiffCol = GRDDupes.DS.Tables[0].Columns.Count - 1;

			// dtMain is the full project table.
			System.Data.DataTable dtMain = DS_Source.Tables[0];
			System.Data.DataTable dtMatch = null;
			try {
				// Clone copies the merge result's schema, and rows are added below.
				dtMatch = GRDDupes.DS.Tables[0].Clone();
				foreach (System.Data.DataRow CRow in GRDDupes.DS.Tables[0].Rows) {
					// Example: a row with 0 in the last column is copied and a row with 2 is left
					// out. An empty or unreadable value counts as 0 through the default.
					if (KS.Common.Strings.GetSafeInteger(CRow[iDiffCol], 0) == 0) {
						// ItemArray copies values, so dtMatch is independent of the grid rows and
						// can be disposed after the match.
						dtMatch.Rows.Add(CRow.ItemArray);
					}
				}
			} catch (Exception Ex) {
				modGlobal.ErrMsgBox(Ex.Message);
				ShowStatus();
				return;
			}

			System.Data.DataTable T = null;
			EnableGUI(false);
			try
			{
				T = FD.ExactMatch(dtMain, dtMatch, iKeyCol, MatchResult);
			} catch (Exception Ex)
			{
				modGlobal.ErrMsgBox(Ex.Message);
			}
			EnableGUI(true);
			Update();

			// The copy is disposed whether or not the match succeeded.
			if (dtMatch != null) {
				dtMatch.Dispose();
			}

			// A cancelled or failed match leaves tab 2 as it was.
			if (FD.Canceled || T == null) {
				ShowStatus();
				return;
			} 

			DS_Source = null;
			System.GC.Collect();

			//Falls vorhanden, die Spalte _Line# entfernen.
			if (T.Columns.Contains("_Line#")) {
				// The helper line column is removed from the result before it is shown.
				T.Columns.Remove("_Line#");
			}

			ShowStatus(Resources.StatusShowData, true);

			var DS = new System.Data.DataSet();
			DS.Tables.Add(T);

			this.tabMain.TabPages[2].Text = Resources.CleanData;

			grdDeleteList.SetDataset(DS);
			grdDeleteList.SetSelectable();

			// Both states show both tabs, and the state chosen here decides the caption of tab 2.
			switch(MatchResult) {
				case VALSANO.FuzzyDupesNet.ExactMatchReturnResults.ReturnNegativeMatch:
					ProgramState = ProgramStates.MatchNegativeAfterMerge;
					ProgramState2 = ProgramStates.MatchNegativeAfterMerge;
					grdDeleteList.Title = Resources.MatchResult;
					break;
				case VALSANO.FuzzyDupesNet.ExactMatchReturnResults.ReturnPositiveMatch:
					ProgramState = ProgramStates.MatchPositiveAfterMerge;
					ProgramState2 = ProgramStates.MatchPositiveAfterMerge;
					grdDeleteList.Title = Resources.MatchResult;
					break;
			}

			grdDeleteList.Title2 = "";
			EnableControls();

			// Tab 2 is visible after EnableControls.
			tabMain.SelectedIndex = 2;

			ShowStatus();

		}

		#region "GUI STYLES"

		/// <summary>
		/// Clears all four style check marks, so that only the one set next stays checked.
		/// </summary>
		private void UncheckStyles()
		{
			mnuGUIStandard.Checked = Janus.Windows.UI.InheritableBoolean.False;
			mnuGUIStudio.Checked = Janus.Windows.UI.InheritableBoolean.False;
			mnuGUIVista.Checked = Janus.Windows.UI.InheritableBoolean.False;
			mnuGUIXP.Checked = Janus.Windows.UI.InheritableBoolean.False;
		}

		/// <summary>
		/// Checks the menu entry of the chosen style, saves the name and makes it the default
		/// colour scheme. Example: "XP" checks the XP entry and saves "XP", while "Dark" checks
		/// Vista and saves "Vista".
		/// </summary>
		private void SetGUIStyle(string GUIStyle)
		{
			UncheckStyles();

			switch (GUIStyle) {
				case "Standard":
					mnuGUIStandard.Checked = Janus.Windows.UI.InheritableBoolean.True;
					break;
				case "Studio":
					mnuGUIStudio.Checked = Janus.Windows.UI.InheritableBoolean.True;
					break;
				case "XP":
					mnuGUIXP.Checked = Janus.Windows.UI.InheritableBoolean.True;
					break;
				case "Vista":
				default:
					mnuGUIVista.Checked = Janus.Windows.UI.InheritableBoolean.True;
					// Any unknown name is stored as Vista, so a bad value in the settings corrects
					// itself on the next save.
					GUIStyle = "Vista";
					break;
			}
			modGlobal.CurrentGUIStyle = GUIStyle;
			// Saved on every call, including the call from the constructor.
			modGlobal.SaveMySetting("GUIStyle", modGlobal.CurrentGUIStyle);
			// Must be one of the scheme names added in the constructor. Otherwise no matching
			// scheme exists.
			VisualStyleManager1.DefaultColorScheme = modGlobal.CurrentGUIStyle;
		}

		private void mnuGUIStandard_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			SetGUIStyle("Standard");
		}

		private void mnuGUIStudio_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			SetGUIStyle("Studio");
		}

		private void mnuGUIVista_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			SetGUIStyle("Vista");
		}

		private void mnuGUIXP_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			SetGUIStyle("XP");
		}

		#endregion

		/// <summary>
		/// The grid that last reported its copy state, or null after a tab change. Copy goes to it.
		/// </summary>
		private KS.VisualStyles.ISupportsEdit LastEditControl = null;
		/// <summary>
		/// Copies from that control, and does nothing when it is null.
		/// </summary>
		private void mnuEditCopy_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			if (LastEditControl != null) {
				LastEditControl.Copy();
			}
		}

		/// <summary>
		/// Called by every grid and by a tab change with null. Copy always goes to the control that
		/// reported last.
		/// </summary>
		private void UpdateEditMenu(KS.VisualStyles.ISupportsEdit sender)
		{
			// A null sender disables Copy.
			if (sender == null) {
				mnuEditCopy.Enabled = Janus.Windows.UI.InheritableBoolean.False;
			} else {
				mnuEditCopy.Enabled = modGlobal.JanusBool(sender.CanCopy);
			}
			LastEditControl = sender;
		}

		/// <summary>
		/// Raised by the results grid before it deletes rows.
		/// </summary>
		private void GRDDupes_CustomDeleteConfirm(ref DialogResult Result)
		{
			// Confirms every grid delete without asking, because the callers have already asked
			// the user.
			Result = DialogResult.Yes;
		}

		/// <summary>
		/// Sets the delete flag on every result row after a confirmation.
		/// </summary>
		private void mnuCheckAll_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			if (modGlobal.QuestionMsgBox(Resources.CheckRowsQuestion) != DialogResult.Yes) {
				return;
			}
			CheckDupes(true);
		}

		private void mnuUncheckAll_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			if (modGlobal.QuestionMsgBox(Resources.UncheckRowsQuestion) != DialogResult.Yes) {
				return;
			}
			CheckDupes(false);
		}

		/// <summary>
		/// Writes bOn into the delete flag of every record in the results grid, then refreshes the
		/// grid.
		/// </summary>
		private void CheckDupes(bool bOn) {
			if (GRDDupes.GRD.RootTable == null) {
				return;
			}

			// The wait cursor stays until ShowStatus() below.
			ShowStatus(Resources.CheckingRows, true);
			
			try {
				var Enum = new clsGridRowEnumerator();
				// AllRecords reads every record, not only the selected ones.
				Enum.InitRead(GRDDupes, clsGridRowEnumerator.GridReaderModes.AllRecords);
				while(!Enum.EOF) {
					System.Data.DataRow R = Enum.Read();
					// Match and merge results have no delete flag, so those rows are skipped
					// instead of failing.
					if (R.Table.Columns.Contains("FuzzyDupesDeleteFlag")) {
						R["FuzzyDupesDeleteFlag"] = bOn;
					}
				}
			} catch (Exception Ex) {
				modGlobal.ErrMsgBox(Ex.Message);
			}

			// Refetch reloads the changed DataRows into the grid, so the checkboxes show the new
			// values.
			GRDDupes.GRD.Refetch();
			// Restores the Ready text and the normal cursor.
			ShowStatus();
		}
	}

}

/*
 * UniversalDB loads one table-like source into the public DataSet DS. The sources are Excel,
 * Access, a DBFBulkMailer3 file, SQL Server, CSV/text, Outlook folders, WAB, SharePoint or an ADO
 * data link. When no parameter Hashtable is given, dialogs ask the user for the file, the
 * credentials and the table. The OLE DB, SQL Server and data link sources share a pattern: an
 * Open…Connection helper picks the source and table, stores them in the table-name fields, pdbName
 * and pdbType, and rebuilds ConnectionParams; its wrapper then runs a SELECT limited by
 * MaxRecords, fills a fresh DS and releases the connection. ConnectionParams is written with the
 * same keys the Params branches read back, so ReopenDatabase can repeat a load for most types
 * without dialogs. Readers that block are parked in CurrentCancelableClass so Cancel can reach
 * them, while progress and status leave through the ProgressChange and ShowStatus events.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Collections;
using System.Runtime.InteropServices;
using KS.Common;
using KS.VisualStyles;
using VALSANO.Wab;

namespace VALSANO.UniversalDB
{
	/// <summary>
	/// An instance is stateful: a successful Open call overwrites pdbType, pdbName and
	/// ConnectionParams, so an instance only describes the most recently opened source. Callers
	/// read the loaded rows from DS, usually DS.Tables[0].
	/// </summary>
	public class UniversalDB
	{

		#region "--- Public varibales ---"
		//Form die an den Betriebssystem-Nachrichtenpumpe (wegen der MessageBoxen) durchgereicht wird
		private System.Windows.Forms.Form pParentForm;
		/// <summary>
		/// Optional. When set, each dialog this class creates is passed to AddControl before it is
		/// shown. When null, that step is skipped and the dialogs keep their own look.
		/// </summary>
		public Janus.Windows.Common.VisualStyleManager VisualStyleManager1;

		/// <summary>
		/// Row limit for every load. A value of 0 or less means no limit. A positive value is
		/// turned into TOP, LIMIT, ROWNUM, FETCH FIRST and similar clauses, or handed to the CSV,
		/// Outlook, WAB and SharePoint readers. For example, 50 turns the Access query into "Select
		/// TOP 50 * From [Kunden]".
		/// </summary>
		public int MaxRecords = 0;
		/// <summary>
		/// Identity of the selected table, set by the Open…Connection helpers and read when the
		/// SELECT is built and by CompleteTablename. The CSV, Outlook, WAB and SharePoint paths
		/// clear the three names to "".
		/// </summary>
		private string pTablename;
		private string pSchemaname;
		private string pCatalogname;
		private TableTypes pTableType;
		/// <summary>
		/// Result of the last load. The OLE DB, SQL Server, data link and SharePoint paths dispose
		/// the previous DataSet before replacing it. The CSV, Outlook and WAB paths assign the
		/// reader's DataSet directly.
		/// </summary>
		public System.Data.DataSet DS;
		/// <summary>
		/// Timeout in seconds, copied onto the OleDbCommand and SqlCommand objects before they run.
		/// The ADO data link Execute calls do not read it.
		/// </summary>
		public int CommandTimeout = 300;

		/// <summary>
		/// pdbType decides which Open method ReopenDatabase calls. pdbName is only a display name:
		/// a file path, "Server / Database", a fixed text, or whatever the data link reports as its
		/// data source.
		/// </summary>
		private DBFTypes pdbType;  // {get;}
		private string pdbName;  // {get;}
		/// <summary>
		/// Only stored and returned through UDBFileName; initUDB starts it as "".
		/// </summary>
		private string pUDBFileName;

		/// <summary>
		/// Replayable description of the last source. Keys per type: Excel Filename/Tablename;
		/// Access adds UserID, Password, DBPassword; SQL Server Server, Catalog, Trusted, UserID,
		/// Password, Tablename, Schemaname; CSV Filename, Delimiter, TextMarker, DecimalMarker,
		/// ConvertFromAscii, ColumnHeaders; Outlook and SharePoint numbered Folder keys; data link
		/// Connectionstring plus table names. Passwords are held here in plain strings.
		/// </summary>
		public Hashtable ConnectionParams;

		/// <summary>
		/// Non-null only while a reader that can be cancelled is working (CSV, Outlook, WAB,
		/// SharePoint). Cancel forwards to it; while it is null, Cancel does nothing and returns
		/// false.
		/// </summary>
		ICancelable CurrentCancelableClass;		//For canceling the currently processing class
		/// <summary>
		/// Reset to false at the start of every Open and ReopenDatabase; set by Cancel. The CSV,
		/// Outlook, WAB and SharePoint loaders return !bCancel, so a cancelled read reports false
		/// even though DS was already assigned.
		/// </summary>
		private bool bCancel;
		/// <summary>
		/// Lets a caller that got false from an Open tell a user cancel apart from a failure that
		/// was already reported by message box.
		/// </summary>
		public bool WasCanceled {
			get {
				return this.bCancel;
			}
		}
		#endregion

		#region "--- Events ---"
		/// <summary>
		/// Backing field with explicit add/remove accessors. The Raise… helpers and the forwarding
		/// handlers invoke this field directly, so the events fire only when at least one handler
		/// is attached.
		/// </summary>
		private ProgressChangeEventHandler ProgressChangeEvent;
		public event ProgressChangeEventHandler ProgressChange
		{
			add
			{
				ProgressChangeEvent += value;
			}
			remove
			{
				ProgressChangeEvent -= value;
			}
		}
		/// <summary>
		/// PercentDone is passed through unchanged from the reader that reports it; this class does
		/// no scaling.
		/// </summary>
		public delegate void ProgressChangeEventHandler(int PercentDone);

		private ShowStatusEventHandler ShowStatusEvent;
		public event ShowStatusEventHandler ShowStatus
		{
			add
			{
				ShowStatusEvent += value;
			}
			remove
			{
				ShowStatusEvent -= value;
			}
		}
		/// <summary>
		/// Status text plus a wait-cursor hint. Each load step sends a resource text with true, and
		/// the step sends ("", false) when it ends, so handlers can treat an empty string as
		/// "idle".
		/// </summary>
		public delegate void ShowStatusEventHandler(string S, bool bWaitCursor);

		private CanceledEventHandler CanceledEvent;
		public event CanceledEventHandler Canceled
		{
			add
			{
				CanceledEvent += value;
			}
			remove
			{
				CanceledEvent -= value;
			}
		}
		/// <summary>
		/// Raised by Cancel after the active reader's Cancel call returned without throwing.
		/// </summary>
		public delegate void CanceledEventHandler();

		/// <summary>
		/// Null check so that raising with no subscribers is a no-op instead of a
		/// NullReferenceException.
		/// </summary>
		private void RaiseEventProgressChange(int PercentDone)
		{
			if(this.ProgressChangeEvent != null)
			{
				this.ProgressChangeEvent(PercentDone);
			}
		}
		private void RaiseEventShowStatus(string S, bool bWaitCursor)
		{
			if(this.ShowStatusEvent != null)
			{
				this.ShowStatusEvent(S, bWaitCursor);
			}
		}
		private void RaiseEventCancel()
		{			
			if (this.CanceledEvent != null)
			{
				this.CanceledEvent();
			}
		}
		#endregion

		#region "--- Properties ---"
		public System.Windows.Forms.Form ParentForm
		{
			get
			{
				return pParentForm;
			}
			set
			{
				pParentForm = value;
			}
		}

		/// <summary>
		/// True for the Access, Excel, SQL Server and DBFBulkMailer3 types. For a data link, the
		/// answer rests on dbName equalling "MS Jet", "EXCEL" or "Microsoft SQL Server" exactly, in
		/// case-sensitive comparison. Any other data link name, and the Text, MySQL, WAB, Outlook,
		/// SharePoint and Unknown types, give false.
		/// </summary>
		public bool IsMicrosoftDB
		{
			get
			{
				switch(this.dbType)
				{
					case DBFTypes.DBFBulkMailer3:
						return true;
					case DBFTypes.DBFTypeAccess:
						return true;
					case DBFTypes.DBFTypeExcel:
						return true;
					case DBFTypes.DBFTypeMSSqlServer:
						return true;
					case DBFTypes.DBFTypeDatalink:
						switch(this.dbName)
						{
							case "MS Jet":
								return true;
							case "EXCEL":
								return true;
							case "Microsoft SQL Server":
								return true;
							default:
							return false;
						}
					default:
						return false;
				}
			}
		}

		/// <summary>
		/// Maps each type to its localized resource text. Any unlisted numeric value that was cast
		/// to DBFTypes falls back to the unknown-type text.
		/// </summary>
		public string DBFTypeString
		{
			get
			{
				switch(this.dbType)
				{
					case DBFTypes.DBFBulkMailer3:
						return Properties.Resources.UDB_DBFBulkMailer3;
					case DBFTypes.DBFTypeAccess:
						return Properties.Resources.UDB_DBFTypeAccess;
					case DBFTypes.DBFTypeDatalink:
						return Properties.Resources.UDB_DBFTypeDatalink;
					case DBFTypes.DBFTypeExcel:
						return Properties.Resources.UDB_DBFTypeExcel;
					case DBFTypes.DBFTypeMSSqlServer:
						return Properties.Resources.UDB_DBFTypeMSSqlServer;
					case DBFTypes.DBFTypeMySQL:
						return Properties.Resources.UDB_DBFTypeMySQL;
					case DBFTypes.DBFTypeOutlook:
						return Properties.Resources.UDB_DBFTypeOutlook;
					case DBFTypes.DBFTypeText:
						return Properties.Resources.UDB_DBFTypeText;
					case DBFTypes.DBFTypeUnknown:
						return Properties.Resources.UDB_DBFTypeUnknown;
					case DBFTypes.DBFTypeWAB:
						return Properties.Resources.UDB_DBFTypeWAB;
					case DBFTypes.DBFSharePoint:
						return Properties.Resources.UDB_DBFTypeSharePoint;
					default:
						return Properties.Resources.UDB_DBFTypeUnknown;
				}
			}
		}

		public DBFTypes dbType
		{
			get 
			{
				return pdbType;
			}
		}

		public string dbName
		{
			get 
			{
				return pdbName;
			}
		}

		public string UDBFileName
		{
			get
			{
				return pUDBFileName;
			}
			set
			{
				pUDBFileName = value;
			}
		}

		/// <summary>
		/// Members carry explicit numbers, so reordering the declarations does not change any
		/// member's value. ReopenDatabase handles DBFTypeMySQL and DBFTypeUnknown by returning
		/// false.
		/// </summary>
		public enum DBFTypes
		{
			DBFTypeUnknown = 0,
			DBFTypeDatalink = 1,
			DBFTypeText = 2,
			DBFTypeAccess = 3,
			DBFTypeExcel = 4,
			DBFTypeMSSqlServer = 5,           // Für MS SQL-Server
			DBFTypeMySQL = 6,                 // Für MySQL
			DBFTypeWAB = 7,
			DBFTypeOutlook = 8,
			DBFBulkMailer3 = 9,
			DBFSharePoint = 10
		}

		/// <summary>
		/// Builds the name from catalog, schema and table through CTableName. Brackets selects the
		/// bracketed form, which is the form OpenSQLServer puts into its query.
		/// </summary>
		public string CompleteTablename(bool Brackets)
		{
			CTableName C = new CTableName(pCatalogname, pSchemaname, pTablename);
			return C.CompleteTableName(Brackets);
		}

		public string Tablename
		{
			get 
			{
				return pTablename;
			}
		}

		public string Schemaname
		{
			get
			{
				return pSchemaname;
			}
		}

		public string Catalogname
		{
			get
			{
				return pCatalogname;
			}
		}

		public TableTypes TableType
		{
			get 
			{
				return pTableType;
			}
		}

		/// <summary>
		/// In this class only ttTable, ttView and ttLink are ever assigned, and only on the dialog
		/// paths. Loads driven by Params leave ttUnknown.
		/// </summary>
		public enum TableTypes
		{
			ttUnknown = 0,
			ttTable = 1,
			ttView = 2,
			ttSysTable = 3,
			ttLink = 4,
			ttStoredProcedure = 5
		}
		#endregion
		
		/// <summary>
		/// Shared by both constructors. ConnectionParams must exist before any Open runs, because
		/// every Open path calls Clear on it before adding keys.
		/// </summary>
		private void initUDB()
		{
			bCancel = false;
			pUDBFileName = "";
			ConnectionParams = new Hashtable();

		}
		#region "--- Constructors ---"
		/// <summary>
		/// Without a parent form, dialogs are shown with a null owner.
		/// </summary>
		public UniversalDB()
		{
			initUDB();

			pParentForm = null;
		}

		/// <summary>
		/// Constructor mit Parent Form für das Anzeigen der MessageBoxen
		/// </summary>
		/// <param name="ParentForm"></param>
		public UniversalDB(System.Windows.Forms.Form ParentForm)
		{
			initUDB();
			pParentForm = ParentForm;
		}
		#endregion

		#region "--- Connectionstring functions ---"
		/// <summary>
		/// Gibt den Connectionstring für das OleDB öffnen einer Access-Datenbank 
		/// </summary>
		/// <param name="Filename">Datenbankfile</param>
		/// <returns>OleDB-String</returns>
		public string GetAccessConnectionStringStandard(string Filename)
		{
			//Provider=Microsoft.Jet.OLEDB.4.0;Data Source=c:\Dir1\Dir2\Dbname.MDB;User Id=admin;Password=;
			//Provider=Microsoft.Jet.OLEDB.4.0;Data Source=c:\Dir1\Dir2\Dbname.MDB;User Id=admin;Password=;Jet OLEDB:Database Password=mypassword;
			string R = "";
			// Only an extension that lower-cases to "accdb" selects the ACE 12.0 provider. Every
			// other value, including "mdb", "ACCDB" in upper case excepted, and a missing
			// extension, falls to Jet 4.0. The file name is inserted verbatim, and the login is
			// fixed to admin with empty passwords.
			string Ext = Strings.GetExtension(Filename, false).ToLower();

			switch(Ext)
			{
				case "accdb":
					//Connectionstring: 
					R = "Provider=Microsoft.ACE.OLEDB.12.0;" 
						+ "Data Source=" + Filename + ";" 
						+ "User Id=admin;" 
						+ "Password=;";
					break;
					
				default:
					//Connectionstring: 
					R = "Provider=Microsoft.Jet.OLEDB.4.0;" 
						+ "Data Source=" + Filename + ";" 
						+ "User Id=admin;"
						+ "Password=;";
					break;
			}

			return R;
		}

		/// <summary>
		/// Gibt den Connectionstring für das OleDB öffnen einer Access-Datenbank 
		/// </summary>
		/// <param name="Filename">Datenbankfile</param>
		/// <param name="UserID">Benutzer</param>
		/// <param name="Password">Benutzerpasswort</param>
		/// <param name="DBPassword">Datenbank-Passwort</param>
		/// <returns>OleDB-String</returns>
		public string GetAccessConnectionStringPW(string Filename, string UserID, string Password, string DBPassword)
		{
			//Provider=Microsoft.Jet.OLEDB.4.0;Data Source=c:\Dir1\Dir2\Dbname.MDB;User Id=admin;Password=;
			//Provider=Microsoft.Jet.OLEDB.4.0;Data Source=c:\Dir1\Dir2\Dbname.MDB;User Id=admin;Password=;Jet OLEDB:Database Password=mypassword;
			string R = "";
			// Same provider choice as the standard variant, but the user, the user password and
			// the database password are inserted as given. Empty strings produce "User
			// Id=;Password=;Jet OLEDB:Database Password=;".
			string Ext = Strings.GetExtension(Filename, false).ToLower();

			switch(Ext)
			{
				case "accdb":
					//Connectionstring: 
					R = "Provider=Microsoft.ACE.OLEDB.12.0;" 
						+ "Data Source=" + Filename + ";" 
						+ "User Id=" + UserID + ";" 
						+ "Password=" + Password + ";" 
						+ "Jet OLEDB:Database Password=" + DBPassword + ";";
					break;
					
				default:
					//Connectionstring: 
					R = "Provider=Microsoft.Jet.OLEDB.4.0;" 
						+ "Data Source=" + Filename + ";" 
						+ "User Id=" + UserID + ";" 
						+ "Password=" + Password + ";" 
						+ "Jet OLEDB:Database Password=" + DBPassword + ";";
					break;
			}

			return R;
		}

		/// <summary>
		/// Connectionstring für das OLEDB öffnen von EXCEL
		/// </summary>
		/// <param name="Filename">Excel-Datei</param>
		/// <param name="HDR">Die erste Datenreihe als Überschrift benutzen</param>
		/// <returns>OleDB-String</returns>
		public string GetExcelConnectionStringStandard(string Filename, bool HDR)
		{
			string R = "";
			// HDR=Yes makes the first sheet row supply the column names. IMEX=1 is always added.
			string tmpHDR = "";
			if(HDR==true)
				tmpHDR = "Yes";
			else
				tmpHDR = "No";

			// "xlsx", "xlsm" and "xlsb" use ACE with Excel 12.0. "xls" and any other extension use
			// Jet with Excel 8.0. For example, "Liste.XLSM" lower-cases to "xlsm" and gets the ACE
			// string.
			string Ext = Strings.GetExtension(Filename, false).ToLower();

			switch(Ext)
			{
				case "xlsx":
					R = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + Filename + ";Extended Properties=\"Excel 12.0;HDR=" + tmpHDR + ";IMEX=1\";";
					break;
				case "xlsm":
					R = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + Filename + ";Extended Properties=\"Excel 12.0;HDR=" + tmpHDR + ";IMEX=1\";";
					break;
				case "xlsb":
					R = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + Filename + ";Extended Properties=\"Excel 12.0;HDR=" + tmpHDR + ";IMEX=1\";";
					break;
				case "xls":
					R = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Filename + ";Extended Properties=\"Excel 8.0;HDR=" + tmpHDR + ";IMEX=1\";";
					break;
				default:
					R = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Filename + ";Extended Properties=\"Excel 8.0;HDR=" + tmpHDR + ";IMEX=1\";";
					break;
			}

			return R;
		}

		/// <summary>
		/// Connectionstring für das OleDB öffnen von SQL-Server bzw MSDE
		/// </summary>
		/// <param name="Server">SQL-Servername</param>
		/// <param name="Database">SQL-Datenbankname</param>
		/// <param name="bWinSecurity">Mit Windows-Benutzer anmelden</param>
		/// <param name="UserID">Benutzer</param>
		/// <param name="Password">Benutzerpasswort</param>
		/// <returns>OleDB-String</returns>
		public string GetSQLServerConnectionString(string Server, string Database, bool bWinSecurity, string UserID, string Password)
		{
			// Unlike the other builders this returns SqlClient syntax without a Provider key,
			// because it is assigned to a SqlConnection. With SQL authentication it embeds the
			// password and sets Persist Security Info=True.
			string R;

			if(bWinSecurity)
			{
				//Win-Security
				R = "Integrated Security=SSPI;Persist Security Info=False;Initial Catalog=" + Database + ";Data Source=" + Server;
			}
			else
			{
				//SQL-Server-Security
				R = "Password=" + Password + ";" + "Persist Security Info=True;User ID=" + UserID + ";Initial Catalog=" + Database + ";Data Source=" + Server;
			}

			return R;
		}
		#endregion

		#region "--- Open functions ---"

		#region ---- Open Excel ----
		//Provider=Microsoft.Jet.OLEDB.4.0;Data Source="c:\ndriver50\data\employee.xls";Extended Properties="Excel 8.0;"

		/// <summary>
		/// Connection für Excel-Datei öffnen
		/// </summary>
		/// <param name="FName">Name der Datei (optional, wenn Null im Dialog nach der Datei fragen</param>
		/// <param name="Params">Params (optional)</param>
		/// <returns>Connection</returns>
		public System.Data.OleDb.OleDbConnection OpenExcelConnection(string FName, Hashtable Params)
		{
			// Returns an already opened connection, which the caller owns and must dispose, or
			// null after reporting the problem. When Params is given, the FName argument is
			// ignored: file and table come from Params["Filename"] and Params["Tablename"], and no
			// dialog appears. When Params is null and FName is "", a file dialog asks; cancelling
			// it returns null without any message.
			System.Data.OleDb.OleDbConnection R;
			string Tablename;
			// This local shadows the field of the same name and is only copied into the field once
			// everything has succeeded.
			TableTypes pTableType = TableTypes.ttUnknown;

			if (Params==null)
			{
				if (FName=="")
				{
					OpenFileDialog Dlg = new OpenFileDialog();
					Dlg.Title = Properties.Resources.UDB1;
					Dlg.Filter = Properties.Resources.UDB2;
					Dlg.FilterIndex = 1;
					Dlg.FileName = "";

					if (Dlg.ShowDialog(pParentForm)!=System.Windows.Forms.DialogResult.OK)
					{
						Dlg.Dispose();
						return null;
					}
					FName = Dlg.FileName;
					Dlg.Dispose();
				}
			}
			else
			{
				FName = (string)Params["Filename"];
			}

			// Checked on both paths, so a file stored in ConnectionParams that has since been
			// removed fails here on reopen.
			if (!HelperFunctions.FileExists(FName))
			{
				modGlobal.ErrMsgBox(Properties.Resources.UDB3 + "\r\n" + FName);
				return null;
			}

			//Connectionstring und Connection erstellen
			R = new System.Data.OleDb.OleDbConnection();
			try
			{
				// HDR is hard-wired to true here, so the first row of the sheet always supplies
				// the column names.
				R.ConnectionString = this.GetExcelConnectionStringStandard(FName, true);
				R.Open();
			}
			catch (System.Exception ex)
			{
				modGlobal.ErrMsgBox(ex.Message);
				return null;
			}

			//Liste mit Tabellen/Sheets füllen
			DataTable Schema;			
			if (Params==null)
			{
				try
				{
					// Lists the workbook's tables. Only rows typed TABLE, VIEW or LINK reach the
					// list, with image 0, 1 or 2 and a tag; system tables, ACCESS TABLE and other
					// types are skipped.
					Schema = R.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);			
				}
				catch (System.Exception ex)
				{
					modGlobal.ErrMsgBox(ex.Message);
					return null;
				} 

				//Liste mit Tabellen/Sheets
				int iImage;
				ListViewItem Item;
				string Tag = "";

				frmSelectTable Dlg;
				Dlg = new frmSelectTable();
				if (VisualStyleManager1!=null) VisualStyleManager1.AddControl(Dlg, true);
				// DefaultView.Table refers back to Schema itself, so this walks every schema row
				// in its stored order.
				foreach (DataRow Row in Schema.DefaultView.Table.Rows)
				{
					switch (Strings.GetSafeString(Row["TABLE_TYPE"]))
					{
						case "TABLE":
							iImage = 0;
							Tag = "<T>";
							break;
						case "VIEW":
							iImage = 1;
							Tag = "<V>";
							break;
						case "LINK":
							iImage = 2;
							Tag = "<L>";
							break;
						case "SYSTEM TABLE":
							iImage = -1;
							break;
						case "ACCESS TABLE":
							iImage = -1;
							break;
						default:
							iImage = -1;
							break;
					}
					if (iImage >= 0)
					{
						Item = Dlg.ListView1.Items.Add(Strings.GetSafeString(Row["TABLE_NAME"]));
						Item.ImageIndex = iImage;
						Item.Tag = Tag;
					}					
				}
				// Preselects the first entry so that pressing OK at once picks a table; an empty
				// list leaves nothing selected.
				if (Dlg.ListView1.Items.Count > 0)
				{
					Dlg.ListView1.Items[0].Selected = true;
					Dlg.ListView1.Focus();
				}

				//Dialog zeigen
				Dlg.ShowDialog(pParentForm);
				if (pParentForm!=null) pParentForm.Update();				
				// bOK stays false when the user closes the dialog without choosing. The opened
				// connection is disposed here because no caller will get it.
				if (!Dlg.bOK)
				{
					Dlg.Dispose();
					R.Dispose();
					return null;
				}

				//Wenn OK
				Tablename = Dlg.SelectedTablename;
				Tag = Dlg.SelectedTag;
				// The selected tag is mapped to a TableTypes value; any tag not listed leaves
				// ttUnknown.
				switch(Tag)
				{
					case "T":
						pTableType = TableTypes.ttTable;
						break;
					case "V":
						pTableType = TableTypes.ttView;
						break;
					case "L":
						pTableType = TableTypes.ttLink;
						break;
				}
				Dlg.Dispose();
			}
			else
			{
				Tablename = (string)Params["Tablename"];
			}

			//Variablen befüllen
			this.pTablename = Tablename;
			this.pSchemaname = "";
			this.pCatalogname = "";
			this.pTableType = pTableType;

			// Locals were read from Params before this Clear. That order matters, because the
			// parameterless ReopenDatabase passes this same Hashtable in as Params.
			this.ConnectionParams.Clear();
			this.ConnectionParams.Add("Filename", FName);
			this.ConnectionParams.Add("Tablename", this.pTablename);

			// For Excel the display name is the full file path.
			this.pdbName = FName;
			this.pdbType = DBFTypes.DBFTypeExcel;

			return R;
		}

		public bool OpenExcel()
		{
			return OpenExcel("");
		}

		public bool OpenExcel(string FName)
		{
			return OpenExcel(FName, null);
		}

		/// <summary>
		/// Two stages: OpenExcelConnection supplies an open connection and the table name, then
		/// this method reads the whole sheet, or its first MaxRecords rows, into a new DS.
		/// </summary>
		public bool OpenExcel(string FName, Hashtable Params)
		{
			bCancel = false;

			RaiseEventShowStatus(Properties.Resources.UDB22, true);

			//Connection erstellen (Ggf. Excel-Datenbank über Dialog angebem lassen.
			System.Data.OleDb.OleDbConnection R = this.OpenExcelConnection(FName, Params);
			if (R==null) return false;

			// DS is replaced only after a connection exists, so a cancelled or failed connect
			// keeps the previous data. A failure after this point leaves an empty DS.
			if (DS!=null)
			{
				DS.Dispose();
				DS = null;
			}
			DS = new DataSet();
			
			//commandstring bauen			
			string SQLCommand;
			// The table name is wrapped in brackets as is. For example, MaxRecords 100 and table
			// "Kunden" give "Select TOP 100 * From [Kunden]".
			if (MaxRecords>0)
			{
				SQLCommand = "Select TOP " + MaxRecords.ToString() + " * From [" + this.pTablename + "]";
			}
			else
			{
				SQLCommand = "Select * From [" + this.pTablename + "]";
			}

			//Command erstellen
			System.Data.OleDb.OleDbCommand Command = null;
			try
			{
				Command = new System.Data.OleDb.OleDbCommand(SQLCommand, R);
				Command.CommandTimeout = CommandTimeout;
			}
			catch (Exception ex)
			{
				modGlobal.CursorDefault();
				modGlobal.ErrMsgBox(ex.Message);
				return false;
			}

			//Adapter und Daten erstellen
			OleDbDataAdapter A = null;
			try
			{
				A = new OleDbDataAdapter();
				A.SelectCommand = Command;
				RaiseEventShowStatus(Properties.Resources.Import7, true);
				// Fill creates one DataTable in DS from the query result; the connection, already
				// open, stays open until the finally block.
				A.Fill(DS);
			}
			catch (Exception ex)
			{
				modGlobal.CursorDefault();
				modGlobal.ErrMsgBox(ex.Message);
				return false;
			}
			finally
			{
				if(Command!=null) Command.Dispose();
				if(A!=null) A.Dispose();
				try
				{
					if(R!=null) R.Dispose();
				}
				catch (Exception) {}
				modGlobal.CursorDefault();
				RaiseEventShowStatus("", false);
			}

			return true;
		}
		#endregion
		#region ---- Open MS-Access ----
		
		//Provider=Microsoft.Jet.OLEDB.4.0;Data Source=c:\Dir1\Dir2\Dbname.MDB;User Id=admin;Password=;
		//Provider=Microsoft.Jet.OLEDB.4.0;Data Source=c:\Dir1\Dir2\Dbname.MDB;User Id=admin;Password=;Jet OLEDB:Database Password=mypassword;

		/// <summary>
		/// Connection für Access-Datei öffnen
		/// </summary>
		/// <param name="FName">Name der Datei (optional, wenn Null im Dialog nach der Datei fragen</param>
		/// <param name="Params">Params (optional)</param>
		/// <returns>Connection</returns>
		public System.Data.OleDb.OleDbConnection OpenAccessConnection(string FName, Hashtable Params)
		{
			// Same contract as OpenExcelConnection, plus credentials. With Params, the keys
			// Filename, UserID, Password, DBPassword and Tablename are read; a missing key casts
			// to null, which then enters the connection string as empty text. Without Params, all
			// credentials start empty.
			System.Data.OleDb.OleDbConnection R;
			string UserID = "";
			string Password = "";
			string DBPassword = "";
			string Tablename;
			TableTypes pTableType = TableTypes.ttUnknown;

			//Datenbank/File öffnen
			if (Params==null)
			{
				if (FName=="")
				{
					OpenFileDialog Dlg = new OpenFileDialog();
					Dlg.Title = Properties.Resources.UDB4;
					Dlg.Filter = Properties.Resources.UDB5;
					Dlg.FilterIndex = 1;
					Dlg.FileName = "";

					if (Dlg.ShowDialog(pParentForm)!=System.Windows.Forms.DialogResult.OK)
					{
						Dlg.Dispose();
						return null;
					}
					FName = Dlg.FileName;
					Dlg.Dispose();
				}
			}
			else
			{
				FName = (string)Params["Filename"];
				UserID = (string)Params["UserID"];
				Password = (string)Params["Password"];
				DBPassword = (string)Params["DBPassword"];
			}

			if (!HelperFunctions.FileExists(FName))
			{
				modGlobal.ErrMsgBox(Properties.Resources.UDB3 + "\r\n" + FName);
				return null;
			}
			
			//Connection-ojekt erstellen
			R = new System.Data.OleDb.OleDbConnection();
			try
			{
				R.ConnectionString = this.GetAccessConnectionStringPW(FName, UserID, Password, DBPassword);
			}
			catch (Exception ex)
			{
				modGlobal.ErrMsgBox(ex.Message);
				return null;
			}
			
			//Connection öffnen
			while(true)
			{
				try
				{
					R.Open();
				}
				catch (OleDbException oleex)
				{
					int C = oleex.ErrorCode;
					switch (C)
					{
						case -2147217843:
							//Datenbank-Passwort
							frmDBPassword Dlg = new frmDBPassword();
							if (VisualStyleManager1!=null) VisualStyleManager1.AddControl(Dlg, true);
							Dlg.ShowDialog(pParentForm);
							if (Dlg.bOK)
							{
								UserID = Dlg.txtUser.Text;
								Password = Dlg.txtUserPassword.Text;
								DBPassword = Dlg.txtPassword.Text;
								R.ConnectionString = this.GetAccessConnectionStringPW(FName, UserID, Password, DBPassword);
							}
							else
							{
								Dlg.Dispose();
								return null;
							}
							Dlg.Dispose();
							continue;
						// Any other OLE DB error code ends the attempt with a message and null.
						default:
							modGlobal.ErrMsgBox(oleex.Message);
							return null;
					}
				}
				catch (Exception ex)
				{
					modGlobal.ErrMsgBox(ex.Message);
					return null;
				}
				// Reached only after Open returned normally; every failing branch either continues
				// or returns.
				break;
			}

			//Liste mit Tabellen/Sheets füllen
			DataTable Schema;			
			if (Params==null)
			{
				try
				{
					// On this path the table list comes from the schema, filtered exactly as in
					// OpenExcelConnection: TABLE, VIEW and LINK only.
					Schema = R.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);			
				}
				catch (Exception ex)
				{
					modGlobal.ErrMsgBox(ex.Message);
					return null;
				} 

				//Liste mit Tabellen/Sheets
				int iImage;
				ListViewItem Item;
				string Tag = "";

				frmSelectTable Dlg;
				Dlg = new frmSelectTable();
				if (VisualStyleManager1!=null) VisualStyleManager1.AddControl(Dlg, true);

				foreach (DataRow Row in Schema.DefaultView.Table.Rows)
				{
					switch (Strings.GetSafeString(Row["TABLE_TYPE"]))
					{
						case "TABLE":
							iImage = 0;
							Tag = "<T>";
							break;
						case "VIEW":
							iImage = 1;
							Tag = "<V>";
							break;
						case "LINK":
							iImage = 2;
							Tag = "<L>";
							break;
						case "SYSTEM TABLE":
							iImage = -1;
							break;
						case "ACCESS TABLE":
							iImage = -1;
							break;
						default:
							iImage = -1;
							break;
					}
					if (iImage >= 0)
					{
						Item = Dlg.ListView1.Items.Add(Strings.GetSafeString(Row["TABLE_NAME"]));
						Item.ImageIndex = iImage;
						Item.Tag = Tag;
					}					
				}
				if (Dlg.ListView1.Items.Count > 0)
				{
					Dlg.ListView1.Items[0].Selected = true;
					Dlg.ListView1.Focus();
				}

				//Dialog zeigen
				Dlg.ShowDialog(pParentForm);
				if (pParentForm!=null) pParentForm.Update();				
				if (!Dlg.bOK)
				{
					Dlg.Dispose();
					R.Dispose();
					return null;
				}

				//Wenn OK
				Tablename = Dlg.SelectedTablename;
				Tag = Dlg.SelectedTag;
				switch(Tag)
				{
					case "T":
						pTableType = TableTypes.ttTable;
						break;
					case "V":
						pTableType = TableTypes.ttView;
						break;
					case "L":
						pTableType = TableTypes.ttLink;
						break;
				}
				Dlg.Dispose();
			}
			else
			{
				Tablename = (string)Params["Tablename"];
			}

			//Variablen befüllen
			this.pTablename = Tablename;
			this.pSchemaname = "";
			this.pCatalogname = "";
			this.pTableType = pTableType;

			// The credentials that finally worked, including those typed into the password dialog,
			// are stored so that a reopen can connect without prompting.
			this.ConnectionParams.Clear();
			this.ConnectionParams.Add("Filename", FName);
			this.ConnectionParams.Add("UserID", UserID);
			this.ConnectionParams.Add("Password", Password);
			this.ConnectionParams.Add("DBPassword", DBPassword);
			this.ConnectionParams.Add("Tablename", this.pTablename);

			this.pdbName = FName;
			this.pdbType = DBFTypes.DBFTypeAccess;

			return R;
		}


		/// <summary>
		/// Access-Datenbank öffnen, Datenbankdatei über Dialog auswählen
		/// </summary>
		/// <returns></returns>
		public bool OpenAccess()
		{
			return OpenAccess("");
		}

		/// <summary>
		/// Access-Datenbank öffnen
		/// </summary>
		/// <param name="FName">Datenbankfile, wenn Leerstring Dialog anzeigen</param>
		/// <returns></returns>
		public bool OpenAccess(string FName)
		{
			return OpenAccess(FName, null);
		}


		/// <summary>
		/// Access-Datenbank öffnen
		/// </summary>
		/// <param name="FName">Datenbankfile, wenn Leerstring Dialog anzeigen</param>
		/// <param name="Params">Weitere Parameter (optional)</param>
		/// <returns></returns>
		public bool OpenAccess(string FName, Hashtable Params)
		{
			// Same two-stage flow as OpenExcel: a connection and a table from
			// OpenAccessConnection, then one bracketed SELECT into a new DS, with all objects
			// released in finally.
			bCancel = false;

			RaiseEventShowStatus(Properties.Resources.UDB23, true);

			//Sql-Connection vorbereiten
			System.Data.OleDb.OleDbConnection R = this.OpenAccessConnection(FName, Params);
			if (R==null) return false;

			//Mit Command öffnen
			if (DS!=null)
			{
				DS.Dispose();
				DS = null;
			}
			DS = new DataSet();
			
			//commandstring bauen			
			string SQLCommand;
			// For example, MaxRecords 20 and table "Adressen" give "Select TOP 20 * From
			// [Adressen]"; 0 reads every row.
			if (MaxRecords > 0)
				{
					SQLCommand = "Select TOP " + MaxRecords.ToString() + " * From [" + this.pTablename + "]";
				}
				else
				{
					SQLCommand = "Select * From [" + this.pTablename + "]";
				}

			//Command erstellen
			System.Data.OleDb.OleDbCommand Command = null;
			try
			{
				Command = new System.Data.OleDb.OleDbCommand(SQLCommand, R);
				Command.CommandTimeout = CommandTimeout;
			}
			catch (Exception ex)
			{
				modGlobal.CursorDefault();
				modGlobal.ErrMsgBox(ex.Message);
				return false;
			}

			//Adapter und Daten erstellen
			OleDbDataAdapter A = null;
			try
			{
				A = new System.Data.OleDb.OleDbDataAdapter();
				A.SelectCommand = Command;
				RaiseEventShowStatus(Properties.Resources.Import7, true);
				A.Fill(DS);
			}
			catch (Exception ex)
			{
				modGlobal.CursorDefault();
				modGlobal.ErrMsgBox(ex.Message);
				return false;
			}
			finally
			{
				if(Command!=null) Command.Dispose();
				if(A!=null) A.Dispose();
				try
				{
					if(R!=null) R.Dispose();
				}
				catch (Exception) {}
				RaiseEventShowStatus("", false);
				modGlobal.CursorDefault();
			}

			return true;
		}

		#endregion
		#region ---- Open BulkMailer ----

		/// <summary>
		/// Connection für BulkMailer3 Verteilerdatei öffnen
		/// </summary>
		/// <param name="FName">Dateiname (optional, wenn Leerstring im Dialog nach der Datei fragen)</param>
		/// <param name="Params">Params (optional)</param>
		/// <returns>Connection</returns>
		public System.Data.OleDb.OleDbConnection OpenBulkMailer3Connection(string FName, Hashtable Params)
		{
			// Opens a DBFBulkMailer3 distribution file, which is an Access database read through
			// the same providers. There is no table dialog: the table is fixed to "Adressen", and
			// pTableType stays ttUnknown.
			System.Data.OleDb.OleDbConnection R;
			string Tablename;
			TableTypes pTableType = TableTypes.ttUnknown;

			//Datenbank/File öffnen
			if (Params==null)
			{
				if (FName=="")
				{
					OpenFileDialog Dlg = new OpenFileDialog();
					Dlg.Title = Properties.Resources.UDB6;
					Dlg.Filter = Properties.Resources.UDB7;
					Dlg.FilterIndex = 1;
					Dlg.FileName = "";

					if (Dlg.ShowDialog(pParentForm)!=System.Windows.Forms.DialogResult.OK)
					{
						Dlg.Dispose();
						return null;
					}
					FName = Dlg.FileName;
					Dlg.Dispose();
				}
			}
			else
			{
				FName = (string)Params["Filename"];
			}

			if (!HelperFunctions.FileExists(FName))
			{
				modGlobal.ErrMsgBox(Properties.Resources.UDB3 + "\r\n" + FName);
				return null;
			}
			R = new System.Data.OleDb.OleDbConnection();
			// The first attempt always uses the admin login with empty passwords. Only when that
			// fails with the password error code does the dialog in the loop below ask for
			// credentials.
			R.ConnectionString = this.GetAccessConnectionStringStandard(FName);
			
			//Connection öffnen
			while(true)
			{
				try
				{
					R.Open();
				}
				catch (OleDbException oleex)
				{
					int C = oleex.ErrorCode;
					switch (C)
					{
						// The typed credentials go straight into the connection string and are not
						// kept in ConnectionParams, so every reopen starts again from the
						// empty-password string and may prompt again.
						case -2147217843:
							//Datenbank-Passwort
							frmDBPassword Dlg = new frmDBPassword();
							if (VisualStyleManager1!=null) VisualStyleManager1.AddControl(Dlg, true);
							Dlg.ShowDialog(pParentForm);
							if (Dlg.bOK)
							{
								R.ConnectionString = this.GetAccessConnectionStringPW(FName, Dlg.txtUser.Text, Dlg.txtUserPassword.Text, Dlg.txtPassword.Text);
							}
							else
							{
								Dlg.Dispose();
								return null;
							}
							Dlg.Dispose();
							continue;
						default:
							modGlobal.ErrMsgBox(oleex.Message);
							return null;
					}
				}
				catch (Exception ex)
				{
					modGlobal.ErrMsgBox(ex.Message);
					return null;
				}
				break;
			}

			Tablename = "Adressen";

			//Variablen setzen
			this.pTablename = Tablename;
			this.pSchemaname = "";
			this.pCatalogname = "";
			this.pTableType = pTableType;

			//ConnectionParams setzen
			this.ConnectionParams.Clear();
			// Only Filename and Tablename are recorded; the Params branch above reads nothing but
			// Filename.
			this.ConnectionParams.Add("Filename", FName);
			this.ConnectionParams.Add("Tablename", this.pTablename);

			this.pdbName = FName;
			this.pdbType = DBFTypes.DBFBulkMailer3;

			return R;
		}


		/// <summary>
		/// BulkMailer3 Verteilerdatei öffnen mit Dialog auswählen
		/// </summary>
		/// <returns></returns>
		public bool OpenBulkMailer3()
		{
			return OpenBulkMailer3("");
		}

		/// <summary>
		/// BulkMailer3 Verteilerdatei öffnen
		/// </summary>
		/// <param name="FName">Dateiname</param>
		/// <returns>Erfolgreich?</returns>
		public bool OpenBulkMailer3(string FName)
		{
			return OpenBulkMailer3(FName, null);
		}

		/// <summary>
		/// BulkMailer3 Verteilerdatei öffnen in dataset laden
		/// </summary>
		/// <param name="FName">Dateiname</param>
		/// <param name="Params">Parameter (optional)</param>
		/// <returns>Ergebnis</returns>
		public bool OpenBulkMailer3(string FName, Hashtable Params)
		{
			// The query joins the address rows to their group names. The INNER JOIN drops any
			// address whose Gruppe value matches no Gruppen.ID, and the group text arrives as the
			// extra column GroupStr.
			bCancel = false;

			System.Data.OleDb.OleDbConnection R = this.OpenBulkMailer3Connection(FName, Params);
			if (R==null) return false;

			//Mit Command öffnen
			if (DS!=null)
			{
				DS.Dispose();
				DS = null;
			}
			DS = new DataSet();
			
			//commandstring bauen	
			string SQLCommand;
			if (MaxRecords > 0)
			{
				// MaxRecords applies to the joined result. For example, 10 gives "Select TOP 10
				// Adressen.*, …" and returns at most ten addresses.
				SQLCommand = "Select TOP " + MaxRecords.ToString() + " Adressen.*, Gruppen.Gruppe AS GroupStr FROM Gruppen INNER JOIN Adressen ON Gruppen.ID = Adressen.Gruppe;";
			}
			else
			{
				SQLCommand = "SELECT Adressen.*, Gruppen.Gruppe AS GroupStr FROM Gruppen INNER JOIN Adressen ON Gruppen.ID = Adressen.Gruppe;";
			}

			System.Data.OleDb.OleDbCommand Command = new System.Data.OleDb.OleDbCommand(SQLCommand, R);
			Command.CommandTimeout = CommandTimeout;

			//Adapter und Daten erstellen
			System.Data.OleDb.OleDbDataAdapter A = null;
			System.Data.OleDb.OleDbDataReader DataReader = null;
			try
			{
				A = new System.Data.OleDb.OleDbDataAdapter();
				A.SelectCommand = Command;
				RaiseEventShowStatus(Properties.Resources.Import7, true);
				A.Fill(DS);


				//Verteilergruppen und Interessen von der Datenbank holen
				bool bTableExists = false;
				Command.CommandText = "select top 1 ID from Verteiler";
				try 
				{
					Command.ExecuteScalar();
					bTableExists=true;
				}
				catch{}

				if (bTableExists)
				{
					if (DS.Tables.Count > 0)
					{

						// Two text columns are added after Fill, so they start as DBNull for every
						// row. Only rows that have at least one entry get a value.
						DS.Tables[0].Columns.Add("Distributions", System.Type.GetType("System.String"));
						DS.Tables[0].Columns.Add("Interests", System.Type.GetType("System.String"));
						int ID = 0;
						// Runs two further queries per address row, so 500 rows cause 1000 extra
						// round trips on the same connection.
						foreach (DataRow Row in DS.Tables[0].Rows)
						{
							// A missing or unreadable ID becomes 0, and the per-address queries
							// then filter on address id 0.
							ID = Strings.GetSafeInteger(Row["ID"], 0);
							// GROUP BY with HAVING restricts the result to one address and removes
							// duplicate distribution names for it. The names are joined with "; ",
							// so lists "A" and "B" give "A; B".
							string SQLCommandDistribution = "SELECT Verteiler.Verteiler, Adressen2Verteiler.AdresseID FROM Verteiler INNER JOIN Adressen2Verteiler ON Verteiler.ID = Adressen2Verteiler.VerteilerID GROUP BY Verteiler.Verteiler, Adressen2Verteiler.AdresseID HAVING (((Adressen2Verteiler.AdresseID)=" + ID.ToString() + "))";
							Command.CommandText = SQLCommandDistribution;
							// The same Command is reused for every query. Each reader is closed
							// before CommandText changes, because the connection cannot run the
							// next command while a reader is still open.
							DataReader = Command.ExecuteReader();

							string DistrList = "";
							while (DataReader.Read())
							{
								if (DistrList != "") DistrList = DistrList + "; ";
								DistrList = DistrList + Strings.GetSafeString(DataReader["Verteiler"]);
							}
							DataReader.Close();
							if (DistrList != "") Row["Distributions"] = DistrList;

							// Built like the distribution query, grouping interest names for this
							// address and joining them with "; ".
							string SQLCommandInterest = "SELECT Interessen.Interesse FROM Interessen INNER JOIN Adressen2Interessen ON Interessen.ID = Adressen2Interessen.InteresseID GROUP BY Interessen.Interesse, Adressen2Interessen.AdresseID HAVING (((Adressen2Interessen.AdresseID)=" + ID.ToString() + "))";
							Command.CommandText = SQLCommandInterest;
							DataReader = Command.ExecuteReader();

							string InterestList = "";
							while (DataReader.Read())
							{
								if (InterestList != "") InterestList = InterestList + "; ";
								InterestList = InterestList + Strings.GetSafeString(DataReader["Interesse"]);
							}
							DataReader.Close();
							if (InterestList != "") Row["Interests"] = InterestList;

						}
					}
				}
			}
			catch (Exception ex)
			{
				modGlobal.CursorDefault();
				modGlobal.ErrMsgBox(ex.Message);
				return false;
			}
			finally
			{
				// Only the last reader can still be open here; the readers from earlier rows were
				// closed inside the loop.
				if(DataReader!=null) DataReader.Dispose();
				if(Command!=null) Command.Dispose();
				if(A!=null) A.Dispose();
				try
				{
					if(R!=null) R.Dispose();
				}
				catch (Exception) {}
				RaiseEventShowStatus("", false);
				modGlobal.CursorDefault();
			}

			return true;
		}
		#endregion
		#region ---- Open MS-Sql-Server ----
		/// <summary>
		/// Connection für SQL-Datenbankserver öffnen
		/// </summary>
		/// <param name="Params">Params (optional)</param>
		/// <returns>Connection</returns>
		public System.Data.SqlClient.SqlConnection OpenSQLServerConnection(Hashtable Params)
		{
			// Params may supply Server, Catalog, Trusted, UserID, Password and, optionally,
			// Tablename and Schemaname. Trusted must be present when Params is given, because its
			// type is inspected before any null check. Returns an open SqlConnection that the
			// caller owns, or null when the user cancels a dialog or the table list fails.
			System.Data.SqlClient.SqlConnection R;

			string Tablename = "";
			string Schemaname = "";
			TableTypes pTableType = TableTypes.ttUnknown;
			
			string Server = "";
			string Database = "";
			bool bWinSecurity = true;
			string UserID = "";
			string Password = "";

			//Params holen
			if (Params != null)
			{
				Server = (string)Params["Server"];
				Database = (string)Params["Catalog"];
			
				// Accepts either a real bool, which ConnectionParams stores, or any value whose
				// text Strings.ParseBool understands, such as a string read back from storage.
				if(Params["Trusted"].GetType().Equals(System.Type.GetType("System.Boolean")))
				{
					bWinSecurity = (bool)Params["Trusted"];
				}
				else
				{
					bWinSecurity = Strings.ParseBool(Params["Trusted"].ToString());
				}
				UserID = (string)Params["UserID"];
				Password = (string)Params["Password"];
			}
						
			//Prüfe
			bool bSkipDialog = true;

			if (Server == "") bSkipDialog = false;
			if (Database == "") bSkipDialog = false;
			// The dialog only opens while bSkipDialog is false, so each check that clears the
			// flag forces the connect dialog to open.
			if ((!bWinSecurity) && (UserID == "") || (Password == null)) bSkipDialog = false;
			// With Params and Windows authentication the dialog is skipped even if Server or
			// Database is empty; the first connect attempt then decides, and a failure brings the
			// dialog back.
			if (Params != null)
			{
				if (bWinSecurity)
				{
					bSkipDialog = true;
				}
			}

			//Dialog öffnen
			while (true)
			{
				if(!bSkipDialog)
				{
					frmSQLServerConnect Dlg;
					Dlg = new frmSQLServerConnect();			
					if(VisualStyleManager1!=null) VisualStyleManager1.AddControl(Dlg, true);

					//Dialog mit den zuletzt genutzten Einstellungen füllen
					Dlg.Server = Server;
					Dlg.Database = Database;
					if (bWinSecurity) 
					{
						Dlg.SQLAuth = frmSQLServerConnect.SQLAuthTypes.SQLAuth_Win;
					}
					else
					{
						Dlg.SQLAuth = frmSQLServerConnect.SQLAuthTypes.SQLAuth_SQL;
					}
					Dlg.UserName = UserID;
					Dlg.Password = Password;

					// When reconnecting from Params, the server and database choices are locked,
					// so the user can only change the authentication details.
					if (Params!=null)
					{
						Dlg.cboServer.Enabled = false;
						Dlg.cboDatabase.Enabled = false;
					}

					Dlg.ShowDialog(pParentForm);
					if (!Dlg.bOK)
					{
						Dlg.Dispose();
						return null;
					}
					
					//Abfragen
					Server = Dlg.Server;
					Database = Dlg.Database;
					bWinSecurity = (Dlg.SQLAuth == frmSQLServerConnect.SQLAuthTypes.SQLAuth_Win);
					UserID = Dlg.UserName;
					Password = Dlg.Password;

					//Dialog beenden
					Dlg.Dispose();
					if (pParentForm!=null) pParentForm.Update();
				}

				//SQL-Server-Connection
				R = new SqlConnection();
				RaiseEventShowStatus(Properties.Resources.UDB19, true);

				try 
				{
					R.ConnectionString = this.GetSQLServerConnectionString(Server, Database, bWinSecurity, UserID, Password);
					R.Open();
				}
				catch (System.Data.SqlClient.SqlException ex)
				{
					modGlobal.ErrMsgBox(ex.Message);
					Password = "";
					RaiseEventShowStatus("", false);
					bSkipDialog = false;
					continue;
				}
				break;
			}
			RaiseEventShowStatus("", false);


			SqlCommand Command = new SqlCommand();
			Command.Connection = R;

			//Schema-Tabelle holen
			if (Params==null)
			{
				//Dialog anzeigen zur Auswahl der Datenbank-View/Tabelle
				string OTag = "";
				frmSelectTable Dlg;
				Dlg = new frmSelectTable();
				if (VisualStyleManager1!=null) VisualStyleManager1.AddControl(Dlg, true);

				//Liste mit Tabellen/Ansichten
				ListViewItem Item;
				DataTable Schema = null;
				try
				{
					// Reads the "tables" collection. BASE TABLE rows get image 0 and tag "<T>",
					// VIEW rows get image 1 and "<V>", and all other types are skipped. The list
					// shows "schema.name", such as "dbo.Kunden", while the CTableName tag keeps
					// the parts separate so the choice needs no parsing.
					Schema = R.GetSchema("tables");
					foreach (DataRow Row in Schema.Rows)
					{
						//Wenn es den richtigen Typs ist Eintrag in Listbox
						string STableName = Strings.GetSafeString(Row["table_name"]);
						string STableSchema = Strings.GetSafeString(Row["table_schema"]);
						string STableType = Strings.GetSafeString(Row["table_type"]);
						string STableNameFull = "";
						if (STableSchema!="")
						{
							STableNameFull = STableSchema + ".";
						}
						STableNameFull = STableNameFull + STableName;
						switch(STableType.ToUpper())
						{
							case "BASE TABLE":
							{
								Item = Dlg.ListView1.Items.Add(STableNameFull);
								Item.ImageIndex = 0;
								Item.Tag = new CTableName("", STableSchema, STableName, "<T>");
								break;
							}
							case "VIEW":
							{
								Item = Dlg.ListView1.Items.Add(STableNameFull);
								Item.ImageIndex = 1;
								Item.Tag = new CTableName("", STableSchema, STableName, "<V>");
								break;
							}
						}//switch
					}//foreachrow
				}//try
				catch(Exception ex)
				{
					modGlobal.ErrMsgBox(ex.Message);
					return null;
				}


				if (Dlg.ListView1.Items.Count > 0)
				{
					Dlg.ListView1.Items[0].Selected = true;
					Dlg.ListView1.Focus();
				}

				Dlg.ShowDialog(pParentForm);
				if (pParentForm!=null) pParentForm.Update();
				if (!Dlg.bOK)
				{
					Dlg.Dispose();
					R.Dispose();
					return null;
				}

				//Tabellennamen merken
				Tablename = Dlg.SelectedTagObject.TableName;
				Schemaname = Dlg.SelectedTagObject.TableSchema;
				OTag = Dlg.SelectedTagObject.TableType;
				// Only the two tags created above can come back, so a selection maps to ttTable or
				// ttView.
				switch (OTag)
				{
					case "<T>":
						pTableType = TableTypes.ttTable;
						break;
					case "<V>":
						pTableType = TableTypes.ttView;
						break;
				}

				Dlg.Dispose();
			}
			else
			{
				//Tablename im Connections-String übergeben
				if (Params.Contains("Tablename"))
				{
					Tablename = (string)Params["Tablename"];
				}
				else
				{
					Tablename = "";
				}
				if (Params.Contains("Schemaname"))
				{
					Schemaname = (string)Params["Schemaname"];
				}
				else
				{
					Schemaname = "";
				}
			}

			this.pTablename = Tablename;
			this.pSchemaname = Schemaname;
			// The catalog stays empty because the database is already fixed by Initial Catalog in
			// the connection string.
			this.pCatalogname = "";
			this.pTableType = pTableType;
			
			this.ConnectionParams.Clear();
			this.ConnectionParams.Add("Server", Server);
			this.ConnectionParams.Add("Catalog", Database);
			// Stored as a real bool, so a reopen takes the direct-cast branch of the Trusted
			// check.
			this.ConnectionParams.Add("Trusted", bWinSecurity);
			this.ConnectionParams.Add("UserID", UserID);
			this.ConnectionParams.Add("Password", Password);
			this.ConnectionParams.Add("Tablename", this.pTablename);
			this.ConnectionParams.Add("Schemaname", this.pSchemaname);
			this.pdbName = Server + " / " + Database;
			this.pdbType = DBFTypes.DBFTypeMSSqlServer;

			return R;
		}

		
		/// <summary>
		/// MSDE/SQL-Server öffnen
		/// </summary>
		/// <returns>Erfolgreich</returns>
		public bool OpenSQLServer()
		{
			return OpenSQLServer(null);
        }

		/// <summary>
		/// MSDE/SQL-Server öffnen
		/// </summary>
		/// <param name="Params">Parameter</param>
		/// <returns>Erfolgreich</returns>
		public bool OpenSQLServer(Hashtable Params)
		{
			// The table name is built from schema and table with brackets through CTableName, and
			// MaxRecords adds TOP. The connection, command and adapter are released in finally on
			// every exit after the connection exists.
			bCancel = false;

			RaiseEventShowStatus(Properties.Resources.UDB24, true);

			//SQl-Connection vorbereiten
			SqlConnection R = this.OpenSQLServerConnection(Params);
			if (R==null) return false;

			//Mit Command öffnen
			if (DS!=null)
			{
				DS.Dispose();
				DS = null;
			}
			DS = new DataSet();
			//commandstring bauen			
			string SQLCommand;
			// The catalog is left empty, so the query names only schema and table inside the
			// database chosen at connect time.
			CTableName MyTableName = new CTableName("", this.pSchemaname, this.pTablename);
			if (MaxRecords > 0)
			{
				SQLCommand = "Select TOP " + MaxRecords.ToString() + " * From " + MyTableName.CompleteTableName(true);
			}
			else
			{
				SQLCommand = "Select * From " + MyTableName.CompleteTableName(true);
			}
			SqlCommand Command = new SqlCommand();
			Command.Connection = R;
			Command.CommandText = SQLCommand;
			Command.CommandTimeout = this.CommandTimeout;					

			//Adapter und Daten erstellen
			SqlDataAdapter A = null;
			try
			{
				A = new SqlDataAdapter();
				A.SelectCommand = Command;
				RaiseEventShowStatus(Properties.Resources.Import7, true);
				A.Fill(DS);
			}
			catch (Exception ex)
			{
				modGlobal.CursorDefault();
				modGlobal.ErrMsgBox(ex.Message);
				return false;
			}
			finally
			{
				if(Command!=null) Command.Dispose();
				if(A!=null) A.Dispose();
				try
				{
					if(R!=null) R.Dispose();
				}
				catch (Exception) {}
				RaiseEventShowStatus("", false);
				modGlobal.CursorDefault();
			}

			return true;
		}

		#endregion
		#region ---- Open csv, txt ----
		/// <summary>
		/// öffnet eine csv oder txt-Datei
		/// </summary>
		/// <returns>Ergebnis</returns>
		public bool OpenCSV()
		{
			return OpenCSV("");
		}

		/// <summary>
		/// öffnet eine csv oder txt-Datei
		/// </summary>
		/// <param name="FName">Datenbankfile, wenn Leerstring Dialog anzeigen</param>
		/// <returns>Ergebnis</returns>
		public bool OpenCSV(string FName)
		{
			return OpenCSV(FName, true);
		}

		/// <summary>
		/// öffnet eine csv oder txt-Datei
		/// </summary>
		/// <param name="FName">Datenbankfile, wenn Leerstring Dialog anzeigen</param>
		/// <param name="CenterParent">Zentriert zur Haupt-form anzeigen</param>
		/// <returns>Ergebnis</returns>
		public bool OpenCSV(string FName, bool CenterParent)
		{
			return OpenCSV(FName, CenterParent, null);
		}

		/// <summary>
		/// öffnet eine csv oder txt-Datei
		/// </summary>
		/// <param name="FName">Datenbankfile, wenn Leerstring Dialog anzeigen</param>
		/// <param name="CenterParent">Zentriert zur Haupt-form anzeigen</param>
		/// <param name="Params">Weitere Parameter (optional)</param>
		/// <returns>Ergebnis</returns>
		public bool OpenCSV(string FName, bool CenterParent, Hashtable Params)
		{
			// Two ways in. Without Params, frmCSV asks for delimiter and other settings, and after
			// it closes the same form object reads the file. With Params, a clsCSVReader is
			// configured from the stored keys. In both cases the reader is wired to ProgressChange
			// and parked in CurrentCancelableClass only for the duration of GetDataset.
			bCancel = false;

			if (Params==null)
			{
				//Datei öffnen
				if (FName=="")
				{
					OpenFileDialog fileDialog = new OpenFileDialog();

					fileDialog.Title = Properties.Resources.UDB8;
					fileDialog.Filter = Properties.Resources.UDB9;
					fileDialog.FilterIndex = 1;
					fileDialog.FileName="";

					if (fileDialog.ShowDialog(pParentForm)!=System.Windows.Forms.DialogResult.OK)
					{
						fileDialog.Dispose();
						return false;
					}
					FName = fileDialog.FileName;
					fileDialog.Dispose();
				}
			}
			else
			{
				//Filename aus Params nehmen
				FName = (string)Params["Filename"];
			}

			if (!HelperFunctions.FileExists(FName))
			{
				modGlobal.ErrMsgBox(Properties.Resources.UDB3 + "\r\n" + FName);
				return false;
			}

			//Delimiter und andere Parameter
			string Delimiter = "";
			string TextMarker = "";
			string DezimalMarker = "";
			bool ConvertFromAscii = false;
			bool ColumnHeaders = false;

			//Wenn kein Hashtable übergeben: von Form holen
			if (Params==null) 
			{
				//Mit Form öffnen
				frmCSV DlgCSV = new frmCSV();
				if (VisualStyleManager1!=null) VisualStyleManager1.AddControl(DlgCSV, true);
				DlgCSV.Filename = FName;
				if (CenterParent)
				{
					DlgCSV.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
				}
				else
				{
					DlgCSV.StartPosition = System.Windows.Forms.FormStartPosition.WindowsDefaultLocation;
				}

				// The form is still used after ShowDialog returns: its properties supply the
				// settings, and its GetDataset performs the read before it is disposed.
				DlgCSV.ShowDialog(pParentForm);
				if (!DlgCSV.bOK) 
				{
					DlgCSV.Dispose();
					return false;
				}
				if (pParentForm!=null) pParentForm.Update();
				Delimiter = DlgCSV.Delimiter;
				TextMarker = DlgCSV.TextMarker;
				DezimalMarker = DlgCSV.DezimalMarker;
				ConvertFromAscii = DlgCSV.ConvertFromAscii;
				ColumnHeaders = DlgCSV.ColumnHeaders;

				//Dateninhalt aus File einlesen
				RaiseEventShowStatus(Properties.Resources.Import7, true);
				DlgCSV.ProgressChange += new frmCSV.ProgressChangeEventHandler(DlgCSV_ProgressChange);
				// Setting this just before the blocking read and clearing it just after keeps
				// Cancel inert outside the read.
				this.CurrentCancelableClass = DlgCSV;
				DS = DlgCSV.GetDataset(this.MaxRecords);
				this.CurrentCancelableClass = null;
				RaiseEventShowStatus("", false);

				DlgCSV.Dispose();
			}
			else
			{
				//Parameter holen
				Delimiter = (string)Params["Delimiter"];
				TextMarker = (string)Params["TextMarker"];
				DezimalMarker = (string)Params["DecimalMarker"];

				// Like Trusted for SQL Server, these flags may come back as bool or as text, and a
				// missing key fails on GetType.
				if(Params["ConvertFromAscii"].GetType().Equals(System.Type.GetType("System.Boolean")))
				{
					ConvertFromAscii = (bool)Params["ConvertFromAscii"];
				}
				else
				{
					ConvertFromAscii = Strings.ParseBool(Params["ConvertFromAscii"].ToString());
				}

				if(Params["ColumnHeaders"].GetType().Equals(System.Type.GetType("System.Boolean")))
				{
					ColumnHeaders = (bool)Params["ColumnHeaders"];
				}
				else
				{
					ColumnHeaders = Strings.ParseBool(Params["ColumnHeaders"].ToString());
				}

				clsCSVReader Reader = new clsCSVReader();

				// A reader that cannot open the file returns false here without a message of its
				// own, and ConnectionParams keeps its previous content.
				if (!Reader.Open(FName, false, null))
				{
					return false;
				}
				else
				{
					Reader.Delimiter = Delimiter;
					Reader.TextMarker = TextMarker;
					Reader.DecimalMarker = DezimalMarker;
					Reader.ConvertFromAscii = ConvertFromAscii;
					Reader.ColumnHeaders = ColumnHeaders;

					//Dateninhalt aus File einlesen
					RaiseEventShowStatus(Properties.Resources.Import7, true);
					Reader.ProgressChange += new clsCSVReader.ProgressChangeEventHandler(DlgCSV_ProgressChange);
					this.CurrentCancelableClass = Reader;
					DS = Reader.GetDataset(this.MaxRecords);
					this.CurrentCancelableClass = null;
					RaiseEventShowStatus("", false);
				}
			}

			this.ConnectionParams.Clear();
			this.ConnectionParams.Add("Filename", FName);
			this.ConnectionParams.Add("Delimiter", Delimiter);
			this.ConnectionParams.Add("TextMarker", TextMarker);
			this.ConnectionParams.Add("DecimalMarker", DezimalMarker);
			this.ConnectionParams.Add("ConvertFromAscii", ConvertFromAscii);
			this.ConnectionParams.Add("ColumnHeaders", ColumnHeaders);

			// Text sources have no table name. pTableType is not touched here, so it keeps
			// whatever the previous load set.
			this.pTablename = "";
			this.pSchemaname = "";
			this.pCatalogname = "";
			this.pdbName = FName;
			this.pdbType = DBFTypes.DBFTypeText;

			return !this.bCancel;
		}
		/// <summary>
		/// Forwardet Progresschange an Hauptfunktion
		/// </summary>
		/// <param name="PercentDone">Fortschritt-Prozent</param>
		private void DlgCSV_ProgressChange(int PercentDone)
		{
			// Serves both CSV paths; the frmCSV and clsCSVReader events are each bound to this one
			// handler.
			if(this.ProgressChangeEvent != null)
			{
				this.ProgressChangeEvent(PercentDone);
			}
		}

		#endregion
		#region ---- Open Outlook ----
		public bool OpenOutlook()
		{
			return OpenOutlook(null);
		}
		public bool OpenOutlook(Hashtable Params)
		{
			// Without Params, the folder-selection dialog chooses the folders and reads them. With
			// Params, every value of the Hashtable is taken as a folder description, whatever its
			// key. Hashtable enumeration has no defined order, so on a reopen the folders may be
			// read in an order different from their numbering.
			bCancel = false;

			RaiseEventShowStatus(Properties.Resources.UDB26, true);

			bool bOK;
			int I;
			ArrayList Folders = new ArrayList();

			frmSelectOutlookContactFolder Dlg = new frmSelectOutlookContactFolder();
			if (VisualStyleManager1!=null) VisualStyleManager1.AddControl(Dlg, true);

			if (Params == null)
			{
				Dlg.MaxRows = 1;
				Dlg.ShowDialog(pParentForm);
				bOK = Dlg.bOK;
				if (bOK)
				{
					RaiseEventShowStatus(Properties.Resources.Import7, true);
					Dlg.ProgressChange += new frmSelectOutlookContactFolder.ProgressChangeEventHandler(DlgOutlook_ProgressChange);
					this.CurrentCancelableClass = Dlg;
					Dlg.GetDataset(this.MaxRecords);
					this.CurrentCancelableClass = null;
					DS = Dlg.DataSet;
					RaiseEventShowStatus("", false);

					//Liste der Ordner erstellen
					foreach (String Folder in Dlg.FoldersColl)
					{
						Folders.Add(Folder);
					}					
					RaiseEventShowStatus("", false);
				}
				else
				{
					Dlg.Dispose();
					return false;
				}
			}
			else
			{
				//ConnectionParams in ArrayList speichern
				foreach (string Description in Params.Values)
				{
					Folders.Add(Description);
				}				
				
				//Dialog-Parameter bestimmen
				Dlg.MaxRows = this.MaxRecords;
				// When the folder selection fails, the method returns false without a message,
				// leaving DS and ConnectionParams as they were.
				if (!Dlg.SelectContactFolder())
				{
					Dlg.Dispose();
					return false;
				}

				RaiseEventShowStatus(Properties.Resources.Import7, true);
				Dlg.ProgressChange += new frmSelectOutlookContactFolder.ProgressChangeEventHandler(DlgOutlook_ProgressChange);
				this.CurrentCancelableClass = Dlg;
				Dlg.BlindSetFolders(ref Folders, this.MaxRecords);
				this.CurrentCancelableClass = null;
				DS = Dlg.DataSet;
				RaiseEventShowStatus("", false);
			}
			
			// Rebuilt from the folders the dialog actually used, numbered from 1 as "Folder" plus
			// LeadingZero(I, 3), the same key format OpenSharePoint reads back.
			this.ConnectionParams.Clear();
			I = 0;
			foreach (String Folder in Dlg.FoldersColl)
			{
				I = I + 1; 
				this.ConnectionParams.Add("Folder" + Strings.LeadingZero(I.ToString(), 3), Folder);
			}

			Dlg.Dispose();
			
			this.pTablename = "";
			this.pSchemaname = "";
			this.pCatalogname = "";
			// Outlook has no file or server name, so a fixed label is shown.
			this.pdbName = "MS-Outlook";
			this.pdbType = DBFTypes.DBFTypeOutlook;

			return !this.bCancel;
		}
		/// <summary>
		/// Forwardet Progresschange an Hauptfunktion
		/// </summary>
		/// <param name="PercentDone">Fortschritt-Prozent</param>
		private void DlgOutlook_ProgressChange(int PercentDone)
		{
			if(this.ProgressChangeEvent != null)
			{
				this.ProgressChangeEvent(PercentDone);
			}
		}
		#endregion
		#region ---- Open WAB ----
		public bool OpenWAB()
		{
			return OpenWAB(null);
		}
		public bool OpenWAB(Hashtable Params)
		{
			// Without Params the dialog decides: the standard option yields an empty Filename and
			// any other option uses the typed path. With Params, only the Filename key is read. An
			// empty Filename is passed through to the reader as is and is later shown as the
			// resource text UDB10.
			bCancel = false;

			bool bOK;
			string Filename;

			if (Params == null)
			{
				//Mit Form öffnen
				frmSelectWab Dlg = new frmSelectWab();
				if (VisualStyleManager1!=null) VisualStyleManager1.AddControl(Dlg, true);
				Dlg.ShowDialog(pParentForm);
				bOK = Dlg.bOK;
				if (bOK)
				{
					//Abfragen
					if (Dlg.radStandard.Checked) 
					{
						Filename = "";
					}
					else
					{
						Filename = Dlg.txtFilename.Text;
					}

					Dlg.Dispose();
				}
				else
				{
					Dlg.Dispose();
					return false;
				}
			}
			else
			{
				Filename = (string)Params["Filename"];
			}

			//Dateninhalt aus File einlesen
			try
			{
				//Reader erstellen
				clsWabReader Reader = new clsWabReader();

				//Einle3sen
				RaiseEventShowStatus(Properties.Resources.Import7, true);
				Reader.ProgressChange += new clsWabReader.ProgressChangeEventHandler(CWAB_ProgressChange);
				this.CurrentCancelableClass = Reader;
				// Any exception from the reader is reported in the catch below and the method
				// returns false.
				DS = Reader.GetDataset(Filename, this.MaxRecords);
			}
			catch (System.Exception ex)
			{
				modGlobal.ErrMsgBox(ex.Message);
				return false;
			}
			this.CurrentCancelableClass = null;
			RaiseEventShowStatus("", false);
			
			this.ConnectionParams.Clear();
			this.ConnectionParams.Add("Filename", Filename);
			
			this.pTablename = "";
			this.pSchemaname = "";
			this.pCatalogname = "";
			// An empty name means the standard address book was read, so a resource text replaces
			// the path for display.
			if (Filename == "")
			{
				this.pdbName = Properties.Resources.UDB10;
			}
			else
			{
				this.pdbName = Filename;
			}
			this.pdbType = DBFTypes.DBFTypeWAB;

			return !this.bCancel;
		}
		/// <summary>
		/// Forwardet Progresschange an Hauptfunktion
		/// </summary>
		/// <param name="PercentDone">Fortschritt-Prozent</param>
		private void CWAB_ProgressChange(int PercentDone)
		{
			if(this.ProgressChangeEvent != null)
			{
				this.ProgressChangeEvent(PercentDone);
			}
		}
		#endregion
		#region ---- Open SharePoint ----
		public bool OpenSharePoint()
		{
			return OpenSharePoint(null);
		}

		public bool OpenSharePoint(Hashtable Params)
		{
			// Params supplies Server, UserID, Password, DefaultCredentials (bool or parseable
			// text) and numbered folder keys. Folders are read from Folder001 upward and the scan
			// stops at the first number whose value comes back empty. Keys Folder001, Folder002
			// and Folder004 therefore yield only two folders.
			bCancel = false;

			int I = 0;
			bool bOK;
			string Server = "";
			string Folder = "";
			bool bDefaultCredentials = true;
			string UserID = "";
			string Password = "";
			ArrayList Folders = null;

			if (Params != null)
			{
				Server = (string)Params["Server"];
				UserID = (string)Params["UserID"];
				Password = (string)Params["Password"];

				if(Params["DefaultCredentials"].GetType().Equals(System.Type.GetType("System.Boolean")))
				{
					bDefaultCredentials = (bool)Params["DefaultCredentials"];
				}
				else
				{
					bDefaultCredentials = Strings.ParseBool(Params["DefaultCredentials"].ToString());
				}

				Folders = new ArrayList();

				I = 1;
				while (I != 0)
				{
					try
					{
						Folder = Strings.GetSafeString(Params["Folder" + Strings.LeadingZero(I.ToString(), 3)]);
					}
					catch
					{
						Folder = "";
					}
					if (Folder != "")
					{
						Folders.Add(Folder);
						I += 1;
					}
					else
					{
						I = 0;
					}

				}
			}

			// bOK here means "skip the dialog": it needs a server, plus either a password or
			// default credentials. Without Params the server is empty, so the dialog always
			// appears first.
			bOK = true;
			if (Server == "") bOK = false;
			if (Password == "" & (!bDefaultCredentials)) bOK = false;

			frmSelectSharePointFolder Dlg;
			clsSharePoint SP;
			// Each pass builds a new clsSharePoint and fills it folder by folder. If any folder
			// fails, bOK becomes false and the next pass reopens the dialog, prefilled with the
			// last values, until everything succeeds or the user cancels.
			while (true)
			{
				if (!bOK)
				{
					Dlg = new frmSelectSharePointFolder();
					if (VisualStyleManager1!=null) VisualStyleManager1.AddControl(Dlg, true);
					//Dialog mit den zuletzt genutzten Einstellungen füllen
					Dlg.txtSPServer.Text = Server;
					Dlg.chkDefaultCredentials.Checked = bDefaultCredentials;
					Dlg.txtSPUser.Text = UserID;
					Dlg.txtSPPassword.Text = Password;

					Dlg.SetFolders(Folders);

					Dlg.ShowDialog(pParentForm);
					bOK = Dlg.bOK;
					if (!bOK)
					{
						Dlg.Dispose();
						return false;
					}

					//Abfragen
					Server = Dlg.txtSPServer.Text.Trim();
					bDefaultCredentials = Dlg.chkDefaultCredentials.Checked;
					UserID = Dlg.txtSPUser.Text.Trim();
					Password = Dlg.txtSPPassword.Text.Trim();
					Folders = Dlg.GetFolders();

					//Dialog beenden
					Dlg.Dispose();
					if (pParentForm!=null) pParentForm.Update();
				}

				//Öffnen mit SP
				modGlobal.CursorWait();
				RaiseEventShowStatus(Properties.Resources.Import7, true);

				SP = new clsSharePoint();
				SP.SPServer = Server;
				SP.bDefaultCredentials = bDefaultCredentials;
				SP.SPUser = UserID;
				SP.SPPassword = Password;
				SP.InitDataset();

				//Eintrag zum Benachrichtigen des aktuellen Verarbeitungstatus
				SP.ProgressChange += new clsSharePoint.ProgressChangeEventHandler(SP_ProgressChange);
				this.CurrentCancelableClass = SP;

				if (Folders == null) break;

				//Ordner durchgehen, bei Fehler Dialog erneut anzeigen
				bool bFailed = false;
				// Every folder is filled through the same clsSharePoint instance. Its DS becomes
				// the result once all folders succeed; a failed pass is discarded with its
				// instance.
				foreach (Object FoldO in Folders)
				{
					if (!SP.FillDataSet(FoldO.ToString(), this.MaxRecords))
					{
						bOK = false;
						this.CurrentCancelableClass = null;
						bFailed = true;
						break;
					}
				}
				if (bFailed) continue;
				break;
			}
			this.CurrentCancelableClass = null;
			if (DS != null)
			{
				DS.Dispose();
				DS = null;
			}
			// The previous DS is disposed before being replaced by the SharePoint result.
			DS = SP.DS;


			RaiseEventShowStatus("", false);

			// Server, user and password are stored as trimmed by the dialog. The password is kept
			// so that a reopen can skip the dialog under the check above.
			this.ConnectionParams.Clear();
			this.ConnectionParams.Add("Server", Server);
			this.ConnectionParams.Add("DefaultCredentials", bDefaultCredentials);
			this.ConnectionParams.Add("UserID", UserID);
			this.ConnectionParams.Add("Password", Password);
			I = 0;
			foreach (String FN in Folders)
			{
				I += 1;
				this.ConnectionParams.Add("Folder" + Strings.LeadingZero(I.ToString(), 3), FN);
			}

			this.pTablename = "";
			this.pSchemaname = "";
			this.pCatalogname = "";
			this.pdbName = Server;
			this.pdbType = DBFTypes.DBFSharePoint;

			return !this.bCancel;
		}
		/// <summary>
		/// Forwardet Progresschange an Hauptfunktion
		/// </summary>
		/// <param name="PercentDone">Fortschritt-Prozent</param>
		private void SP_ProgressChange(int PercentDone)
		{
			if(this.ProgressChangeEvent != null)
			{
				this.ProgressChangeEvent(PercentDone);
			}
		}
		#endregion
		#region ---- Open Datalink ----

		/// <summary>
		/// Hilfsfunktion, prüft ob der String in eckigen Klammern steht
		/// </summary>
		/// <param name="S">String</param>
		/// <returns>Flag</returns>
		private bool HasKlammern(string S)
		{
			// True only for a non-empty string that both starts with "[" and ends with "]":
			// "[Kunden]" is true, "Kunden" is false, and "" is false without calling StrLeft.
			if (S=="") return false;
			return Strings.StrLeft(S, 1) == "[" && Strings.StrRight(S, 1) == "]";
		}

		/// <summary>
		/// Ermittelt den DBMS-Namen einer Datalink-Connection
		/// </summary>
		/// <param name="Conn">ADODB-Connection</param>
		/// <returns>DBMS-Name in Großbuchstaben</returns>
		public string GetDatalinkDBMSName(ADODB.Connection Conn)
		{
			// Reads the provider's "DBMS Name" property and, if that is empty or fails, the
			// provider name, then upper-cases it. Prefixes of known systems are cut down to a bare
			// key, so "MySQL Community Server" becomes "MYSQL". Names not listed, such as "MS JET"
			// or "DBASE", pass through unchanged. A null connection or two failed reads give "".
			if (Conn == null) return "";

			string R = "";
			try
			{
				R = Strings.GetSafeString(Conn.Properties["DBMS Name"].Value).ToUpper();
			}
			catch {}

			if (R == "")
			{
				try
				{
					R = Conn.Provider.ToUpper();
				}
				catch {}
			}

			if (Strings.StrLeft(R, 5) == "MYSQL") R = "MYSQL";
			if (Strings.StrLeft(R, 3) == "DB2") R = "DB2";
			if (Strings.StrLeft(R, 6) == "ORACLE") R = "ORACLE";
			if (Strings.StrLeft(R, 6) == "SYBASE") R = "SYBASE";
			if (Strings.StrLeft(R, 8) == "INFORMIX") R = "INFORMIX";
			if (Strings.StrLeft(R, 5) == "SAPDB") R = "SAPDB";
			if (Strings.StrLeft(R, 5) == "MAXDB") R = "MAXDB";
			if (Strings.StrLeft(R, 9) == "FILEMAKER") R = "FILEMAKER";
			if (Strings.StrLeft(R, 10) == "POSTGRESQL") R = "POSTGRESQL";

			return R;
		}

		 /// <summary>
		 /// ADODB-Connection für Datalink öffnen
		 /// </summary>
		 /// <param name="Params">Zusätzliche Parameter</param>
		 /// <returns>ADODB-Connection</returns>
		public ADODB.Connection OpenDatalinkConnection(Hashtable Params)
		{
			// Without Params, the data link dialog produces the connection string, owned by the
			// parent window's handle or by IntPtr.Zero when there is none. With Params, the string
			// comes from the key "Connectionstring", and optional Tablename, Schemaname and
			// Catalogname keys default to "". Returns an open ADO connection, which the caller
			// must release, or null after reporting.
			ADODB.Connection R;
			string ConnectionString;
			string Tablename = "";
			string Schemaname = "";
			string Catalogname = "";
			TableTypes pTableType = TableTypes.ttUnknown;

			//coonectionstring holen
			if (Params==null)
			{
				clsDatalinkDialog Dlg = new clsDatalinkDialog();
				IntPtr ParentPointer = IntPtr.Zero;
				if (this.pParentForm!=null) 
				{
					ParentPointer = this.pParentForm.Handle;
				}
				if (!Dlg.GetConnectionString(ParentPointer)) return null;
				ConnectionString = Dlg.ConnectionString;
				Dlg=null;
			}
			else
			{
				ConnectionString = (string)Params["Connectionstring"];
			}
				
			//Datenbank öffnen
			R = null;
			try
			{
				R = new ADODB.ConnectionClass();
				RaiseEventShowStatus(Properties.Resources.UDB20, true);

				// The credentials come from the connection string; the user and password arguments
				// are passed empty and the options value as -1.
				R.Open(ConnectionString, "", "", -1);
			}
			catch (System.Exception ex)
			{
				RaiseEventShowStatus("", false);
				modGlobal.ErrMsgBox(ex.Message);
				if(R != null) 
				{
					modGlobal.ReleaseComObject(R);
					R = null;
				}
				return null;
			}

			//Schema-Tabelle holen
			if (Params==null)
			{
				ADODB.Recordset pSchema = null;
				try
				{
					ADODB.SchemaEnum mySchema = ADODB.SchemaEnum.adSchemaTables;
					// Four null restrictions on catalog, schema, table name and table type, so the
					// schema lists every table the provider exposes.
					Object[] Args = new Object[4]; 
					pSchema = R.OpenSchema(mySchema, Args, System.Reflection.Missing.Value);
				}
				catch (System.Exception ex)
				{
					if(pSchema != null) 
					{
						modGlobal.ReleaseComObject(pSchema);
						pSchema = null;
					}
					if(R != null) 
					{
						modGlobal.ReleaseComObject(R);
						R = null;
					}
					modGlobal.ErrMsgBox(ex.Message);
					return null;
				} 

				//EIntragen in die ListView
				int iImage;
				ListViewItem Item;
				string Tag = "";

				frmSelectTable Dlg;
				Dlg = new frmSelectTable();
				if (VisualStyleManager1!=null) VisualStyleManager1.AddControl(Dlg, true);

				string pDBMSName = this.GetDatalinkDBMSName(R);

				//Liste mit Tabellen/Ansichten
				while(!pSchema.EOF)
				{
					string TableName = "";
					string TableSchema = "";
					string TableCatalog = "";
					string TableType = "";

					// For DBASE, FOXPRO and PARADOX the catalog and schema columns are not read,
					// so only the bare table name is shown and stored.
					if ((pDBMSName != "DBASE") && (pDBMSName != "FOXPRO") && (pDBMSName != "PARADOX"))
					{
						TableCatalog = Strings.GetSafeString(pSchema.Fields["TABLE_CATALOG"].Value);
						TableSchema = Strings.GetSafeString(pSchema.Fields["TABLE_SCHEMA"].Value);
					}
					TableName = Strings.GetSafeString(pSchema.Fields["TABLE_NAME"].Value);
					TableType = Strings.GetSafeString(pSchema.Fields["TABLE_TYPE"].Value);

					// The type filter matches the Excel and Access lists (TABLE, VIEW, LINK), but
					// compares in upper case.
					switch (TableType.ToUpper())
					{
						case "TABLE":
							iImage = 0;
							Tag = "<T>";
							break;
						case "VIEW":
							iImage = 1;
							Tag = "<V>";
							break;
						case "LINK":
							iImage = 2;
							Tag = "<L>";
							break;
						case "SYSTEM TABLE":
							iImage = -1;
							break;
						case "ACCESS TABLE":
							iImage = -1;
							break;
						default:
							iImage = -1;
							break;
					}//Case
					if (iImage >= 0)
						{
						// Joins the non-empty parts with dots. Catalog "Sales", schema "dbo" and
						// table "Kunden" give "Sales.dbo.Kunden"; with no catalog the result is
						// "dbo.Kunden"; no leading dot ever appears.
						string Fullname = TableCatalog;
						if(TableSchema != "")
						{
							if(Fullname != "") Fullname = Fullname + ".";
							Fullname = Fullname + TableSchema;
						}
						if(TableName != "")
						{
							if(Fullname != "") Fullname = Fullname + ".";
							Fullname = Fullname + TableName;
						}

						Item = Dlg.ListView1.Items.Add(Fullname);
						Item.ImageIndex = iImage;
						Item.Tag = new CTableName(TableCatalog, TableSchema, TableName, Tag);
					}//if
					pSchema.MoveNext();
				}//while
				try
				{
					// The schema recordset is closed and released before the dialog opens, and
					// errors during this cleanup are ignored.
					if(pSchema != null) pSchema.Close();
					System.Runtime.InteropServices.Marshal.ReleaseComObject(pSchema);
					pSchema = null;
				}
				catch (Exception) {}
				if (Dlg.ListView1.Items.Count > 0)
				{
					Dlg.ListView1.Items[0].Selected = true;
					Dlg.ListView1.Focus();
				}



				Dlg.ShowDialog(pParentForm);
				if (pParentForm!=null) pParentForm.Update();

				//Angabe dann merken
				if (!Dlg.bOK) 
				{
					Dlg.Dispose();
					if(R != null) 
					{
						modGlobal.ReleaseComObject(R);
						R = null;
					}
					return null;
				}
				Tablename = Dlg.SelectedTagObject.TableName;
				Schemaname = Dlg.SelectedTagObject.TableSchema;
				Catalogname = Dlg.SelectedTagObject.TableCatalog;
				Tag = Dlg.SelectedTagObject.TableType;
				switch(Tag)
				{
					case "<T>":
						pTableType = TableTypes.ttTable;
						break;
					case "<V>":
						pTableType = TableTypes.ttView;
						break;
					case "<L>":
						pTableType = TableTypes.ttLink;
						break;
				}
				Dlg.Dispose();
			}
			else
			{
				//Tablename im Connections-String übergeben
				if (Params.Contains("Tablename"))
				{
					Tablename = (string)Params["Tablename"];
				}
				else
				{
					Tablename = "";
				}
				if (Params.Contains("Schemaname"))
				{
					Schemaname = (string)Params["Schemaname"];
				}
				else
				{
					Schemaname = "";
				}
				if (Params.Contains("Catalogname"))
				{
					Catalogname = (string)Params["Catalogname"];
				}
				else
				{
					Catalogname = "";
				}
			}

			pTablename = Tablename;
			pSchemaname = Schemaname;
			pCatalogname = Catalogname;
			this.pTableType = pTableType;

			// Schemaname and Catalogname are added only when non-empty. The Params branch turns
			// missing keys back into "", so a round trip gives the same names.
			this.ConnectionParams.Clear();
			this.ConnectionParams.Add("Connectionstring", ConnectionString);
			this.ConnectionParams.Add("Tablename", this.pTablename);
			if (this.pSchemaname != "")
			{
				this.ConnectionParams.Add("Schemaname", this.pSchemaname);
			}
			if (this.pCatalogname != "")
			{
				this.ConnectionParams.Add("Catalogname", this.pCatalogname);
			}

			// pdbName is not set here; OpenDatalink derives it from the connection properties
			// after the load.
			this.pdbType = DBFTypes.DBFTypeDatalink;

			return R;
		}


		public bool OpenDatalink()
		{
			return OpenDatalink(null);
		}

		/// <summary>
		/// Datalink-Connection öffnen
		/// </summary>
		/// <param name="Params">optionale weitere Parameter</param>
		/// <returns>Ergebnis</returns>
		public bool OpenDatalink(Hashtable Params)
		{
			// Chooses a SELECT dialect from the normalized DBMS name, executes it through ADO, and
			// adds the resulting table to a new DS. The connection is always released in finally,
			// which also sets pdbName.
			bCancel = false;

			RaiseEventShowStatus(Properties.Resources.UDB25, true);

			//Sql-Connection vorbereiten
			ADODB.Connection R = this.OpenDatalinkConnection(Params);
			if (R==null) return false;

			string pDBMSName = this.GetDatalinkDBMSName(R);

			ADODB.Recordset Recordset = null;
			//commandstring bauen	
			string SQLCommand;
			CTableName MyTableName = new CTableName(this.pCatalogname, this.pSchemaname, this.pTablename);
			try
			{
				// Each case expresses MaxRecords in that system's syntax. MaxRecords 25 with
				// ORACLE gives "SELECT * FROM (SELECT * FROM <name>) WHERE ROWNUM <= 25"; with DB2
				// it gives "SELECT * FROM <name> FETCH FIRST 25 ROWS ONLY". With MaxRecords 0
				// every case reads the whole table.
				switch (pDBMSName)
				{
					case "MYSQL":
					case "MAXDB":
						//MySQL/MaxDB unterstützen kein "TOP", deshalb "LIMIT" im SELECT-SQL-String
						if (MaxRecords > 0)
						{
							SQLCommand = "SELECT * FROM " + MyTableName.CompleteTableName(false) + " LIMIT " + MaxRecords.ToString();
						}
						else
						{
							SQLCommand = "SELECT * FROM " + MyTableName.CompleteTableName(false);
						}
						break;

					case "SAPDB":
						if (MaxRecords > 0)
						{
							SQLCommand = "SELECT * FROM (SELECT ROWNO nn, * FROM " + MyTableName.CompleteTableName(false) + ") WHERE nn <= " + MaxRecords.ToString();
						}
						else
						{
							SQLCommand = "SELECT * FROM " + MyTableName.CompleteTableName(false);
						}
						break;
					case "ORACLE":
						//Oracle DBMS unterstützt keine "TOP"-Angaben, deshalb abfrage umsetzen
						if (MaxRecords > 0)
						{
							SQLCommand = "SELECT * FROM (SELECT * FROM " + MyTableName.CompleteTableName(false) + ") WHERE ROWNUM <= " + MaxRecords.ToString();
						}
						else
						{
							SQLCommand = "SELECT * FROM " + MyTableName.CompleteTableName(false);
						}
						break;
					case "DB2":
						//DB2-Datenbank unterstützt auch kein "TOP"
						if (MaxRecords > 0)
						{
							SQLCommand = "SELECT * FROM " + MyTableName.CompleteTableName(false) + " FETCH FIRST " + MaxRecords.ToString() + " ROWS ONLY";
						}
						else
						{
							SQLCommand = "SELECT * FROM " + MyTableName.CompleteTableName(false);
						}
						break;
					case "INFORMIX":
						if (MaxRecords > 0)
						{
							SQLCommand = "SELECT FIRST " + MaxRecords.ToString() + " * FROM " + MyTableName.CompleteTableName(false);
						}
						else
						{
							SQLCommand = "SELECT * FROM " + MyTableName.CompleteTableName(false);
						}
						break;
					case "SYBASE":
						if (MaxRecords > 0)
						{
							// The row limit is sent as a prefix statement ahead of the SELECT in
							// the same command text.
							SQLCommand = "SET ROWCOUNT " + MaxRecords.ToString() + " SELECT * FROM " + MyTableName.CompleteTableName(false);
						}
						else
						{
							SQLCommand = "SELECT * FROM " + MyTableName.CompleteTableName(false);
						}
						break;
					case "MICROSOFT VISUAL FOXPRO":
						if (MaxRecords > 0)
						{
							// The TOP query is paired with an ORDER BY on the column named "COLUMN
							// 0".
							SQLCommand = "SELECT TOP " + MaxRecords.ToString() + " * FROM " + MyTableName.CompleteTableName(true) + " ORDER BY [COLUMN 0]";
						}
						else
						{
							SQLCommand = "SELECT * FROM " + MyTableName.CompleteTableName(true);
						}
						break;

					// Both branches build the same quoted-name query, so FILEMAKER sources are
					// always read in full regardless of MaxRecords.
					case "FILEMAKER":
						if (MaxRecords > 0)
						{
							SQLCommand = "SELECT * FROM " + Strings.QuotedString(MyTableName.CompleteTableName(false));
						}
						else
						{
							SQLCommand = "SELECT * FROM " + Strings.QuotedString(MyTableName.CompleteTableName(false));
						}
						break;

					case "PARADOX":
					case "DBASE":
						if (MaxRecords > 0)
						{
							// The limited query uses TableNameWithBrackets, while the unlimited
							// query uses the full bracketed name.
							SQLCommand = "SELECT TOP " + MaxRecords.ToString() + " * FROM " + MyTableName.TableNameWithBrackets();
						}
						else
						{
							SQLCommand = "SELECT * FROM " + MyTableName.CompleteTableName(true);
						}
						break;
					case "POSTGRESQL":
						if (MaxRecords > 0)
						{
							SQLCommand = "SELECT * FROM " + MyTableName.PostgresTableName() + " LIMIT " + MaxRecords.ToString();
						}
						else
						{
							SQLCommand = "SELECT * FROM " + MyTableName.PostgresTableName();
						}
						break;

					// For any unlisted DBMS, TOP is used with the name unbracketed; if that fails,
					// the catch below retries once with brackets.
					default:
						if (MaxRecords > 0)
						{
							SQLCommand = "SELECT TOP " + MaxRecords.ToString() + " * FROM " + MyTableName.CompleteTableName(false);
						}
						else
						{
							SQLCommand = "SELECT * FROM " + MyTableName.CompleteTableName(false);
						}
						break;
				}

				//Recordset ausführen
				RaiseEventShowStatus(Properties.Resources.UDB21, true);

				Object RecordsAffected = null;
				Recordset = R.Execute(SQLCommand, out RecordsAffected, -1);
			}
			catch (System.Exception ex) 
			{
				try
				{
					// For the listed systems the first failure is final. Only the default dialects
					// get a second try, with the bracketed name, and a failure there is reported
					// too.
					switch (pDBMSName)
					{
						case "MYSQL":
						case "MAXDB":
						case "SAPDB":
						case "ORACLE":
						case "DB2":
						case "INFORMIX": 
						case "SYBASE":
						case "FILEMAKER":
						case "PARADOX": 
						case "DBASE":
						case "MICROSOFT VISUAL FOXPRO":
						case "POSTGRESQL":
							RaiseEventShowStatus("", false);
							modGlobal.ErrMsgBox(ex.Message);
							Recordset = null;
							modGlobal.ReleaseComObject(R);
							R = null;
							return false;
						default:
							//Mit "Top" öffnen oder alle
							if (MaxRecords > 0)
							{
								SQLCommand = "SELECT TOP " + MaxRecords.ToString() + " * FROM " + MyTableName.CompleteTableName(true);
							}
							else
							{
								SQLCommand = "SELECT * FROM " + MyTableName.CompleteTableName(true);
							}
							break;
					}//switch
					Object RecordsAffected = null;
					Recordset = R.Execute(SQLCommand, out RecordsAffected, -1);

				}
				catch(Exception ex2)
				{
					RaiseEventShowStatus("", false);
					modGlobal.ErrMsgBox(ex2.Message);
					if(Recordset != null) 
					{
						modGlobal.ReleaseComObject(Recordset);
						Recordset = null;
					}
					if (R != null)
					{
						modGlobal.ReleaseComObject(R);
						R = null;
					}

					return false;
				}//catch2
			}//catch
			
			//Adapter und Daten erstellen
			if (DS!=null)
			{
				DS.Dispose();
				DS = null;
			}
			// DS is replaced only after a recordset exists, so a failed query keeps the previous
			// data.
			DS = new DataSet();
			try
			{
				modGlobal.CursorWait();
				RaiseEventShowStatus(Properties.Resources.Import7, true);
				// The recordset holds its rows in a DataTable, which joins the DataSet
				// under the table's name.
				Recordset.Table.TableName = this.pTablename;
				DS.Tables.Add(Recordset.Table);
			}
			catch (Exception ex)
			{
				modGlobal.CursorDefault();
				modGlobal.ErrMsgBox(ex.Message);
				return false;
			}
			finally
			{
				if(Recordset != null) 
				{
					modGlobal.ReleaseComObject(Recordset);
					Recordset = null;
				}
				// pdbName falls back in order: the provider's "Data Source", then "Data Source
				// Name", then the text FindBlock takes between "DSN=" and ";" in the connection
				// string, then a fixed label. This finally block runs on the error path as well,
				// so pdbName changes even when the load fails.
				if (R != null)
				{
					this.pdbName = Strings.GetSafeString(R.Properties["Data Source"].Value);
					if(this.pdbName == "")
					{
						this.pdbName = Strings.GetSafeString(R.Properties["Data Source Name"].Value);
						if (this.pdbName == "")
						{
							this.pdbName = Strings.FindBlock(Strings.GetSafeString(R.ConnectionString), "DSN=", ";");
							if (this.pdbName == "")
							{
								this.pdbName = "OLEdb Datasource";
							}
						}
					}

					modGlobal.ReleaseComObject(R);
					R = null;
				}
				else
				{
					this.pdbName = "OLEdb Datasource";
				}

				modGlobal.CursorDefault();
				RaiseEventShowStatus("", false);
			}

			//Return
			return true;
		}//function


		#endregion

		#endregion
		#region "--- Dummy-Überschreibungen ---"
		public bool ReopenDatabase()
		{
			// Replays the last load with the stored parameters. The same Hashtable instance is
			// passed as Params, which works only because each Open reads its values into locals
			// before calling ConnectionParams.Clear().
			return ReopenDatabase(this.pdbType, this.ConnectionParams, this.MaxRecords);
		}
		public bool ReopenDatabase(int MaxRecords)
		{
			return ReopenDatabase(this.pdbType, this.ConnectionParams, MaxRecords);
		}
		public bool ReopenDatabase(DBFTypes DBFType, Hashtable ConnectionParams, int MaxRecords)
		{
			// Overwrites the field, so a MaxRecords passed here stays in effect for all later
			// loads.
			this.MaxRecords = MaxRecords;
			bCancel = false;

			// DBFTypeMySQL and DBFTypeUnknown have no open routine and return false at once. The
			// file-based types pass "" as the name so that the stored Filename is used.
			switch(DBFType)
			{
				case DBFTypes.DBFBulkMailer3:
					return OpenBulkMailer3("", ConnectionParams);
				case DBFTypes.DBFSharePoint:
					return OpenSharePoint(ConnectionParams);
				case DBFTypes.DBFTypeAccess:
					return OpenAccess("", ConnectionParams);
				case DBFTypes.DBFTypeDatalink:
					return OpenDatalink(ConnectionParams);
				case DBFTypes.DBFTypeExcel:
					return OpenExcel("", ConnectionParams);
				case DBFTypes.DBFTypeMSSqlServer:
					return OpenSQLServer(ConnectionParams);
				case DBFTypes.DBFTypeMySQL:
					return false;
				case DBFTypes.DBFTypeOutlook:
					return OpenOutlook(ConnectionParams);
				case DBFTypes.DBFTypeText:
					return OpenCSV("", false, ConnectionParams);
				case DBFTypes.DBFTypeUnknown:
					return false;
				case DBFTypes.DBFTypeWAB:
					return OpenWAB(ConnectionParams);
				default:
					return false;
			}
		}
		#endregion

		#region "--- overrides ---"
		public Boolean AddLineNumbers(string ColumnName, bool RefreshNumbers)
		{
			// Works only on DS.Tables[0]. An existing column is left untouched unless
			// RefreshNumbers is true. Numbers start at 1 in current row order, so three rows get
			// 1, 2 and 3. A failure while adding or filling the column is reported and returns
			// false.
			if (DS == null) return false;
			if (DS.Tables.Count == 0) return false;
			bool bIDExists = DS.Tables[0].Columns.Contains(ColumnName);
			if (bIDExists && (!RefreshNumbers)) return true;

			try
			{
				if (!bIDExists)
				{
					DS.Tables[0].Columns.Add(ColumnName, System.Type.GetType("System.Int32"));
				}

				for (int I = 0; I < DS.Tables[0].Rows.Count; I++)
				{
					DS.Tables[0].Rows[I][ColumnName] = I + 1;
				}
			}
			catch (System.Exception ex)
			{
				modGlobal.ErrMsgBox(ex.Message);
				return false;
			}
			return true;
		}

		/// <summary>
		/// MemberwiseClone copies every field by reference, including the event handlers,
		/// VisualStyleManager1 and CurrentCancelableClass, so the clone raises events to the same
		/// subscribers. DS and ConnectionParams are then replaced. DataSet.Clone copies the schema
		/// without rows, so CloneDataset true yields empty tables of the same shape.
		/// Hashtable.Clone is shallow, but the stored values are strings and bools.
		/// </summary>
		public UniversalDB Clone(bool CloneDataset)
		{
			UniversalDB R = new UniversalDB();

			R = (UniversalDB)this.MemberwiseClone();

			R.ParentForm = this.ParentForm;
			if (CloneDataset)
			{
				if (this.DS == null)
				{
					R.DS = null;
				}
				else
				{
					R.DS = this.DS.Clone();
				}
			}
			else
			{
				R.DS = new DataSet();
			}
			R.CommandTimeout = this.CommandTimeout;
			R.ConnectionParams = (Hashtable)this.ConnectionParams.Clone();
			R.MaxRecords = this.MaxRecords;

			return R;
		}


		#endregion

		#region "--- Canceling ---"

		//Operation annulieren
		public bool Cancel()
		{
			// Returns true only while a reader is active and its Cancel did not throw. The order
			// is: the reader's Cancel, the Canceled event, then bCancel. An exception in the
			// reader or in an event handler is swallowed, leaves bCancel false and makes the
			// result false.
			if (this.CurrentCancelableClass != null)
			{
				try
				{
					this.CurrentCancelableClass.Cancel();
					this.RaiseEventCancel();
					this.bCancel = true;
					return true;
				}
				catch{}
			}
			return false;
		}
		#endregion

    }
}

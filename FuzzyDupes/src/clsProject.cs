using System;
using System.Collections;
using System.Globalization;
using FuzzyDupes.Properties;
using KS.Common;
using VALSANO.UniversalDB;

namespace FuzzyDupes
{
	/// <summary>
	/// The open project: the data source (UDB), the field options, the ID column, the thresholds
	/// and the path of its project file. UDB is one object for the project's life, because
	/// frmMain subscribes its events only once.
	/// </summary>
	internal class clsProject
	{
		// Format version of the project files SaveProject writes; files below 5 open the wizard.
		private const int C_VersionMajor = 5;
		private const int C_VersionMinor = 0;
		private const string C_Section = "Project";
		private const string C_SectionParams = "ConnectionParams";
		// Thresholds of a new project: Threshold in percent, ClusterThreshold a fraction.
		internal const double DefaultThreshold = 90;
		internal const double DefaultClusterThreshold = 2.0 / 3.0;

		private UniversalDB pUDB = new UniversalDB();
		private FieldOptionsCollection pCollFields = new FieldOptionsCollection();
		private int pVersionMajor = C_VersionMajor;
		private bool pIsProjectOpen = false;

		public string ID = "";
		public string ProjPath = "";
		public bool Dirty = false;
		public double Threshold = DefaultThreshold;
		public double ClusterThreshold = DefaultClusterThreshold;
		public Hashtable ConnectionParams = new Hashtable();
		public UniversalDB.DBFTypes DBMS = UniversalDB.DBFTypes.DBFTypeUnknown;

		public delegate void ProgressChangeEventHandler(int PercentDone);
		public event ProgressChangeEventHandler ProgressChange;

		public UniversalDB UDB
		{
			get { return pUDB; }
		}

		public FieldOptionsCollection CollFields
		{
			get { return pCollFields; }
		}

		/// <summary>
		/// The ID column in brackets, for names with spaces, e.g. [Customer ID].
		/// </summary>
		public string SafeID
		{
			get { return "[" + ID + "]"; }
		}

		public int VersionMajor
		{
			get { return pVersionMajor; }
		}

		public bool IsProjectOpen
		{
			get { return pIsProjectOpen; }
		}

		public void SetProjektOpen()
		{
			pIsProjectOpen = true;
		}

		/// <summary>
		/// True when the last load was cancelled, so the DataSet is incomplete.
		/// </summary>
		public bool Canceled
		{
			get { return pUDB.WasCanceled; }
		}

		public bool Cancel()
		{
			return pUDB.Cancel();
		}

		/// <summary>
		/// Records can be deleted in the source only where GetEditBase has an editor for it.
		/// </summary>
		public bool CanDelete
		{
			get { return GetEditBase().GetType() != typeof(EditBase); }
		}

		/// <summary>
		/// true: the work copy of the wizard, with the structure of the DataSet; false: a copy with an
		/// empty DataSet that the caller reloads. Fields and params are copied, not shared.
		/// </summary>
		public clsProject Clone(bool CloneDataset)
		{
			clsProject P = new clsProject();
			P.pUDB = pUDB.Clone(CloneDataset);
			for (int i = 0; i < pCollFields.Count; i++)
			{
				P.pCollFields.Add(pCollFields[i].Clone());
			}
			P.ID = ID;
			P.ProjPath = ProjPath;
			P.Dirty = Dirty;
			P.Threshold = Threshold;
			P.ClusterThreshold = ClusterThreshold;
			P.ConnectionParams = (Hashtable)ConnectionParams.Clone();
			P.DBMS = DBMS;
			P.pVersionMajor = pVersionMajor;
			P.pIsProjectOpen = pIsProjectOpen;
			return P;
		}

		/// <summary>
		/// Blank project before a file is read. UDB stays the same object.
		/// </summary>
		public void Reset()
		{
			pCollFields = new FieldOptionsCollection();
			ID = "";
			ProjPath = "";
			Dirty = false;
			Threshold = DefaultThreshold;
			ClusterThreshold = DefaultClusterThreshold;
			ConnectionParams = new Hashtable();
			DBMS = UniversalDB.DBFTypes.DBFTypeUnknown;
			pVersionMajor = C_VersionMajor;
			pIsProjectOpen = false;
			pUDB.DS = null;
		}

		public void CloseProject()
		{
			Reset();
		}

		/// <summary>
		/// Reads the settings from the file at ProjPath; no data is loaded (ReopenProject does).
		/// </summary>
		public bool OpenProject()
		{
			try
			{
				INIFile ini = new INIFile();
				ini.Filename = ProjPath;

				pVersionMajor = Strings.GetSafeInteger(ini.INIRead(C_Section, "VersionMajor", "0"), 0);
				DBMS = (UniversalDB.DBFTypes)Strings.GetSafeInteger(ini.INIRead(C_Section, "DBMS", "0"), 0);
				ID = ReadString(ini, C_Section, "ID");
				Threshold = double.Parse(ini.INIRead(C_Section, "Threshold", DefaultThreshold.ToString("R", CultureInfo.InvariantCulture)), CultureInfo.InvariantCulture);
				ClusterThreshold = double.Parse(ini.INIRead(C_Section, "ClusterThreshold", DefaultClusterThreshold.ToString("R", CultureInfo.InvariantCulture)), CultureInfo.InvariantCulture);

				int n = Strings.GetSafeInteger(ini.INIRead(C_SectionParams, "Count", "0"), 0);
				for (int i = 1; i <= n; i++)
				{
					ConnectionParams[ReadString(ini, C_SectionParams, "Key" + i)] = ReadString(ini, C_SectionParams, "Value" + i);
				}

				n = Strings.GetSafeInteger(ini.INIRead(C_Section, "Fields", "0"), 0);
				if (n == 0)
				{
					modGlobal.ErrMsgBox(Resources.ProjectNoFields);
					return false;
				}
				for (int i = 1; i <= n; i++)
				{
					string S = "Field" + i;
					FieldOptions Opt = new FieldOptions();
					Opt.Fieldname = ReadString(ini, S, "Fieldname");
					Opt.Cluster = Strings.ParseBool(ini.INIRead(S, "Cluster", "False"));
					Opt.DSearch = Strings.ParseBool(ini.INIRead(S, "DSearch", "False"));
					Opt.CompareNull = Strings.ParseBool(ini.INIRead(S, "CompareNull", "False"));
					Opt.Weight = double.Parse(ini.INIRead(S, "Weight", "1"), CultureInfo.InvariantCulture);
					Opt.NormalizeStandard = Strings.ParseBool(ini.INIRead(S, "NormalizeStandard", "False"));
					Opt.NormalizeRule1 = ReadString(ini, S, "NormalizeRule1");
					Opt.NormalizeRule2 = ReadString(ini, S, "NormalizeRule2");
					Opt.NormalizeRule3 = ReadString(ini, S, "NormalizeRule3");
					pCollFields.Add(Opt);
				}
			}
			catch (Exception ex)
			{
				modGlobal.ErrMsgBox(ex.Message);
				return false;
			}
			Dirty = false;
			return true;
		}

		/// <summary>
		/// Opens the source again without dialogs; MaxRecords 0 reads all rows. The _Line# column
		/// numbers the rows for the in-memory delete and match when no ID column is chosen.
		/// </summary>
		public bool ReopenProject(int MaxRecords)
		{
			bool bOpen = pUDB.ReopenDatabase(DBMS, ConnectionParams, MaxRecords);
			pUDB.AddLineNumbers("_Line#", true);
			return bOpen;
		}

		public bool SaveProject()
		{
			try
			{
				// The file is written anew, so keys of an earlier source do not stay in it.
				if (HelperFunctions.FileExists(ProjPath))
					System.IO.File.Delete(ProjPath);

				INIFile ini = new INIFile();
				ini.Filename = ProjPath;

				ini.INIWrite(C_Section, "VersionMajor", C_VersionMajor.ToString());
				ini.INIWrite(C_Section, "VersionMinor", C_VersionMinor.ToString());
				ini.INIWrite(C_Section, "DBMS", ((int)DBMS).ToString());
				WriteString(ini, C_Section, "ID", ID);
				// Culture-invariant, because the UI culture switches between de-DE and en-US.
				ini.INIWrite(C_Section, "Threshold", Threshold.ToString("R", CultureInfo.InvariantCulture));
				ini.INIWrite(C_Section, "ClusterThreshold", ClusterThreshold.ToString("R", CultureInfo.InvariantCulture));
				ini.INIWrite(C_Section, "Fields", pCollFields.Count.ToString());

				int n = 0;
				foreach (DictionaryEntry E in ConnectionParams)
				{
					n++;
					WriteString(ini, C_SectionParams, "Key" + n, E.Key.ToString());
					WriteString(ini, C_SectionParams, "Value" + n, Strings.GetSafeString(E.Value));
				}
				ini.INIWrite(C_SectionParams, "Count", n.ToString());

				for (int i = 0; i < pCollFields.Count; i++)
				{
					string S = "Field" + (i + 1);
					FieldOptions Opt = pCollFields[i];
					WriteString(ini, S, "Fieldname", Opt.Fieldname);
					ini.INIWrite(S, "Cluster", Opt.Cluster.ToString());
					ini.INIWrite(S, "DSearch", Opt.DSearch.ToString());
					ini.INIWrite(S, "CompareNull", Opt.CompareNull.ToString());
					ini.INIWrite(S, "Weight", Opt.Weight.ToString("R", CultureInfo.InvariantCulture));
					ini.INIWrite(S, "NormalizeStandard", Opt.NormalizeStandard.ToString());
					WriteString(ini, S, "NormalizeRule1", Opt.NormalizeRule1);
					WriteString(ini, S, "NormalizeRule2", Opt.NormalizeRule2);
					WriteString(ini, S, "NormalizeRule3", Opt.NormalizeRule3);
				}
			}
			catch (Exception ex)
			{
				modGlobal.ErrMsgBox(ex.Message);
				return false;
			}
			pVersionMajor = C_VersionMajor;
			Dirty = false;
			return true;
		}

		// Texts are written in quotes, because INIFile trims what it reads and a delimiter can be
		// a space or a tab.
		private static void WriteString(INIFile ini, string Section, string Key, string Value)
		{
			ini.INIWrite(Section, Key, "\"" + Value + "\"");
		}

		private static string ReadString(INIFile ini, string Section, string Key)
		{
			string S = ini.INIRead(Section, Key, "");
			if (S.Length >= 2 && S.StartsWith("\"") && S.EndsWith("\""))
				S = S.Substring(1, S.Length - 2);
			return S;
		}

		/// <summary>
		/// Never null: a source without an editor gets the plain EditBase, which deletes nothing.
		/// </summary>
		public EditBase GetEditBase()
		{
			EditBase EB;
			switch (DBMS)
			{
				case UniversalDB.DBFTypes.DBFTypeMSSqlServer:
					EB = new EditSQLServer();
					break;
				case UniversalDB.DBFTypes.DBFTypeDatalink:
					EB = new EditADODB();
					break;
				case UniversalDB.DBFTypes.DBFTypeOutlook:
					EB = new EditOutlook();
					break;
				case UniversalDB.DBFTypes.DBFTypeWAB:
					EB = new EditWAB();
					break;
				default:
					EB = new EditBase();
					break;
			}
			EB.Project = this;
			return EB;
		}

		/// <summary>
		/// Deletes each row of TDelete in the source by its ID and returns how many were deleted.
		/// Progress always ends with 100, because frmMain enables its window again only then.
		/// </summary>
		public int DeleteRecords(System.Data.DataTable TDelete)
		{
			int iDeleted = 0;
			EditBase EB = GetEditBase();
			if (EB.OpenConnection())
			{
				int iCount = TDelete.Rows.Count;
				for (int i = 0; i < iCount; i++)
				{
					try
					{
						if (EB.DeleteRecord(TDelete.Rows[i][ID]))
							iDeleted++;
					}
					catch { }
					RaiseProgressChange((i + 1) * 100 / iCount);
				}
			}
			EB.Dispose();
			RaiseProgressChange(100);
			return iDeleted;
		}

		private void RaiseProgressChange(int PercentDone)
		{
			if (ProgressChange != null)
				ProgressChange(PercentDone);
		}
	}
}

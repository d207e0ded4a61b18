using System;
using System.Collections;
using System.IO;
using System.Text;

namespace VALSANO.UniversalDB
{
	/// <summary>
	/// Ein Datenbankfeld und die ihm zugeordnete Spalte der Import-Tabelle
	/// </summary>
	public class ImportFieldEntry
	{
		public string Fieldname;
		public string Caption;
		// Feld nimmt am Abgleich teil
		public bool Use;
		// Spalte der Import-Tabelle, "" = nicht zugeordnet
		public string AssignedField = "";

		public ImportFieldEntry(string Fieldname, string Caption, bool Use)
		{
			this.Fieldname = Fieldname;
			this.Caption = Caption;
			this.Use = Use;
		}
	}

	/// <summary>
	/// Die Felder des Import-Dialogs mit ihrer Zuordnung
	/// </summary>
	public class ImportFieldCollection : CollectionBase
	{
		public ImportFieldEntry this[int Index]
		{
			get { return (ImportFieldEntry)List[Index]; }
		}

		public ImportFieldEntry Add(string Fieldname, string Caption, bool Use)
		{
			ImportFieldEntry IFE = new ImportFieldEntry(Fieldname, Caption, Use);
			List.Add(IFE);
			return IFE;
		}

		/// <summary>
		/// Eintrag zum Datenbankfeld (Groß-/Kleinschreibung egal wie bei DataColumns), sonst null
		/// </summary>
		public ImportFieldEntry FindFieldname(string DBFieldName)
		{
			foreach (ImportFieldEntry IFE in List)
			{
				if (string.Compare(IFE.Fieldname, DBFieldName, StringComparison.OrdinalIgnoreCase) == 0) return IFE;
			}
			return null;
		}

		/// <summary>
		/// Speichert die Zuordnung: je Feld eine Zeile "Feldname TAB Importspalte"
		/// </summary>
		public void SaveMapping(string Filename)
		{
			StringBuilder SB = new StringBuilder();
			foreach (ImportFieldEntry IFE in List)
			{
				SB.Append(IFE.Fieldname).Append('\t').Append(IFE.AssignedField).Append("\r\n");
			}
			File.WriteAllText(Filename, SB.ToString(), Encoding.UTF8);
		}

		/// <summary>
		/// Lädt eine gespeicherte Zuordnung für die vorhandenen Felder; ohne Datei bleibt alles
		/// </summary>
		public void LoadMapping(string Filename)
		{
			if (!File.Exists(Filename)) return;
			foreach (string Line in File.ReadAllLines(Filename, Encoding.UTF8))
			{
				string[] Parts = Line.Split('\t');
				if (Parts.Length < 2) continue;
				ImportFieldEntry IFE = FindFieldname(Parts[0]);
				if (IFE != null) IFE.AssignedField = Parts[1];
			}
		}
	}
}

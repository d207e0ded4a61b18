using System;

namespace VALSANO.UniversalDB
{
	/// <summary>
	/// Tabellenname aus Katalog, Schema und Tabelle, mit den Schreibweisen der einzelnen DBMS
	/// </summary>
	public class CTableName
	{
		private string pTableCatalog;
		private string pTableSchema;
		private string pTableName;
		private string pTableType;

		public CTableName(string Catalog, string Schema, string Table) : this(Catalog, Schema, Table, "")
		{
		}

		/// <param name="TypeTag">"&lt;T&gt;", "&lt;V&gt;" oder "&lt;L&gt;" (Tabelle, View, Link)</param>
		public CTableName(string Catalog, string Schema, string Table, string TypeTag)
		{
			pTableCatalog = Catalog ?? "";
			pTableSchema = Schema ?? "";
			pTableName = Table ?? "";
			pTableType = TypeTag ?? "";
		}

		public string TableName
		{
			get { return pTableName; }
		}

		public string TableSchema
		{
			get { return pTableSchema; }
		}

		public string TableCatalog
		{
			get { return pTableCatalog; }
		}

		public string TableType
		{
			get { return pTableType; }
		}

		/// <summary>
		/// Katalog.Schema.Tabelle, leere Teile fallen weg; mit Brackets jeder Teil in [ ]
		/// </summary>
		public string CompleteTableName(bool Brackets)
		{
			return Join(Part => Brackets ? Bracket(Part) : Part);
		}

		/// <summary>
		/// Nur der Tabellenname in [ ] (Paradox, dBase)
		/// </summary>
		public string TableNameWithBrackets()
		{
			return Bracket(pTableName);
		}

		/// <summary>
		/// Name in der PostgreSQL-Schreibweise: jeder Teil in Anführungszeichen
		/// </summary>
		public string PostgresTableName()
		{
			return Join(Part => "\"" + Part.Replace("\"", "\"\"") + "\"");
		}

		/// <summary>
		/// Die nicht leeren Teile, jeder mit Quote geschrieben, durch "." verbunden
		/// </summary>
		private string Join(Func<string, string> Quote)
		{
			string S = "";
			foreach (string Part in new string[] { pTableCatalog, pTableSchema, pTableName })
			{
				if (Part == "") continue;
				if (S != "") S = S + ".";
				S = S + Quote(Part);
			}
			return S;
		}

		private static string Bracket(string Part)
		{
			return "[" + Part.Replace("]", "]]") + "]";
		}
	}
}

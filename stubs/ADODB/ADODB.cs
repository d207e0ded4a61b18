// Stand-in for the ADODB library (ActiveX Data Objects, a COM library that cannot be had here).
// It holds only the members the program calls and hands the work on to Mono's System.Data.Odbc:
// an OLE DB data link for the ODBC provider (Provider=MSDASQL, or no provider, with DSN=... or
// Driver=...) opens an OdbcConnection through unixODBC. Other OLE DB providers are refused.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;

namespace ADODB
{
	public enum SchemaEnum
	{
		adSchemaTables = 20
	}

	public class Connection
	{
		private OdbcConnection Conn;
		private string pConnectionString = "";
		private string pProvider = "";
		private Properties pProperties = new Properties();

		public string ConnectionString
		{
			get { return pConnectionString; }
		}

		public string Provider
		{
			get { return pProvider; }
		}

		public Properties Properties
		{
			get { return pProperties; }
		}

		/// <summary>
		/// Translates the OLE DB string into an ODBC one: Provider and Persist Security Info are
		/// dropped, Data Source/User ID/Password/Initial Catalog become DSN/UID/PWD/DATABASE, the
		/// Extended Properties are passed on as they are, and every other key goes to the driver.
		/// </summary>
		public void Open(string ConnectionString, string UserID, string Password, int Options)
		{
			DbConnectionStringBuilder OleDb = new DbConnectionStringBuilder();
			OleDb.ConnectionString = ConnectionString;
			string Odbc = "";
			string DSN = "";
			pProvider = "MSDASQL";
			foreach (string Key in OleDb.Keys)
			{
				string Value = OleDb[Key].ToString();
				switch (Key.ToLower())
				{
					case "provider":
						if (!Value.ToUpper().StartsWith("MSDASQL"))
							throw new ArgumentException("Provider cannot be found (only the ODBC provider MSDASQL is available): " + Value);
						pProvider = Value;
						break;
					case "persist security info":
						break;
					case "data source":
					case "dsn":
						DSN = Value;
						Odbc += "DSN=" + Value + ";";
						break;
					case "user id":
						Odbc += "UID=" + Value + ";";
						break;
					case "password":
						Odbc += "PWD=" + Value + ";";
						break;
					case "initial catalog":
						Odbc += "DATABASE=" + Value + ";";
						break;
					case "extended properties":
						Odbc += Value + ";";
						break;
					default:
						Odbc += Key + "=" + Value + ";";
						break;
				}
			}

			Conn = new OdbcConnection(Odbc);
			Conn.Open();
			pConnectionString = ConnectionString;

			// ODBC tells the driver's file name (e.g. psqlodbcw.so); the DBMS is named after it.
			string Driver = Conn.Driver;
			string DBMSName = Driver;
			if (Driver.ToLower().Contains("psql")) DBMSName = "PostgreSQL";
			if (Driver.ToLower().Contains("maria") || Driver.ToLower().Contains("myodbc")) DBMSName = "MySQL";
			pProperties.Add("DBMS Name", DBMSName);
			pProperties.Add("Data Source", Conn.DataSource);
			pProperties.Add("Data Source Name", DSN);
		}

		/// <summary>
		/// adSchemaTables: the standard INFORMATION_SCHEMA.TABLES view, with base tables as
		/// "TABLE" and the system schemas as "SYSTEM TABLE". The restrictions are not applied.
		/// </summary>
		public Recordset OpenSchema(SchemaEnum Schema, object Restrictions, object SchemaID)
		{
			object RecordsAffected;
			return Execute("SELECT TABLE_CATALOG, TABLE_SCHEMA, TABLE_NAME, CASE"
				+ " WHEN TABLE_SCHEMA IN ('pg_catalog', 'information_schema', 'mysql', 'performance_schema', 'sys') THEN 'SYSTEM TABLE'"
				+ " WHEN TABLE_TYPE = 'BASE TABLE' THEN 'TABLE' ELSE TABLE_TYPE END AS TABLE_TYPE"
				+ " FROM INFORMATION_SCHEMA.TABLES ORDER BY TABLE_SCHEMA, TABLE_NAME", out RecordsAffected, -1);
		}

		/// <summary>
		/// A statement that returns rows gives a Recordset holding them; any other gives an empty
		/// one, and RecordsAffected is the number of rows it changed.
		/// </summary>
		public Recordset Execute(string CommandText, out object RecordsAffected, int Options)
		{
			OdbcCommand Cmd = new OdbcCommand(CommandText, Conn);
			using (OdbcDataReader Reader = Cmd.ExecuteReader())
			{
				DataTable Table = new DataTable();
				for (int i = 0; i < Reader.FieldCount; i++) Table.Columns.Add(Reader.GetName(i), Reader.GetFieldType(i));
				object[] Values = new object[Reader.FieldCount];
				while (Reader.Read())
				{
					Reader.GetValues(Values);
					Table.Rows.Add(Values);
				}
				RecordsAffected = Reader.RecordsAffected;
				return new Recordset(Table);
			}
		}

		public void Close()
		{
			if (Conn != null) Conn.Close();
			Conn = null;
		}
	}

	public class ConnectionClass : Connection
	{
	}

	public class Recordset
	{
		private int Position;
		private Fields pFields;

		/// <summary>
		/// The rows the recordset holds (the program's DataSet takes this table).
		/// </summary>
		public DataTable Table { get; private set; }

		public Recordset(DataTable Table)
		{
			this.Table = Table;
			pFields = new Fields(this);
		}

		public bool EOF
		{
			get { return Position >= Table.Rows.Count; }
		}

		public Fields Fields
		{
			get { return pFields; }
		}

		internal DataRow CurrentRow
		{
			get { return Table.Rows[Position]; }
		}

		public void MoveNext()
		{
			if (EOF) throw new InvalidOperationException("Either BOF or EOF is True, or the current record has been deleted.");
			Position++;
		}

		public void Close()
		{
		}
	}

	public class Fields
	{
		private Recordset RS;

		internal Fields(Recordset RS)
		{
			this.RS = RS;
		}

		/// <summary>
		/// A field by its name or its 0-based position.
		/// </summary>
		public Field this[object Index]
		{
			get
			{
				DataColumn Col = Index is int ? RS.Table.Columns[(int)Index] : RS.Table.Columns[Index.ToString()];
				if (Col == null) throw new IndexOutOfRangeException("Item cannot be found in the collection: " + Index);
				return new Field(RS, Col);
			}
		}
	}

	public class Field
	{
		private Recordset RS;
		private DataColumn Col;

		internal Field(Recordset RS, DataColumn Col)
		{
			this.RS = RS;
			this.Col = Col;
		}

		public object Value
		{
			get { return RS.CurrentRow[Col]; }
		}
	}

	public class Properties
	{
		private Dictionary<string, Property> Items = new Dictionary<string, Property>(StringComparer.OrdinalIgnoreCase);

		internal void Add(string Name, object Value)
		{
			Items[Name] = new Property(Value);
		}

		public Property this[object Index]
		{
			get
			{
				Property P;
				if (!Items.TryGetValue(Index.ToString(), out P)) throw new IndexOutOfRangeException("Item cannot be found in the collection: " + Index);
				return P;
			}
		}
	}

	public class Property
	{
		private object pValue;

		internal Property(object Value)
		{
			pValue = Value;
		}

		public object Value
		{
			get { return pValue; }
		}
	}
}

/*
 * Deletes one record from the project's data source over an ADO connection. EditBase sets out the
 * lifecycle: set Project, call OpenConnection, call DeleteRecord, then call CloseConnection or
 * Dispose. Its own methods do nothing and report failure. EditADODB opens the connection through
 * the project's UDB data link and detects the DBMS from the connection. It then picks the column
 * and table name forms for that DBMS, builds a single DELETE statement keyed on the project's ID
 * column, and executes it.
 */
using System;
using System.Data.Common;
using System.Data.OleDb;
using ADODB;
using Recordset = ADODB.Recordset;
using FuzzyDupes.Properties;
using VALSANO.UniversalDB;
using KS.Common;

namespace FuzzyDupes
{
    /// <summary>
    /// The base methods do no work: OpenConnection and DeleteRecord return false, so a subclass
    /// such as EditADODB is needed to touch data.
    /// </summary>
    class EditBase
    {
        /// <summary>
        /// Shared with subclasses; EditADODB reads its UDB, ConnectionParams, ID and SafeID, and
        /// fails while it is null.
        /// </summary>
        internal clsProject pProject;

        public virtual clsProject Project
        {
            get { return pProject; }
            set { pProject = value; }
        }

        public EditBase(){}

        public virtual bool OpenConnection()
        {
            return false;
        }

        public virtual bool DeleteRecord(object ID)
        {
            return false;
        }

        public virtual void CloseConnection()
        {
        }

        /// <summary>
        /// Goes through the virtual CloseConnection, so a subclass's override is what runs.
        /// </summary>
        public virtual void Dispose()
        {
            this.CloseConnection();
        }

    }


    class EditADODB : EditBase
    {
        /// <summary>
        /// Set by OpenConnection and cleared by CloseConnection; DeleteRecord returns false while
        /// it is null.
        /// </summary>
        private ADODB.Connection Conn = null;

        /// <summary>
        /// Project must be set first; false means either no project or the data link returned no
        /// connection.
        /// </summary>
        public override bool OpenConnection()
        {
            if (pProject == null) return false;
            Conn = pProject.UDB.OpenDatalinkConnection(pProject.ConnectionParams);
            if (Conn == null) return false;
            return true;
        }

        /// <summary>
        /// Close errors are swallowed so the COM object is still released and the field reset; a
        /// second call does nothing because Conn is then null.
        /// </summary>
        public override void CloseConnection()
        {
            if (Conn != null)
            {
                try
                {
                    Conn.Close();
                }
                catch { }
                if (System.Runtime.InteropServices.Marshal.IsComObject(Conn)) System.Runtime.InteropServices.Marshal.ReleaseComObject(Conn);
                Conn = null;
            }
        }


        /// <summary>
        /// Takes the "DBMS Name" property, or the provider name if that is missing or empty,
        /// uppercases it, then reduces known prefixes to one token: "POSTGRESQL SERVER" becomes
        /// "POSTGRESQL". Names without a listed prefix are returned uppercased as they are, and a
        /// null connection gives "".
        /// </summary>
        public string GetDatalinkDBMSName(ADODB.Connection Conn)
        {
            //get the name of the DBMS
            if (Conn == null) return "";
            string ret = "";
            try
            {
                ret = Strings.GetSafeString(Conn.Properties["DBMS Name"].Value).ToUpper();
            }
            catch { }
            if (ret == "")
            {
                try
                {
                    ret = Conn.Provider.ToUpper();
                }
                catch { }
            }

            if (Strings.StrLeft(ret, 5) == "MYSQL") ret = "MYSQL";
            if (Strings.StrLeft(ret, 3) == "DB2") ret = "DB2";
            if (Strings.StrLeft(ret, 6) == "ORACLE") ret = "ORACLE";
            if (Strings.StrLeft(ret, 6) == "SYBASE") ret = "SYBASE";
            if (Strings.StrLeft(ret, 8) == "INFORMIX") ret = "INFORMIX";
            if (Strings.StrLeft(ret, 5) == "SAPDB") ret = "SAPDB";
            if (Strings.StrLeft(ret, 5) == "MAXDB") ret = "MAXDB";
            if (Strings.StrLeft(ret, 9) == "FILEMAKER") ret = "FILEMAKER";
            if (Strings.StrLeft(ret, 10) == "POSTGRESQL") ret = "POSTGRESQL";
            return ret;
        }



        /// <summary>
        /// Returns false without a project or connection; otherwise true once Execute returns,
        /// whatever the affected row count, while Execute errors propagate.
        /// </summary>
        public override bool DeleteRecord(object ID)
        {
            //delete the record selected in the EditGrid

            if (pProject == null) return false;
            if (Conn == null) return false;

            string DBMSName = GetDatalinkDBMSName(Conn);

            string SafeID = "";
            string SafeTable = "";

            switch (DBMSName)
            {
                // These DBMS names take the project's SafeID column form and
                // CompleteTablename(true).
                case "ACCESS":
                case "EXCEL":
                case "SQL-SERVER":
                case "ACT!":
                case "MICROSOFT VISUAL FOXPRO":
                    SafeID = pProject.SafeID;
                    SafeTable = pProject.UDB.CompleteTablename(true);
                    break;
                // These use the plain ID and CompleteTablename(false).
                case "MYSQL":
                case "MAXDB":
                case "SAPDB":
                case "DB2":
                case "ORACLE":
                case "INFORMIX":
                case "SYBASE":
                    SafeID = pProject.ID;
                    SafeTable = pProject.UDB.CompleteTablename(false);
                    break;
                case "FILEMAKER":
                    SafeID = pProject.ID;
                    SafeTable = Strings.QuotedString(pProject.UDB.CompleteTablename(false));
                    break;
                // Paradox brackets only the bare table name and switches to SafeID only if the ID
                // column contains a space.
                case "PARADOX":
                    SafeID = pProject.ID;
                    SafeTable = "[" + pProject.UDB.Tablename + "]";
                    if (Strings.InStr(SafeID, " ") > 0) SafeID = pProject.SafeID;
                    break;
                // PostgreSQL quotes the column and builds the table name from catalog, schema and
                // table through CTableName.
                case "POSTGRESQL":
                    SafeID = Strings.QuotedString(pProject.ID);
                    CTableName TN = new CTableName(pProject.UDB.Catalogname,
                        pProject.UDB.Schemaname, pProject.UDB.Tablename);
                    SafeTable = TN.PostgresTableName();
                    break;
                // Unlisted names start with plain forms and switch each to its safe form only when
                // it contains a space: an ID column "Cust No" uses SafeID.
                default:
                    SafeID = pProject.ID;
                    SafeTable = pProject.UDB.CompleteTablename(false);
                    if (Strings.InStr(SafeID, " ") > 0) SafeID = pProject.SafeID;
                    if (Strings.InStr(SafeTable, " ") > 0)  SafeTable = pProject.UDB.CompleteTablename(true);
                    break;
            }

            string SQ = "delete from " + SafeTable + " WHERE " + SafeID + "=";
            string strSQLWHERE = "";
            // A string ID is wrapped in single quotes with inner quotes doubled, so O'Neil becomes
            // 'O''Neil'. Other types are written with ToString, so 42 stays 42. A null ID throws
            // at GetType.
            if (ID.GetType() == System.Type.GetType("System.String"))
            {
                strSQLWHERE = "'" + ID.ToString().Replace("'", "''") + "'";
            }
            else
            {
                strSQLWHERE = ID.ToString();
            }

            //try to delete the selected record
            //there is no need for a commit with ADO -- it is automatic
            object RecordsAffected;
            Conn.Execute(SQ + strSQLWHERE, out RecordsAffected, 0);

            Strings.GetSafeInteger(RecordsAffected, 0);
            return true;

        }

    }
}

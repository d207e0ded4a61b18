/*
 * Deletes records by key from the project's SQL Server table. OpenConnection must succeed before
 * DeleteRecord is called, and CloseConnection disposes the connection and clears it.
 */
using System.Data;
using System.Data.SqlClient;

namespace FuzzyDupes
{
	internal class EditSQLServer : EditBase
	{
		private SqlConnection Conn;

		public override bool OpenConnection()
		{
			if (pProject == null)
				return false;

			Conn = pProject.UDB.OpenSQLServerConnection(pProject.ConnectionParams);
			// Returns false when the project's UDB helper gives back no connection.
			return Conn != null;
		}

		public override void CloseConnection()
		{
			if (Conn != null)
			{
				Conn.Dispose();
				Conn = null;
			}
		}

		public override bool DeleteRecord(object ID)
		{
			if (pProject == null)
				return false;

			// Without an open connection, nothing is sent and false is returned.
			if (Conn == null || Conn.State != ConnectionState.Open)
				return false;

			string GUIDKeyFieldName = pProject.SafeID;
			string tb = pProject.UDB.CompleteTablename(true);

			string SQL = "delete from " + tb + " WHERE " + GUIDKeyFieldName + "=@ID";

			using (SqlCommand Cmd = new SqlCommand())
			{
				Cmd.Connection = Conn;

				Cmd.CommandText = SQL;
				Cmd.Parameters.AddWithValue("@ID", ID);
				// True follows once the command has run, whether or not any row matched the ID.
				Cmd.ExecuteNonQuery();
			}

			return true;
		}
	}
}

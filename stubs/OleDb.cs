// Stand-in for the Microsoft Jet OLE DB provider, which Mono lacks: only the members that
// CreatePdfReport calls, handing the work on to SQLite through Mono.Data.Sqlite.
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbConnection
    {
        internal readonly SqliteConnection Sqlite;

        public OleDbConnection(string connectionString)
        {
            Sqlite = new SqliteConnection(connectionString);
        }
    }

    public class OleDbCommand
    {
        internal readonly SqliteCommand Sqlite;

        public OleDbCommand(string commandText, OleDbConnection connection)
        {
            Sqlite = new SqliteCommand(commandText, connection.Sqlite);
        }
    }

    // The inherited Fill opens the connection, reads the select command into the table and
    // closes it again.
    public class OleDbDataAdapter : System.Data.Common.DbDataAdapter
    {
        public OleDbDataAdapter(OleDbCommand selectCommand)
        {
            ((IDbDataAdapter)this).SelectCommand = selectCommand.Sqlite;
        }
    }
}

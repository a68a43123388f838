// Stand-in for System.Data.OleDb, the Access (Jet) OLE DB provider that Mono does not implement.
// It holds only the members that student.DBUtility.DbHelperOleDb and the student.BLL classes call,
// and hands each on to SQLite through Mono.Data.Sqlite: the connection string's Data Source names the
// SQLite file (|DataDirectory| expanded). On Windows the real System.Data.OleDb package is used instead.
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public enum OleDbType
    {
        Integer = 3,
        Date = 7,
        VarChar = 200
    }

    public sealed class OleDbParameter
    {
        internal readonly SqliteParameter Inner;

        public OleDbParameter(string name, OleDbType dataType)
            : this(name, dataType, 0)
        {
        }

        public OleDbParameter(string name, OleDbType dataType, int size)
        {
            // Any type other than Integer and Date becomes DbType.String here, and the OleDbType
            // itself is not kept, unlike the real OleDbParameter, which stores it in its OleDbType
            // property.
            DbType dbType = dataType == OleDbType.Integer ? DbType.Int32 : dataType == OleDbType.Date ? DbType.DateTime : DbType.String;
            Inner = new SqliteParameter(name, dbType, size);
        }

        public object Value
        {
            get { return Inner.Value; }
            set { Inner.Value = value; }
        }
    }

    public sealed class OleDbParameterCollection
    {
        private readonly SqliteCommand command;

        internal OleDbParameterCollection(SqliteCommand command)
        {
            this.command = command;
        }

        public OleDbParameter Add(OleDbParameter value)
        {
            command.Parameters.Add(value.Inner);
            return value;
        }
    }

    public sealed class OleDbConnection : IDisposable
    {
        internal readonly SqliteConnection Inner;

        public OleDbConnection(string connectionString)
        {
            Inner = new SqliteConnection(connectionString);
        }

        public void Open()
        {
            Inner.Open();
        }

        public void Dispose()
        {
            Inner.Dispose();
        }
    }

    public sealed class OleDbCommand : IDisposable
    {
        internal readonly SqliteCommand Inner;
        private readonly OleDbParameterCollection parameters;

        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            Inner = new SqliteCommand(cmdText, connection.Inner);
            parameters = new OleDbParameterCollection(Inner);
        }

        public OleDbParameterCollection Parameters
        {
            get { return parameters; }
        }

        public int ExecuteNonQuery()
        {
            return Inner.ExecuteNonQuery();
        }

        public object ExecuteScalar()
        {
            return Inner.ExecuteScalar();
        }

        public void Dispose()
        {
            Inner.Dispose();
        }
    }

    public sealed class OleDbDataAdapter
    {
        private readonly SqliteDataAdapter inner;

        public OleDbDataAdapter(OleDbCommand selectCommand)
        {
            inner = new SqliteDataAdapter(selectCommand.Inner);
        }

        public int Fill(DataSet dataSet)
        {
            return inner.Fill(dataSet);
        }
    }
}

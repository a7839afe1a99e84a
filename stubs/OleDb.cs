// Sustituto del proveedor Jet OLE DB (Microsoft.Jet.OLEDB.4.0), que solo existe en Windows.
// Fuera de Windows se compila dentro de cada programa en lugar de System.Data.OleDb y entrega
// el trabajo a SQLite (Mono.Data.Sqlite). Solo tiene los miembros que usan los formularios.
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    internal enum OleDbType { Date }

    internal class OleDbConnection
    {
        internal readonly SqliteConnection conexion;

        public OleDbConnection(string connectionString)
        {
            DbConnectionStringBuilder datos = new DbConnectionStringBuilder();
            datos.ConnectionString = connectionString;
            string archivo = datos["Data Source"].ToString().Replace('\\', '/');
            // Como Jet, no abre una base que no existe (SQLite crearía una vacía)
            conexion = new SqliteConnection("Data Source=" + archivo + ";FailIfMissing=True");
        }

        public void Open() { conexion.Open(); }

        public void Close() { conexion.Close(); }

        public OleDbTransaction BeginTransaction() { return new OleDbTransaction(conexion.BeginTransaction()); }
    }

    // Como en Jet, Close deshace una transacción que no se confirmó
    internal class OleDbTransaction
    {
        internal readonly SqliteTransaction transaccion;

        internal OleDbTransaction(SqliteTransaction transaccion) { this.transaccion = transaccion; }

        public void Commit() { transaccion.Commit(); }
    }

    internal class OleDbParameterCollection
    {
        private readonly SqliteCommand comando;

        internal OleDbParameterCollection(SqliteCommand comando) { this.comando = comando; }

        // Sin nombre: SQLite los asigna a los '?' en el orden en que se agregan, como OLE DB
        public SqliteParameter Add(string parameterName, OleDbType type)
        {
            return comando.Parameters.Add(null, DbType.DateTime);
        }

        public SqliteParameter AddWithValue(string parameterName, object value)
        {
            return comando.Parameters.AddWithValue(null, value);
        }
    }

    internal class OleDbCommand
    {
        internal readonly SqliteCommand comando;

        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            comando = new SqliteCommand(cmdText, connection.conexion);
            Parameters = new OleDbParameterCollection(comando);
        }

        public OleDbCommand(string cmdText, OleDbConnection connection, OleDbTransaction transaction) : this(cmdText, connection)
        {
            comando.Transaction = transaction.transaccion;
        }

        public OleDbParameterCollection Parameters { get; private set; }

        public int ExecuteNonQuery() { return comando.ExecuteNonQuery(); }
    }

    internal class OleDbDataAdapter
    {
        private readonly OleDbCommand seleccion;

        public OleDbDataAdapter() { }

        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
        {
            seleccion = new OleDbCommand(selectCommandText, selectConnection);
        }

        public OleDbCommand DeleteCommand { get; set; }

        public OleDbCommand InsertCommand { get; set; }

        public int Fill(DataSet dataSet) { return new SqliteDataAdapter(seleccion.comando).Fill(dataSet); }
    }
}

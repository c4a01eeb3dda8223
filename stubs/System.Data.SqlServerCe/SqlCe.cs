// Stand-in for SQL Server Compact (System.Data.SqlServerCe): the members that clsVeriTabani and MyConnect call,
// handed on to SQLite (Mono.Data.Sqlite). The file comes from "Data Source" (a backslash is a folder separator);
// the password and encryption settings are ignored.
using System.Data.Common;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeException : DbException
    {
        public SqlCeException(string message) : base(message) { }
    }

    public sealed class SqlCeEngine : IDisposable
    {
        readonly string baglanti;

        public SqlCeEngine(string connectionString)
        {
            baglanti = connectionString;
        }

        public void CreateDatabase()
        {
            string dosya = SqlCeConnection.Dosya(baglanti);
            if (File.Exists(dosya))
                throw new SqlCeException("The database file already exists: " + dosya);
            SqliteConnection.CreateFile(dosya);
        }

        public void Dispose()
        {
        }
    }

    public sealed class SqlCeConnection : IDisposable
    {
        internal readonly SqliteConnection Sqlite;

        public SqlCeConnection(string connectionString)
        {
            Sqlite = new SqliteConnection("Data Source=" + Dosya(connectionString));
        }

        internal static string Dosya(string connectionString)
        {
            DbConnectionStringBuilder ayarlar = new DbConnectionStringBuilder { ConnectionString = connectionString };
            return ayarlar["Data Source"].ToString().Replace('\\', '/');
        }

        public void Open()
        {
            Sqlite.Open();
        }

        public void Dispose()
        {
            Sqlite.Dispose();
        }
    }

    public sealed class SqlCeCommand : IDisposable
    {
        internal readonly SqliteCommand Sqlite;

        public SqlCeCommand(string commandText, SqlCeConnection connection)
        {
            // SQL CE's identity column is SQLite's INTEGER PRIMARY KEY
            Sqlite = new SqliteCommand(Regex.Replace(commandText, @"\bint\s+IDENTITY\s+PRIMARY\s+KEY", "INTEGER PRIMARY KEY AUTOINCREMENT", RegexOptions.IgnoreCase), connection.Sqlite);
            Parameters = new SqlCeParameterCollection(Sqlite);
        }

        public SqlCeParameterCollection Parameters { get; private set; }

        public int ExecuteNonQuery()
        {
            return Sqlite.ExecuteNonQuery();
        }

        public void Dispose()
        {
            Sqlite.Dispose();
        }
    }

    public sealed class SqlCeParameterCollection
    {
        readonly SqliteCommand komut;

        internal SqlCeParameterCollection(SqliteCommand command)
        {
            komut = command;
        }

        /// <summary>
        /// Returns nothing here, while SQL Server Compact's AddWithValue returns the SqlCeParameter
        /// it added.
        /// </summary>
        public void AddWithValue(string parameterName, object value)
        {
            komut.Parameters.AddWithValue(parameterName, value ?? DBNull.Value);
        }
    }

    public sealed class SqlCeDataAdapter : IDisposable
    {
        readonly SqliteDataAdapter adaptor;

        public SqlCeDataAdapter(SqlCeCommand selectCommand)
        {
            adaptor = new SqliteDataAdapter(selectCommand.Sqlite);
        }

        public int Fill(DataTable dataTable)
        {
            return adaptor.Fill(dataTable);
        }

        public void Dispose()
        {
            adaptor.Dispose();
        }
    }
}

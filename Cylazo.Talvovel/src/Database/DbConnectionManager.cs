using System.IO;
using Mono.Data.Sqlite;

namespace Cylazo.Database
{
    /// <summary>
    /// Holds the language database that the repositories open.
    /// </summary>
    public class DbConnectionManager
    {
        private static readonly DbConnectionManager _instance = new DbConnectionManager();
        public static DbConnectionManager Instance
        {
            get { return _instance; }
        }

        private string _connectionString;

        /// <summary>
        /// Native SQLite does not map Windows backslashes, so they become the platform separator.
        /// </summary>
        public void SetDefaultDatabase(string path)
        {
            path = path.Replace('\\', Path.DirectorySeparatorChar);
            _connectionString = string.Format("Data Source={0};Version=3;FailIfMissing=True", path);
        }

        public SqliteConnection OpenConnection()
        {
            var connection = new SqliteConnection(_connectionString);
            connection.Open();
            return connection;
        }
    }
}

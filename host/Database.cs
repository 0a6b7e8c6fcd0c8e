/*
 * Hands out one shared SQLite connection to the file at the given path, opening it on first
 * request.
 */
using System.IO;
using ObsaVik.Dimensions.Interfaces;
using SQLite;

namespace ObsaVik.Dimensions.Host
{
    /// <summary>
    /// The app's SQLite database, in one file.
    /// </summary>
    public class Database : IDatabase
    {
        private readonly string _path;
        private SQLiteConnection _connection;

        public Database(string path)
        {
            _path = path;
        }

        public SQLiteConnection GetConnection()
        {
            if (_connection == null)
            {
                // The file's folder must exist before SQLite can create the file; CreateDirectory
                // does nothing when the folder already exists.
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(_path)));
                _connection = new SQLiteConnection(_path);
            }

            return _connection;
        }
    }
}

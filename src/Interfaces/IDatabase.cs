/*
 * Gives access to the SQLite connection used for data storage.
 */
using SQLite;

namespace ObsaVik.Dimensions.Interfaces
{
    public interface IDatabase
    {
        SQLiteConnection GetConnection();
    }
}

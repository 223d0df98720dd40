using SQLite;

namespace Common.Base.Dependencies.SQL
{
    public interface ISQLiteConnectionDependency
    {
        /// <summary>
        /// The one connection to the local database file of the platform, shared by every data
        /// repository.
        /// </summary>
        SQLiteConnection GetConnection();
    }
}

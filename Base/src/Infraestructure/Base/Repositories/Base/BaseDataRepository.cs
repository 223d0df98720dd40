namespace Infraestructure.Base.Repositories.Base
{
    /// <summary>
    /// Base of the local data repositories. They all share one database connection, so they take
    /// Locker around the work on it.
    /// </summary>
    public abstract class BaseDataRepository
    {
        public static object Locker = new object();
    }
}

using System.Collections.Generic;
using System.Linq;
using Common.Base.Dependencies.SQL;
using SQLite;

namespace Infraestructure.Base.Repositories.Base
{
    /// <summary>
    /// Local table of T on the shared SQLite connection; the table is created, or brought up to
    /// the entity's columns, when the repository is built.
    /// </summary>
    public abstract class BaseCRUDRepository<T> : BaseDataRepository, IBaseCRUDRepository<T> where T : new()
    {
        protected SQLiteConnection DataContext { get; }

        protected TableQuery<T> Table => DataContext.Table<T>();

        protected BaseCRUDRepository(ISQLiteConnectionDependency sqliteConnection)
        {
            DataContext = sqliteConnection.GetConnection();
            lock (Locker)
            {
                DataContext.CreateTable<T>();
            }
        }

        /// <summary>
        /// Inserts the row and sets its auto-increment key on the entity.
        /// </summary>
        public int Insert(T entity)
        {
            lock (Locker)
            {
                return DataContext.Insert(entity);
            }
        }

        /// <summary>
        /// Inserts all rows in one transaction.
        /// </summary>
        public int Insert(IEnumerable<T> entities)
        {
            lock (Locker)
            {
                return DataContext.InsertAll(entities);
            }
        }

        public int Update(T entity)
        {
            lock (Locker)
            {
                return DataContext.Update(entity);
            }
        }

        public List<T> GetAll()
        {
            lock (Locker)
            {
                return Table.ToList();
            }
        }

        public int DeleteAll()
        {
            lock (Locker)
            {
                return DataContext.DeleteAll<T>();
            }
        }
    }
}

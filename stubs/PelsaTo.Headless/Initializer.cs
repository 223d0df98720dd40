// Stand-in for the Android head's platform initializer: the platform's own implementations that the app resolves.
using System.IO;
using Common.Base.Dependencies.SQL;
using Prism;
using Prism.Ioc;
using SQLite;

namespace PelsaTo.Headless
{
    sealed partial class Initializer : IPlatformInitializer
    {
        readonly string _data;

        public Initializer(string data) => _data = data;

        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
            containerRegistry.RegisterInstance<ISQLiteConnectionDependency>(new SQLiteConnectionDependency(Path.Combine(_data, "PelsaTo.db3")));
            RegisterLibraryShared(containerRegistry);
        }

        /// <summary>The implementations of LibraryShared's platform interfaces (PlatformDependencies.cs).</summary>
        partial void RegisterLibraryShared(IContainerRegistry containerRegistry);
    }

    sealed class SQLiteConnectionDependency : ISQLiteConnectionDependency
    {
        readonly SQLiteConnection _connection;

        public SQLiteConnectionDependency(string path) => _connection = new SQLiteConnection(path);

        public SQLiteConnection GetConnection() => _connection;
    }
}

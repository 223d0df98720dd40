using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;
using AutoMapper;
using Base.Infraestructure.DTO.User;
using Base.Infraestructure.Repositories.Data;
using Common.Base.Dependencies.Handlers;
using Common.Base.Dependencies.Mapper;
using Common.Base.Dependencies.Networking;
using Common.Base.Dependencies.Preferences;
using Common.Base.Dependencies.SQL;
using Common.Base.Enum;
using Common.Base.Exceptions;
using Constants.Base;
using Domain.Base.Models.PortalLogin;
using Domain.Base.Services.PortalLogin;
using Domain.Cemento.Models;
using Domain.Cemento.Services;
using Infraestructure.Base.Entities;
using Infraestructure.Base.Repositories.Data;
using Infraestructure.Cemento.DTO.Request;
using Infraestructure.Cemento.Entities;
using Infraestructure.Cemento.Repositories.Data;
using Infraestructure.Cemento.Repositories.WS;
using Infraestructure.DTO.Request;
using Infraestructure.Repositories.WS;
using SQLite;
using Unity;
using Unity.RegistrationByConvention;
using Xunit;
using CementMaps = LibraryBase.Cement.Settings.AutomapperConfig;

namespace PelsaTo.Tests
{
    /// <summary>
    /// The repositories of Base and Infraestructure on a local database file and on the backend stand-in (run in this process).
    /// </summary>
    public class InfraestructureTests : IDisposable
    {
        readonly Layers _layers = new Layers();

        public void Dispose() => _layers.Dispose();

        [Fact]
        public async Task Reply_codes_of_the_services_become_the_exceptions_the_screens_handle()
        {
            var products = _layers.Get<IWsProductRepository>();
            var orders = _layers.Get<IWsOrderRepository>();
            var portal = _layers.Get<IWsPortalLoginRepository>();
            var unknown = new AccountEntity { Client = "9999999" };

            var notFound = await Assert.ThrowsAsync<WsControlledErrorException>(() => products.GetAllByAccountAsync(unknown, unknown, null, null));
            Assert.Equal("No se encontró el cliente para consultar sus productos.", notFound.Message);
            var refused = await Assert.ThrowsAsync<BusinessRuleException>(() => orders.GetPromiseAndPricesAsync(new PromiseAndPricesRequestDTO { NumberOrder = "4500010006" }));
            Assert.Equal("El pedido 4500010006 está cancelado.", refused.Message);
            var invalid = await Assert.ThrowsAsync<WSValidationMessageException>(() => products.GetDeliveryDateV3Async(new List<ProductForRequestDateDTO> { new ProductForRequestDateDTO { ProductCode = "999999", ShipTo = "1000011" } }));
            Assert.Equal("El producto 999999 no existe.", invalid.Message);
            // The same codes through the Base ApiClient, and an HTTP 401 (no session).
            Assert.Equal("La solicitud no tiene permisos.", (await Assert.ThrowsAsync<WSValidationMessageException>(() => portal.RequestNitAccesWithUserNameAllAppsAsync(new List<RequestNitAccesWithUserNameDTO>()))).Message);
            await Assert.ThrowsAsync<NoAuthException>(() => portal.GetUserInfoAsync());

            _layers.Connected = false;
            await Assert.ThrowsAsync<NoInternetException>(() => orders.GetPayConditionsAsync());
        }

        [Fact]
        public async Task Synced_accounts_are_stored_and_found_by_code_parent_and_children()
        {
            _layers.Get<IUserRepository>().Insert(new UserEntity { Email = "ana.gomez@andina.example" });
            _layers.StoreStringValue(GlobalConfig.CURRENT_NIT, "900123456");
            var accounts = _layers.Get<IAccountService>();
            await accounts.SyncAccounts();

            Assert.Equal("TORRES DEL PARQUE - PORTERIA NORTE", accounts.GetAccountByCode(" 1000011 ").Name);
            // Other tests may add addresses to the projects: the seeded ones come in name order, none of another project.
            var children = accounts.GetAccountsChilds(string.Empty, "1000001").Select(a => a.Client).ToList();
            Assert.Equal(new[] { "1000001", "1000012", "1000011" }, children.Where(c => c.StartsWith("10000")));
            Assert.DoesNotContain("1000002", children);
            Assert.Equal(new[] { "1000001", "1000002" }, accounts.GetAllAccounts().Select(a => a.Client));
            Assert.False(accounts.IsMassive());
            var stored = _layers.Get<IAccountRepository>();
            Assert.Null(stored.GetAccountParentByCode("1000011"));
            Assert.Equal("1000001", stored.GetAccountParentByCode("1000001").Client);
        }

        [Fact]
        public async Task A_downloaded_catalogue_is_read_back_with_its_presentations_and_combo_items()
        {
            var parent = new AccountModel { Client = "1000001" };
            var downloaded = await _layers.Get<IOrderService>().GetProductByAccountAsync(parent, new AccountModel { Client = "1000011" });
            var stored = _layers.Get<IProductService>().GetProducts("1000011");

            Assert.Equal(Codes(downloaded), Codes(stored));
            var combo = stored.Products.Single(p => p.IsCombo).presentaciones.Single();
            Assert.Equal(new long[] { 200101, 200111 }, combo.Combo.Select(c => c.Code).OrderBy(c => c));
            Assert.Equal(downloaded.Products.Count, _layers.Get<IProductService>().GetProductsCount("1000011"));
        }

        static IEnumerable<string> Codes(ProductListModel list) =>
            list.Products.Select(p => p.nombre + ":" + string.Join(",", p.presentaciones.Select(pr => pr.codigo + pr.tiponegociacion))).OrderBy(s => s);

        [Fact]
        public void A_sync_date_stays_fresh_for_a_day_with_one_row_per_kind()
        {
            var dates = _layers.Get<IUpdateDatesService>();
            dates.InsertOrUpdate(new UpdateDateModel { UpdateDate = (int)UpdateDatesEnum.PURCHASE, Date = DateTime.UtcNow });
            Assert.True(dates.ValidateUpdateDate(UpdateDatesEnum.PURCHASE));

            // A created address clears the date under which the accounts and their addresses are synced.
            dates.DeleteForUpdateDate(UpdateDatesEnum.Address);
            Assert.False(dates.ValidateUpdateDate(UpdateDatesEnum.PURCHASE));

            dates.InsertOrUpdate(new UpdateDateModel { UpdateDate = (int)UpdateDatesEnum.PURCHASE, Date = DateTime.UtcNow });
            dates.InsertOrUpdate(new UpdateDateModel { UpdateDate = (int)UpdateDatesEnum.PURCHASE, Date = DateTime.UtcNow.AddDays(-2) });
            Assert.False(dates.ValidateUpdateDate(UpdateDatesEnum.PURCHASE));
        }
    }

    /// <summary>
    /// The lower layers wired the way the App's convention scans wire them (every Repository and Service of
    /// Base, Infraestructure and Domain against its interfaces), on what the platform gives: a database file, preferences,
    /// the network state and the mapper with the profiles of LibraryBase.Cement and Domain. Requests go to the backend stand-in.
    /// </summary>
    sealed class Layers : IUserPreferencesDependency, INetworkDependency, ITlsClientHandler, IMapperDependency, ISQLiteConnectionDependency, IDisposable
    {
        static readonly Lazy<IMapper> Mapper = new Lazy<IMapper>(() => new MapperConfiguration(cfg =>
        {
            KeepPublicSourceExtensions((Profile)cfg);
            foreach (var profile in new Profile[] { new CementMaps.DtoEntityProfile(), new CementMaps.EntityModelProfile(), new CementMaps.DtoModelProfile(), new Domain.Base.Settings.BaseProfile() })
                cfg.AddProfile(KeepPublicSourceExtensions(profile));
        }).CreateMapper());

        readonly Dictionary<string, object> _preferences = new Dictionary<string, object>();
        readonly string _file = Path.GetTempFileName();
        readonly SQLiteConnection _connection;
        readonly UnityContainer _container = new UnityContainer();

        public bool Connected { get; set; } = true;

        public Layers()
        {
            GlobalConfig.UrlApiBase = AppSession.Api.Value;
            _connection = new SQLiteConnection(_file);
            _container.RegisterInstance<IUserPreferencesDependency>(this);
            _container.RegisterInstance<INetworkDependency>(this);
            _container.RegisterInstance<ITlsClientHandler>(this);
            _container.RegisterInstance<IMapperDependency>(this);
            _container.RegisterInstance<ISQLiteConnectionDependency>(this);
            _container.RegisterTypes(
                AllClasses.FromAssemblies(typeof(ITokenRepository).Assembly, typeof(IAccountRepository).Assembly, typeof(IAccountService).Assembly)
                    .Where(t => t.Name.EndsWith("Repository") || t.Name.EndsWith("Service")),
                WithMappings.FromAllInterfaces);
        }

        public T Get<T>() => _container.Resolve<T>();

        /// <summary>As in App.xaml.cs: AutoMapper 8 cannot use the private Enumerable extensions of this runtime.</summary>
        static Profile KeepPublicSourceExtensions(Profile profile)
        {
            ((List<MethodInfo>)typeof(Profile).GetField("_sourceExtensionMethods", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(profile))
                .RemoveAll(method => !method.IsPublic);
            return profile;
        }

        public bool GetStoreBoolValue(string key) => _preferences.TryGetValue(key, out var v) && (bool)v;
        public int GetStoredIntValue(string key) => _preferences.TryGetValue(key, out var v) ? (int)v : 0;
        public string GetStoredStringValue(string key) => _preferences.TryGetValue(key, out var v) ? (string)v : "";
        public void StoreBoolValue(string key, bool value) => _preferences[key] = value;
        public void StoreIntValue(string key, int value) => _preferences[key] = value;
        public void StoreStringValue(string key, string value) => _preferences[key] = value;
        public bool IsConnected() => Connected;
        public HttpClientHandler GetHttpClientHandler() => new HttpClientHandler();
        public IMapper GetMapper() => Mapper.Value;
        public SQLiteConnection GetConnection() => _connection;

        public void Dispose()
        {
            _connection.Dispose();
            File.Delete(_file);
        }
    }
}

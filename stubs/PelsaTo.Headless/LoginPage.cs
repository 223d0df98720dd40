// Stand-in for the sign-in service, which is not rebuilt: a plain page (user, password, "Ingresar") registered as
// "LoginPage" that signs in against the backend, stores the session where the app's own code reads it (preferences
// and the user, profile and role rows of its repositories), fetches the portal applications (terms) and the
// accounts (the parent account that both lines' forms read) and goes to the hub.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Base.Infraestructure.Entities;
using Base.Infraestructure.Repositories.Data;
using Common.Base.Dependencies.Preferences;
using Constants.Base;
using Domain.Base.Services.PortalLogin;
using Domain.Cemento.Services;
using Infraestructure.Base.Entities;
using Infraestructure.Base.Repositories.Data;
using LibraryShared.Classes.Components;
using LibraryShared.Classes.Dependencies;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Prism;
using Prism.Ioc;
using Xamarin.Forms;

namespace PelsaTo.Headless
{
    public sealed class LoginPage : ContentPage
    {
        readonly Entry _user = new Entry { Placeholder = "Usuario" };
        readonly Entry _password = new Entry { Placeholder = "Contraseña", IsPassword = true };

        public LoginPage()
        {
            Title = "Ingreso";
            var signIn = new Button { Text = "Ingresar" };
            signIn.Clicked += async (s, e) => await SignIn();
            Content = new StackLayout { Children = { _user, _password, signIn } };
        }

        async Task SignIn()
        {
            JObject reply;
            using (var http = new HttpClient { BaseAddress = new Uri(GlobalConfig.UrlApiBase) })
            {
                var body = JsonConvert.SerializeObject(new { UserName = _user.Text, Password = _password.Text });
                var response = await http.PostAsync("sha/login/b2c/api/Account/Token", new StringContent(body, Encoding.UTF8, "application/json"));
                reply = JObject.Parse(await response.Content.ReadAsStringAsync());
            }
            if ((int?)reply["Header"]?["Code"] != 200)
            {
                await Session.Get<IDialogsComponent>().Alert((string)reply["Header"]?["Message"]);
                return;
            }
            Session.Store(reply["Data"]);
            await Session.Get<IUserPortalLoginService>().GetApplications();
            await Session.Get<IAccountService>().SyncAccounts();
            Session.Get<ITordeRaDependency>().GoToMain();
        }
    }

    static class Session
    {
        static readonly string[] Keys =
        {
            GlobalConfig.TOKEN, GlobalConfig.TOKEN_WELRONEXO, GlobalConfig.TOKEN_LOGIN, GlobalConfig.USER, GlobalConfig.ROLES,
            GlobalConfig.CURRENT_NIT, GlobalConfig.CURRENT_COMPANYNAME,
        };

        public static T Get<T>() => PrismApplicationBase.Current.Container.Resolve<T>();

        public static void Store(JToken data)
        {
            var user = data["User"];
            var values = new[]
            {
                (string)data["Token"]["AccessToken"], (string)data["TokenWelronexo"]["AccessToken"], (string)data["TokenLogin"]["AccessToken"],
                (string)user["userId"], (string)data["Token"]["RoleList"], (string)user["nit"], (string)user["userProfile"]["companyName"],
            };
            Clear();
            var preferences = Get<IUserPreferencesDependency>();
            for (var i = 0; i < Keys.Length; i++)
                preferences.StoreStringValue(Keys[i], values[i]);
            var entity = user.ToObject<UserEntity>();
            entity.CompanyName = values[6];
            Get<IUserRepository>().Insert(entity);
            Get<IUserProfileRepository>().UpsertUserProfile(user["userProfile"].ToObject<UserProfileEntity>());
            Get<IRoleRepository>().Insert(user["rolesListMultiNit"].ToObject<List<RoleEntity>>());
        }

        public static void Clear()
        {
            var preferences = Get<IUserPreferencesDependency>();
            foreach (var key in Keys)
                preferences.StoreStringValue(key, "");
            Get<IUserRepository>().DeleteAll();
            Get<IUserProfileRepository>().DeleteAll();
            Get<IRoleRepository>().DeleteAll();
        }
    }
}

/*
 * Builds one analytics record per user action and sends it to the data-party service.
 * TrackingDataParty combines the caller's app, route and action tag with device, time-zone,
 * strategy and signed-in user details, adds account and project fields when they are given, and
 * posts the model. Services come from the Prism Unity container when the class is first used.
 * Device, zone and strategy values are read once at that point and reused on every later call.
 * Failures are passed to ExceptionHelper and never reach the caller.
 */
using Common.Base.Enum;
using Domain.Base.Models.DataParty;
using Domain.Base.Models.Request;
using Domain.Base.Services;
using Domain.Base.Services.PortalLogin;
using LibraryShared.Enums;
using Newtonsoft.Json;
using Prism;
using Prism.Unity;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Unity;
using Xamarin.Essentials;
using Xamarin.Forms;
using static Constants.Base.GlobalConfig;

namespace LibraryShared.Classes.Helpers
{
    public static class DataPartyHelper
    {
        /// <summary>
        /// Static field initializers run in the order they are written, so this container must stay
        /// above the fields that resolve services from it.
        /// </summary>
        static readonly IUnityContainer Container = PrismApplicationBase.Current.Container.GetContainer();
        private static readonly IUserPortalLoginService _userPortalLoginService = Container.Resolve<IUserPortalLoginService>();
        /// <summary>
        /// This is a property rather than a field, so each tracking call reads whoever is signed in
        /// at that moment. If no user is signed in, reading UserId throws while the model is built,
        /// and the catch block handles it.
        /// </summary>
        private static Domain.Base.Models.UserModel _userModel => _userPortalLoginService.GetUser();
        static readonly Common.Base.Dependencies.Preferences.IUserPreferencesDependency _userPreferencesDependency = Container.Resolve<Common.Base.Dependencies.Preferences.IUserPreferencesDependency>();
        static readonly IDataPartyService _dataPartyStrategyService = Container.Resolve<IDataPartyService>();
        private static TimeZoneInfo timeZone = TimeZoneInfo.Local;

        private static string tz { get; set; } = timeZone.ToString();

        private static string device { get; set; } = Device.RuntimePlatform;
        private static string osVersion { get; set; } = DeviceInfo.VersionString;
        private static string osName { get; set; } = DeviceInfo.Name;
        /// <summary>
        /// This value is read from preferences once, when the class is first initialized. A
        /// strategy id stored after that is not seen by this field.
        /// </summary>
        private static string dataStrategyId { get; set; } = _userPreferencesDependency.GetStoredStringValue(global::Constants.Base.GlobalConfig.dataStrategyId);
        private static ActionTypeEnum actionType { get; set; } = ActionTypeEnum.View;

        public static async Task TrackingDataParty(MasterPageEnum appName, string route, string actionTag, DataPartyAccountModel dataPartyAccountModel = null)
        {
            DataPartyRequestModel model = null;
            try
            {
                // Example: appName Home, route Orders and actionTag Tap give an ActionName of
                // Home/Orders/Tap and a ReferenceLink of Home/Orders.
                var routeName = $"{appName}/{route}/{actionTag}";

                model = new DataPartyRequestModel
                {
                    Timestamp = DateTime.Now,
                    Tz = tz,
                    TzOffset = GetGMTOffset(timeZone.Id),
                    AppName = string.Format("{0}", appName),
                    DataStrategyId = dataStrategyId,
                    Country = "Colombia",
                    Source = "Mobile",
                    UserId = _userModel.UserId,
                    FullName = $"{_userModel.Name} {_userModel.LastName}",
                    Email = _userModel.Email,
                    Device = device,
                    OsVersion = osVersion,
                    OsName = osName,
                    ActionType = actionType.ToString(),
                    ActionTag = actionTag,
                    ReferenceLink = $"{appName}/{route}",
                    ActionName = routeName,
                    CustomerName = _userPreferencesDependency.GetStoredStringValue(CURRENT_COMPANYNAME)

                };

                // Account and project fields are optional. Without an account model they keep the
                // request model's default values.
                if (dataPartyAccountModel != null)
                {
                    model.CityProject = dataPartyAccountModel.CityProject;
                    model.AdvisorCode = dataPartyAccountModel.AdvisorCode;
                    model.AdvisorName = dataPartyAccountModel.AdvisorName;
                    model.CustomerCode = dataPartyAccountModel.CustomerCode;
                    model.DirectionProject = dataPartyAccountModel.DirectionProject;
                    model.ProjectName = dataPartyAccountModel.ProjectName;
                    model.ProjectCode = dataPartyAccountModel.ProjectCode;
                    model.PostalCodeProject = dataPartyAccountModel.PostalCode;
                    model.AccountBussinesType = dataPartyAccountModel.AccountBussinesType;
                    model.AditionalInformation = dataPartyAccountModel.AditionalInformation;
                }

                await _dataPartyStrategyService.DataPartySendData(model);
            }
            catch (Exception ex)
            {
                // If building the model threw, model is still null here, so requestModel is logged
                // as the JSON null. Only the original exception's message is carried into the
                // WSInvisibleError wrapper.
                var properties = new Dictionary<string, string> {
                    { "requestModel", JsonConvert.SerializeObject(model) },
                    { "AccountModel", JsonConvert.SerializeObject(dataPartyAccountModel) }
                };
                ExceptionHelper.Handle(new Common.Base.Exceptions.WSInvisibleError(ex.Message), null, properties);
            }

        }

        /// <summary>
        /// Formats a zone's base UTC offset as an hh:mm string. It uses BaseUtcOffset, so daylight
        /// saving is ignored. The hh format carries no sign, so a minus is added by hand: minus
        /// five hours formats as 05:00 and becomes -05:00, while plus one hour stays 01:00 with no
        /// plus sign. If the lookup fails, an error text is returned instead, and TrackingDataParty
        /// stores that text in TzOffset unchanged.
        /// </summary>
        private static string GetGMTOffset(string timeZoneId)
        {
            try
            {
                TimeZoneInfo timeZone = TimeZoneInfo.FindSystemTimeZoneById(timeZoneId);
                TimeSpan offset = timeZone.BaseUtcOffset;

                string gmtOffset = offset.ToString(@"hh\:mm");
                if (offset.TotalMinutes < 0)
                {
                    gmtOffset = "-" + gmtOffset;
                }

                return gmtOffset;
            }
            catch (TimeZoneNotFoundException)
            {
                return "Zona horaria no encontrada";
            }
            catch (Exception ex)
            {
                return "Error: " + ex.Message;
            }
        }
    }
}

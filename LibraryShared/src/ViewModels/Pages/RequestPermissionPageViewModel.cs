/*
 * Tells a user they lack access and lets them ask for it. OnNavigatedTo takes a requested role and
 * an application id from the navigation parameters, derives a second outgoing id from the incoming
 * one, and builds a message. With a role, the text comes from the role record; without one, it
 * comes from the portal login service's application list. The command then either sends a
 * single-role request directly, or builds a company-roles model from an application-info call and
 * opens the permissions page. The id fields set in OnNavigatedTo are shared by both paths.
 */
using Common.Base.Dependencies.Preferences;
using Common.Base.Enum;
using Constants.Base;
using Domain.Base.Models;
using Domain.Base.Models.PortalLogin;
using Domain.Base.Services.PortalLogin;
using LibraryShared.Classes.Helpers;
using Prism.Commands;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace LibraryShared.ViewModels.Pages
{
    public class RequestPermissionPageViewModel : ViewModelBase
    {
		#region Private fields 
		/// <summary>
		/// _appIdentifier holds the id as received; _appIdentifierWeb is the id placed on every
		/// outgoing request and role record.
		/// </summary>
		private string _appIdentifier;
		private string _appIdentifierWeb; 
		private IApplicationService _applicationService;
		/// <summary>
		/// Separate from IsBusy; it guards only RequestPermissionsCommandExecute.
		/// </summary>
		private bool _busy = false;
		/// <summary>
		/// Null means an application-level request rather than a single role.
		/// </summary>
		private RolesEnum? _roleToRequest;
		private IUserPreferencesDependency _userPreferences;
		private IUserPortalLoginService _userPortalLogin;
		#endregion

		#region Public Properties
		public DelegateCommand RequestPermissionsCommand { get; }
		private string _permissionMessage;
		public string PermissionMessage
		{
			get => _permissionMessage;
			private set
			{
				if (string.Equals(_permissionMessage, value, StringComparison.Ordinal))
					return;

				_permissionMessage = value;
				OnPropertyChanged();
			}
		}
		#endregion

		#region Constructor
		public RequestPermissionPageViewModel(INavigationService navigationService, 
											  IUserPortalLoginService userPortalLogin,
											  IUserPreferencesDependency userPreferences,
											  IApplicationService applicationService ) : base(navigationService)
		{
			_userPreferences = userPreferences;
			_applicationService = applicationService;
			_userPortalLogin = userPortalLogin;

			RequestPermissionsCommand = new DelegateCommand(RequestPermissionsCommandExecute);
		}

		public override async void OnNavigatedTo(INavigationParameters parameters)
		{
			base.OnNavigatedTo(parameters);

			var requestRole = parameters.GetValue<RolesEnum?>("RequestRole");
			var appId = parameters.GetValue<string>("AppId");

			// Without an AppId the page keeps its earlier state and shows no message, even when a
			// role was passed.
			if (appId is null)
				return;

			_roleToRequest = requestRole;
			_appIdentifier = appId;
			// Only one specific incoming id maps to the first outgoing id; every other id, unknown
			// ones included, maps to the second.
			_appIdentifierWeb = appId == "CA31FB0D-EB1A-4D69-B94D-C5971735F656" ? "4eb92ee8-cefa-458b-8609-e73f36fd7ef4" : "130307a9-2afe-4c27-98d7-dcacc5609cc3";
			await GetPermissionMessage();
		}

		#endregion

		#region Methods
		private async Task GetPermissionMessage()
		{
			try
			{
				using (LoadingComponent.Show())
				{
					if (_roleToRequest.HasValue)
					{
						// The role lookup is synchronous, keyed by the enum's numeric value and
						// the received application id.
						var roleDisabled = _applicationService.GetRoleBySectionIdAndApplicationIdAndNit((int)_roleToRequest, _appIdentifier);
						string message = $"Actualmente no cuentas con permisos para {roleDisabled.Name}";
                        PermissionMessage = message;
                    }
					else
					{
						List<ApplicationInfoModel> allApplications = await _userPortalLogin.GetApplications();
						// Both sides are lowercased, so ids that differ only in letter case still
						// match.
						ApplicationInfoModel application = allApplications.FirstOrDefault(app => app.ApplicationIdentifier.ToLower() == _appIdentifierWeb.ToLower());
						
						// When no application matches, PermissionMessage keeps whatever value it
						// had before.
						if (application != null)
						{
							PermissionMessage = $"Actualmente no cuentas con permisos para interactuar con {application.Name}";
						}
					}
				}
			}
			catch (Exception ex)
			{
				await ExceptionHelper.Handle(ex, this);
			}
		}

		private async void RequestPermissionsCommandExecute()
		{
            if (_busy)
                return;

            try
            {
                _busy = true;
                using (LoadingComponent.Show())
                {
                    if (_roleToRequest.HasValue)
                    {
                        await RequestSectionPermission();
                    }
                    else
					{
						// Starts as an empty model, so an id matching neither case continues with
						// that model instead of null.
						ApplicationInfoModel roleList = new ApplicationInfoModel();

						var currentNit = _userPreferences.GetStoredStringValue(GlobalConfig.CURRENT_NIT);

						switch (_appIdentifier)
						{
							case "CA31FB0D-EB1A-4D69-B94D-C5971735F656":
								roleList = await _applicationService.GetApplicationCementoInfoAsync();
								break;
							case "85777315-719A-4D46-B69F-D36385E39533":
								roleList = await _applicationService.GetApplicationWelronexoInfoAsync();
								break;
							default:
								break;
						}

						// Each role is restamped with the outgoing id, so the permissions page
						// works against that application.
						roleList?.RoleList.ForEach(role => role.ApplicationId = _appIdentifierWeb);

						// A single company entry is built from the stored NIT and company name,
						// marked enabled, and carries all roles of the application.
						CompanyRolesApplicationModel appToRequestPermision = new CompanyRolesApplicationModel
						{
							ApplicationName = roleList?.Name,
							ApplicationId = _appIdentifierWeb,
							ListCompanyRolesContract = new List<CompanyRolesModel> 
							{ 
								new CompanyRolesModel
								{
									ApplicationId = _appIdentifierWeb,
									Nit = _userPreferences.GetStoredStringValue(GlobalConfig.CURRENT_NIT),
									CompanyEnable = true,
									CompanyName = _userPreferences.GetStoredStringValue(GlobalConfig.CURRENT_COMPANYNAME),
									Roles = roleList?.RoleList
								}
							}
						};

						// The permissions page receives the model under "rolesList" together with
						// the RequestOnePermission flag.
						var parameters = new NavigationParameters
						{
							{ "rolesList", appToRequestPermision },
							{ "RequestOnePermission", true }
						};

						var result = await NavigationService.NavigateAsync("PermissionsForApplicationPage", parameters);
					}
                }
            }
            catch (Exception ex)
            {
                await ExceptionHelper.Handle(ex, this);
            }
            finally
            {
                _busy = false;
            }
        }

		/// <summary>
		/// Fetches the role record, retargets it to the outgoing id, and wraps it with the user's
		/// email. The request is posted under the stored current NIT. If the post throws, the
		/// confirmation alert is skipped and the caller's ExceptionHelper handles the error.
		/// </summary>
		private async Task RequestSectionPermission()
		{
			var roleDisabled = _applicationService.GetRoleBySectionIdAndApplicationIdAndNit((int)_roleToRequest, _appIdentifier); 
			var user = _userPortalLogin.GetUser();


			roleDisabled.ApplicationId = _appIdentifierWeb;

			var requestPermission = new List<RequestNitAccesWithUserNameModel>
			{
				new RequestNitAccesWithUserNameModel
				{
					ApplicationIdentifier = _appIdentifierWeb,
					UserName = user.Email,
					RolesList = new List<RoleModel>{ roleDisabled }
				}
			};

            await _userPortalLogin.RequestNitAccesWithUserNameAllApps(_userPreferences.GetStoredStringValue(GlobalConfig.CURRENT_NIT), requestPermission);
            DialogsComponent.Alert("Una vez sea aprobada, recibirás una notificación en tu correo electrónico.", "Aceptar", "TU SOLICITUD DE PERMISOS HA SIDO ENVIADA A TU ASESOR COMERCIAL");
        }
		#endregion
	}
}

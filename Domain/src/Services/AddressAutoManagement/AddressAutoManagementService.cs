/*
 * Runs a step-by-step flow for registering a customer address. Department and zone lists load
 * first, then cities for the chosen department and locations for the chosen department and city,
 * with every selection kept in AddressBuilder. Typed address and complement text is checked by the
 * remote format validator, whose results live in _responseAddress and _responseComplement, and
 * GetPosition geocodes the text for the map. ExecuteConfirmAddress asks for confirmation, and then
 * CreateAddress assembles the request from all that shared state. Failures are reported through
 * the ExceptionMesage callback instead of being thrown, and UI feedback goes through the other
 * Action properties, which the host assigns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using Common.Base.Dependencies.Mapper;
using Common.Base.Dependencies.Preferences;
using Common.Base.Exceptions;
using Common.Cemento.Enum;
using Common.Cemento.Resources;
using Constants.Base;
using Domain.Base.Models.PortalLogin;
using Domain.Base.Services.PortalLogin;
using Domain.Cemento.Models;
using Domain.Cemento.Services;
using Domain.Models.Builder;
using Domain.Request.AddressAutoManagement;
using Domain.Response.AddressAutoManagement;
using Domain.Response.AddressAutoManagement.CreateAddress;
using Infraestructure.Repositories.WS.AddressRepository;
using Infraestructure.DTO.Request.AddressAutoManagement;
using Infraestructure.DTO.Response.AddressAutoManagement;

namespace Domain.Services.AddressAutoManagement
{
    public class AddressAutoManagementService : IAddressAutoManagementService
    {
        /// <summary>
        /// Consulted only by GetUserPermissions.
        /// </summary>
        IAccountService _accountService;

        private IMapper _mapper;
        private IUserPreferencesDependency _preferences;
        private IUserPortalLoginService _userPortalLoginService;

        private IWSAddressManagemnetRepository _addressManagemnetRepository;
        private IUpdateDatesService _updateDatesService;

        /// <summary>
        /// Recreated empty at the start of each GetDepartamentAsync call, so after a failed load it
        /// holds no departments.
        /// </summary>
        List<DepartmentResponseModel> _departamentList;

        /// <summary>
        /// Last format-validation result for the street address; set by
        /// validateAddressFormat(true), cleared by ClearAddress, and required non-null by
        /// ExecuteConfirmAddress and the request builder.
        /// </summary>
        AddressResponseModel _responseAddress;
        /// <summary>
        /// Last validation result for the complement; optional, since the request uses an empty
        /// string and the formatted text omits it when it is null.
        /// </summary>
        AddressResponseModel _responseComplement;
        /// <summary>
        /// Geocoding result; GetPosition replaces it with a fresh model before each call, and
        /// CreateAddressRequestDTO reads the first result's coordinates from it.
        /// </summary>
        GeoCodeGoogleResponseModel _positionAddress;
        string _district;

        /// <summary>
        /// Created once in the constructor; holds the department, city, location, zone and question
        /// lists and selections across every call.
        /// </summary>
        public AddressManageBuilder AddressBuilder { get; }

        #region Action

        /// <summary>
        /// Invoked without a null check from every catch block, so it must be assigned before any
        /// remote call; otherwise the catch itself throws.
        /// </summary>
        public Action<Exception, string, string, string, string> ExceptionMesage { get; set; }
        /// <summary>
        /// Invoked directly in CreateAddress and with a null check in ExecuteConfirmAddress.
        /// </summary>
        public Action<string> ShowMesage { get; set; }
        public Action<string, Action> ShowMesageAction { get; set; }
        public AccountModel AccountSelected { get; set; }
        public Action<LocationModel> SetLocationMap { get; set; }
        public Action<bool> ShowLoading { get; set; }
        public Action ReloadView { get; set; }
        /// <summary>
        /// Receives the text to display and whether the address was accepted.
        /// </summary>
        public Action<string, bool> ShowAddressFormatted { get; set; }

        /// <summary>
        /// Raw text as typed; it starts empty, so validation and geocoding get a string even before
        /// SetAddress or SetComplement runs, and GetPosition can call Replace on it.
        /// </summary>
        string _addressWithOutEdit = string.Empty;
        string _complementWithOutEdit = string.Empty;

        #endregion

        #region Public methods

        public AddressAutoManagementService(IWSAddressManagemnetRepository addressManagemnetRepository,
           IMapperDependency mapperDependency,
            IUserPreferencesDependency preferences,
            IAccountService accountService,
            IUpdateDatesService updateDatesService,
            IUserPortalLoginService userPortalLoginService)
        {
            _userPortalLoginService = userPortalLoginService;
            _addressManagemnetRepository = addressManagemnetRepository;
            _updateDatesService = updateDatesService;
            _mapper = mapperDependency.GetMapper();
            _preferences = preferences;
            AddressBuilder = new AddressManageBuilder();
            _accountService = accountService;
        }

        /// <summary>
        /// Loads departments and zones together and returns the department names produced by the
        /// builder; on any failure it reports through ExceptionMesage and returns an empty list.
        /// </summary>
        public async System.Threading.Tasks.Task<List<string>> GetDepartamentAsync()
        {
            var departments = new List<string>();
            _departamentList = new List<DepartmentResponseModel>();

            try
            {
                var response = await _addressManagemnetRepository.GetDepartamentAsync();

                // Zones load after the department call but before its status is checked; a zone
                // failure throws into the catch below, so the department list is not built even
                // when departments arrived.
                await GetAddreesZone();

                if (response.Header.Code == 200)
                {
                    _departamentList = _mapper.Map<List<DepartmentResponseModel>>(response.Data);

                    departments = AddressBuilder.SetDepartament(_departamentList);
                }
                else
                {
                    throw new WSGeneralException(Messages.ComunicationError);
                }
            }
            catch (Exception e)
            {
                ExceptionMesage.Invoke(e, "Cemento - Perfil AddressManagement => GetDepartamentAsync()", "Address Management", "", $"\n\t Exception: {e.Message}");
            }

            return departments;
        }

        /// <summary>
        /// Throws WSGeneralException on a non-200 status and has no catch of its own, so callers
        /// must handle it; on success the builder receives the zone list.
        /// </summary>
        public async System.Threading.Tasks.Task GetAddreesZone()
        {
            var zoneList = new List<ZoneResponseModel>();
            var response = await _addressManagemnetRepository.GetAddreesZone();

            if (response.Header.Code == 200)
            {
                zoneList = _mapper.Map<List<ZoneResponseModel>>(response.Data);
            }
            else
            {
                throw new WSGeneralException(Messages.ComunicationError);
            }

            AddressBuilder.SetZone(zoneList);
        }

        /// <summary>
        /// Needs DepartmentSelected to have been called first, since the request carries only
        /// AddressBuilder.DepartmentSelectedId.
        /// </summary>
        public async System.Threading.Tasks.Task<List<string>> SearchCities()
        {
            var cities = new List<string>();
            var requestCity = new RequestAddressAutoManagementRequestModel
            {
                IdDepartaments = AddressBuilder.DepartmentSelectedId
            };
            var citiesList = new List<CitiesResponseModel>();
            var requestDTO = _mapper.Map<RequestAddressAutoManagementRequestDTO>(requestCity);

            try
            {
                var response = await _addressManagemnetRepository.SearchCities(requestDTO);

                if (response.Header.Code == 200)
                {
                    // Cities are sorted by NameCities before mapping, so the builder receives them
                    // in alphabetical order.
                    citiesList = _mapper.Map<List<CitiesResponseModel>>(response.Data?.OrderBy(city => city.NameCities).ToList());
                    cities = AddressBuilder.SetCity(citiesList);
                }
                else
                {
                    throw new WSGeneralException(Messages.ComunicationError);
                }
            }
            catch (Exception e)
            {
                ExceptionMesage.Invoke(e, "Cemento - Perfil AddressManagement => SearchCities()", "Address Management", $"CityId: {requestDTO.IdCities}", $"\n\t Exception: {e.Message}");
            }

            return cities;
        }

        /// <summary>
        /// Requests locations for the selected department and city, so both selections must be made
        /// first.
        /// </summary>
        public async System.Threading.Tasks.Task<List<string>> SearchLocatios()
        {
            var locations = new List<string>();
            List<LocatiosResponseModel> locationList = new List<LocatiosResponseModel>();

            var requestCity = new RequestAddressAutoManagementRequestModel();
            requestCity.IdDepartaments = AddressBuilder.DepartmentSelectedId;
            requestCity.IdCities = AddressBuilder.CitySelectedId;

            var requestDTO = _mapper.Map<RequestAddressAutoManagementRequestDTO>(requestCity);

            try
            {
                var response = await _addressManagemnetRepository.SearchLocatios(requestDTO);

                if (response.Header.Code == 200)
                {
                    // All stops at the first false, so the lambda returns true to make it visit
                    // every element and upper-case each NameLocation in place; a null name throws
                    // and lands in the catch.
                    response.Data.All(location =>
                    {
                        location.NameLocation = location.NameLocation.ToUpper();
                        return true;
                    });

                    locationList = _mapper.Map<List<LocatiosResponseModel>>(response.Data);

                    locations = AddressBuilder.SetLocation(locationList);
                }
                else
                {
                    throw new WSGeneralException(Messages.ComunicationError);
                }
            }
            catch (Exception e)
            {
                ExceptionMesage.Invoke(e, "Cemento - Perfil AddressManagement => SearchLocatios()", "Address Management", $"LocationId: {requestDTO.IdLocations}", $"\n\t Exception: {e.Message}");
            }

            return locations;
        }

        /// <summary>
        /// Validates either the street address (isAddress true) or the complement (false) with the
        /// remote service, stores the result in the matching field and returns it, or null after a
        /// failure.
        /// </summary>
        public async System.Threading.Tasks.Task<AddressResponseModel> validateAddressFormat(bool isAddress)
        {
            var requestAddress = new AddressRequestModel();
            AddressResponseModel responseAddress = null;
            // The service receives both raw texts plus a lower-case flag: for address "ADDR # 12",
            // complement "COMP" and isAddress true, the list is ["ADDR # 12", "COMP", "true"].
            requestAddress.Addresses = new List<string> { _addressWithOutEdit, _complementWithOutEdit, isAddress.ToString().ToLower() };
            var requestDTO = _mapper.Map<AddressRequestDTO>(requestAddress);

            try
            {
                var response = await _addressManagemnetRepository.ValidateAddressFormat(requestDTO);

                // Only the last entry of Data is used; an empty or missing list gives an empty
                // DTO, which is still mapped when the status is 200.
                var responseDTO = response.Data != null && response.Data.Count > 0 ? response.Data.Last() : new AddressResponseDTO();

                if (response.Header.Code == 200)
                {
                    responseAddress = _mapper.Map<AddressResponseModel>(responseDTO);
                    if (isAddress)
                    {
                        _responseAddress = responseAddress;
                    }
                    else
                    {
                        _responseComplement = responseAddress;
                    }
                }
                else
                {
                    throw new WSGeneralException(Messages.ComunicationError);
                }
            }
            catch (Exception e)
            {
                ExceptionMesage.Invoke(e, "Cemento - Perfil AddressManagement => validateAddressFormat()", "Address Management", $"RequestAddress: {requestAddress?.ToString()}", $"\n\t Exception: {e.Message}");
            }
            // Runs after success or failure, so the display always reflects the stored results,
            // including those kept from an earlier call.
            UpdateAddressFormatted();
            return responseAddress;
        }

        /// <summary>
        /// Shows nothing until an address result exists; only the address's Accepted flag decides
        /// between the formatted text and the not-valid message.
        /// </summary>
        public void UpdateAddressFormatted()
        {
            if (_responseAddress == null)
            {
                return;
            }
            if (_responseAddress.Accepted)
            {
                // The complement is appended after " - " only when its translation is non-empty:
                // "T1" with "T2" gives "T1 - T2", and with no complement just "T1".
                var formatedAddress = string.IsNullOrEmpty(_responseComplement?.TranslatedAddress) ? (_responseAddress?.TranslatedAddress) : (_responseAddress?.TranslatedAddress + " - " + _responseComplement?.TranslatedAddress);
                ShowAddressFormatted?.Invoke(formatedAddress, _responseAddress.Accepted);
            }
            else
            {
                var formatedAddress = Messages.AddressNotValidMsg;
                ShowAddressFormatted?.Invoke(formatedAddress, _responseAddress.Accepted);
                // Clearing both results after a rejection makes ExecuteConfirmAddress refuse until
                // an address is validated again and accepted.
                ClearAddress();
            }
        }

        /// <summary>
        /// Geocodes the department, city and typed address, then hands the first result's location
        /// to SetLocationMap, or null when there are no results.
        /// </summary>
        public async System.Threading.Tasks.Task GetPosition()
        {
            _positionAddress = new GeoCodeGoogleResponseModel();

            try
            {
                // The query joins the three parts with spaces and strips every '#', so "DEPT",
                // "CITY" and "ADDR # 12" become "DEPT CITY ADDR  12".
                var response = await _addressManagemnetRepository.GetPosition($"{AddressBuilder.DepartmentSelected} {AddressBuilder.CitySelected} {_addressWithOutEdit.Replace("#", "")}");

                _positionAddress = _mapper.Map<GeoCodeGoogleResponseModel>(response);

                SetLocationMap?.Invoke(_positionAddress.Results.FirstOrDefault()?.Geometry.Location);
            }
            catch (Exception e)
            {
                ExceptionMesage.Invoke(e, "Cemento - Perfil AddressManagement => SearchCities()", "Address Management", $"", $"\n\t Exception: {e.Message}");
            }
        }

        /// <summary>
        /// This and the selection methods below pass straight through to AddressBuilder, which
        /// keeps the chosen values that later requests read.
        /// </summary>
        public List<QuestionOptionModel> GetQuestions()
        {
            return AddressBuilder.SetQuestion();
        }

        public void QuestionSelected(QuestionOptionModel question)
        {
            AddressBuilder.SetQuestionSelect(question);
        }

        public string DepartmentSelected(string department)
        {
            return AddressBuilder.SetDepartementSelect(department);
        }

        public string CitytSelected(string city)
        {
            return AddressBuilder.SetCitySelect(city);
        }

        public string LocationSelected(string location)
        {
            return AddressBuilder.SetLocationSelect(location);
        }

        public void SetDistrict(string text)
        {
            _district = text;
        }

        /// <summary>
        /// Changing the text does not clear an earlier validation result, so validateAddressFormat
        /// must run again for the new text to count.
        /// </summary>
        public void SetAddress(string text)
        {
            _addressWithOutEdit = text;
        }

        public void SetComplement(string text)
        {
            _complementWithOutEdit = text;
        }

        /// <summary>
        /// Declared async void, so callers cannot await it; every failure inside the try is caught
        /// and reported, and the loading indicator is hidden at the end on every path after the
        /// account check.
        /// </summary>
        public async void CreateAddress()
        {
            var responseCreateAddress = new AddressCreationResponseModel();

            // Without a selected account nothing is sent and the loading indicator is never shown.
            if (AccountSelected == null)
            {
                ShowMesage.Invoke(Messages.NeedAccountMessage);

                return;
            }
            ShowLoading.Invoke(true);
            try
            {
                // Building the request dereferences the stored validation result, geocode and
                // question; if any of them is missing, the resulting exception is reported by the
                // catch below.
                CreateAddressRequestDTO(out CreateAddressRequestModel requestCreateAddressModel);
                var addressRequest = _mapper.Map<Infraestructure.DTO.Request.AddressAutoManagement.CreateAddressRequestDTO>(requestCreateAddressModel);
                var response = await _addressManagemnetRepository.CreateAddress(addressRequest);

                if (response.Header.Code == 200)
                {
                    responseCreateAddress = _mapper.Map<AddressCreationResponseModel>(response.Data);

                    // Only TypeMessage "S" counts as success; any other value on a 200 response
                    // shows no message.
                    if (responseCreateAddress.TypeMessage == "S")
                    {
                        // DeleteForUpdateDate is called for the Address entry only after a
                        // confirmed creation.
                        _updateDatesService.DeleteForUpdateDate(Common.Base.Enum.UpdateDatesEnum.Address);
                        ShowMesage.Invoke(Messages.AddressAutoManagemetCreated);
                        ShowLoading.Invoke(false);
                    }
                }
                else
                {
                    // A non-200 status shows the header's message instead of raising an exception.
                    ShowMesage.Invoke(response.Header.Message);
                }
            }
            catch (Exception e)
            {
                ExceptionMesage.Invoke(e, "Cemento - Perfil AddressManagement => SearchCities()", "Address Management", $"", $"\n\t Exception: {e.Message}");
            }
            // Runs on every path after the account check, so on success ShowLoading(false) is
            // invoked twice.
            ShowLoading.Invoke(false);
        }

        /// <summary>
        /// Fills the creation request from the builder selections, the stored validation results,
        /// the first geocode result, the selected account, the stored NIT preference and the
        /// current user's profile.
        /// </summary>
        void CreateAddressRequestDTO(out CreateAddressRequestModel requestCreateAddressModel)
        {
            requestCreateAddressModel = new CreateAddressRequestModel();
            requestCreateAddressModel.FormatedAddress = _responseAddress.TranslatedAddress;
            requestCreateAddressModel.NameLocation = AddressBuilder.LocationSelected;
            requestCreateAddressModel.IdNameLocation = AddressBuilder.LocationSelectedId;
            requestCreateAddressModel.IdRegion = AddressBuilder.DepartmentSelectedId;
            requestCreateAddressModel.NameDepatement = AddressBuilder.DepartmentSelected;
            // Requires GetPosition to have produced at least one result; otherwise FirstOrDefault
            // yields null and the dereference throws.
            requestCreateAddressModel.Latitud = _positionAddress.Results.FirstOrDefault().Geometry.Location.Latitude;
            requestCreateAddressModel.Longitud = _positionAddress.Results.FirstOrDefault().Geometry.Location.Longitude;
            requestCreateAddressModel.CodeAccount = AccountSelected.Client;
            requestCreateAddressModel.AddressMap = _addressWithOutEdit;
            // Complement, district and the formatted complement become empty strings instead of
            // null; Region and UserName stay null when no zone is selected or no profile exists.
            requestCreateAddressModel.Complement = _complementWithOutEdit ?? string.Empty;
            requestCreateAddressModel.NameCities = AddressBuilder.CitySelected;
            requestCreateAddressModel.Nit = _preferences.GetStoredStringValue(GlobalConfig.CURRENT_NIT);
            // A question must have been chosen through QuestionSelected; a null selection throws
            // here.
            requestCreateAddressModel.Question = AddressBuilder.QuestionSelected.IdQuestion;
            requestCreateAddressModel.UserName = _userPortalLoginService.GetCurrentUserProfile()?.NameOfUser;
            requestCreateAddressModel.District = _district ?? string.Empty;
            requestCreateAddressModel.FormateComplement = _responseComplement == null ? string.Empty : _responseComplement.TranslatedAddress;
            requestCreateAddressModel.Region = AddressBuilder.ZoneSelected?.NameZone;
        }

        /// <summary>
        /// A null role gives false; for any other role its content is not read, and the answer
        /// comes from IsMassive on the account service.
        /// </summary>
        public bool GetUserPermissions(RoleModel role)
        {
            if (role == null)
            {
                return false;
            }

            return _accountService.IsMassive();
        }

        public void ExecuteConfirmAddress()
        {
            // No accepted address yet (none typed, or the last one was rejected).
            if (_responseAddress == null)
            {
                ShowMesage?.Invoke(Messages.AddressNotValidMsg);
                return;
            }
            // CreateAddress is passed as the confirm action, so creation happens only when the
            // host runs it after the prompt; ShowMesageAction must be assigned because it is
            // called without a null check.
            ShowMesageAction($"¿Está seguro que desea crear la dirección? \n{_responseAddress.TranslatedAddress} {AddressBuilder.CitySelected} {AddressBuilder.DepartmentSelected}", CreateAddress);
        }

        /// <summary>
        /// Called by UpdateAddressFormatted after a rejected validation, and public so the host can
        /// drop both results too.
        /// </summary>
        public void ClearAddress()
        {
            _responseAddress = _responseComplement = null;
        }

        #endregion
    }
}

using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Common.Cemento.Enum;
using Common.Enum;
using Domain.Base.Models.PortalLogin;
using Domain.Cemento.Models;
using Domain.Response.AddressAutoManagement;

namespace Domain.Services.AddressAutoManagement
{
    public interface IAddressAutoManagementService
    {
        Action<Exception, string, string, string, string> ExceptionMesage { get; set; }
        Action<string> ShowMesage { get; set; }
        Action<string, Action> ShowMesageAction { get; set; }
        AccountModel AccountSelected { get; set; }
        Action<LocationModel> SetLocationMap { get; set; }
        Action<bool> ShowLoading { get; set; }
        Action<string, bool> ShowAddressFormatted { get; set; }

        Task<List<string>> GetDepartamentAsync();
        Task<List<string>> SearchCities();
        Task<List<string>> SearchLocatios();
        Task<AddressResponseModel> validateAddressFormat(bool isAddress);
        Task GetPosition();
        List<QuestionOptionModel> GetQuestions();
        void QuestionSelected(QuestionOptionModel question);
        string DepartmentSelected(string department);
        string CitytSelected(string city);
        string LocationSelected(string location);
        void SetDistrict(string text);
        void SetAddress(string text);
        void SetComplement(string text);
        bool GetUserPermissions(RoleModel role);
        void ExecuteConfirmAddress();
        void ClearAddress();
    }
}

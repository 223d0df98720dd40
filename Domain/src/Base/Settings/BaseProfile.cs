using AutoMapper;
using Base.Infraestructure.DTO.Application;
using Base.Infraestructure.DTO.Request.Utils;
using Base.Infraestructure.DTO.User;
using Base.Infraestructure.Entities;
using Domain.Base.Models;
using Domain.Base.Models.PortalLogin;
using Domain.Base.Models.Request;
using Domain.Base.Models.User;
using Domain.Base.Models.Utils;
using Infraestructure.Base.DTO.DataParty;
using Infraestructure.Base.DTO.Response.ApplicationInfo;
using Infraestructure.Base.Entities;
using Infraestructure.DTO.Response.PortalLogin;

namespace Domain.Base.Settings
{
    /// <summary>
    /// Maps of the Base services (user, roles, applications, contact, tracking); members pair by
    /// name.
    /// </summary>
    public class BaseProfile : Profile
    {
        public BaseProfile()
        {
            CreateMap<UserEntity, UserModel>().ReverseMap();
            CreateMap<UserDTO, UserModel>();
            CreateMap<UserProfileEntity, UserProfileModel>();
            CreateMap<RoleEntity, RoleModel>();
            CreateMap<RoleDTO, RoleModel>();
            CreateMap<RoleModel, RoleApplicationDTO>();
            CreateMap<RequestNitAccesWithUserNameModel, RequestNitAccesWithUserNameDTO>();
            CreateMap<ApplicationInfoDTO, ApplicationInfoModel>();
            CreateMap<ApplicationInfoDTO, ApplicationInfoEntity>();
            CreateMap<UpdateDateModel, UpdateDateEntity>();
            CreateMap<RequestContactModel, RequestContactDTO>();
            CreateMap<MessageVariableModel, MessageVariableDTO>();
            CreateMap<DataPartyRequestModel, DataPartyDTO>();
        }
    }
}

/*
 * Envelope types that wrap a payload or a status in the header/code/message shapes returned by
 * different services. Classes without JsonProperty rely on Json.NET's default matching, which
 * ignores case when reading. The attributed classes bind to the given keys, such as "mensaje" and
 * "reponseCode", rather than to their C# names. ResponseHeaderDTO carries the contingency state
 * that PlainApiClient.SetStoreContingency persists.
 */
using Common.Enum;
using Infraestructure.Base.DTO.Response.ApplicationInfo;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Infraestructure.Base.DTO.Response
{
    /// <summary>
    /// Nothing here bounds PageNumber or PageSize or fixes whether pages count from 0 or 1; whoever
    /// fills the object decides.
    /// </summary>
    public class PageDTO
    {
        public int PageNumber { get; set; }
        public int PageSize { get; set; }
    }


    /// <summary>
    /// Carries both a Header and top-level Code, Message and Success. Count and CountAux are plain
    /// ints, so they read as 0 when the JSON omits them.
    /// </summary>
    public class ResponseDTO<T>
    {
        public T Data { get; set; }

        public ResponseHeaderDTO Header { get; set; }

        public int Code { get; set; }

        public string Message { get; set; }

        public int Count { get; set; }
        public int CountAux { get; set; }
        public bool Success { get; set; }
    }

    /// <summary>
    /// Status arrives under "header" as ResponseHeaderMultitenantDTO instead of the
    /// ResponseHeaderDTO used elsewhere.
    /// </summary>
    public class ResponseMultiTenantDTO<T>
    {
        [JsonProperty("data")]
        public T Data { get; set; }

        [JsonProperty("header")]
        public ResponseHeaderMultitenantDTO Header { get; set; }
    }
    /// <summary>
    /// Same status fields as ResponseDTO&lt;T&gt; but without Data, for responses that carry only a
    /// status.
    /// </summary>
    public class ResponseDTO
    {
        public ResponseHeaderDTO Header { get; set; }

        public int Code { get; set; }

        public string Message { get; set; }

        public int Count { get; set; }
        public int CountAux { get; set; }
        public bool Success { get; set; }
    }
    public class ResponseMSDTO<T>
    {
        //DTO para responder servicios de consultar, registrar y actualizar por los microservicios
        [JsonProperty("data")]
        public T Data { get; set; }

        /// <summary>
        /// The "mensaje" key holds a ResponseMessageDTO object, which has its own string "mensaje"
        /// inside, so the key is nested twice in the JSON.
        /// </summary>
        [JsonProperty("mensaje")]
        public ResponseMessageDTO Message { get; set; }
    }

    public class ResponseGetMSDTO<T>
    {
        //DTO para responder servicio get por los microservicios
        [JsonProperty("data")]
        public T Data { get; set; }

        /// <summary>
        /// Unlike ResponseMSDTO, the status here is an int code and the message is a plain string.
        /// </summary>
        [JsonProperty("code")]
        public int Code { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }
    }

    public class ResponsePaging<T>
    {
        public ResponseHeaderDTO Header { get; set; }
        public T Data { get; set; }
        public int TotalCount { get; set; } // Cantidad de registros
        /// <summary>
        /// TotalPages is taken as sent; nothing here derives it from TotalCount and the page size.
        /// </summary>
        public int TotalPages { get; set; }
        public PageDTO PagingParameters { get; set; }
    }

    /*
     * ResponseHeaderDTO: Header para respuestas arbitrarias
     * todas las respuestas deben tener el campo Header incluido automáticamente
     */
    public class ResponseHeaderDTO
    {
        public int Code { get; set; }
        public string Message { get; set; }
        /// <summary>
        /// In PlainApiClient.SetStoreContingency, only ContingencyStateEnum.ON stores true; every
        /// other value stores false.
        /// </summary>
        public ContingencyStateEnum ContingencyStatus { get; set; }
        public string ContingencyMessage { get; set; }
    }

    public class ResponseHeaderMultitenantDTO
    {
        /// <summary>
        /// The JSON key is spelled "reponseCode"; Code binds only to that key, not to
        /// "responseCode".
        /// </summary>
        [JsonProperty("reponseCode")]
        public int Code { get; set; }
        [JsonProperty("message")]
        public string Message { get; set; }
        [JsonProperty("success")]
        public bool Success { get; set; }
    }

    public class ResponseMessageDTO
    {
        //DTO para los snack messages de respuesta de los microservicios

        [JsonProperty("mensaje")]
        public string Message { get; set; }

        [JsonProperty("error")]
        public bool Error { get; set; }
    }

    public class TokenResponseDTO
    {
        public string AccessToken { get; set; }
        public string TokenType { get; set; }
        public string ExpiresIn { get; set; }
        /// <summary>
        /// Both RoleList and ExpiresIn arrive as strings, so any splitting or number parsing is
        /// left to the caller.
        /// </summary>
        public string RoleList { get; set; }

        public string Code { get; set; }

        public string TokenSerial { get; set; }
    }

    public class ValidateUserDataDTO
    {
        //Datos de registro básicos
        public string UserId { get; set; }
        public string Email { get; set; }
        public string Name { get; set; }
        public string LastName { get; set; }
        public string Phone { get; set; }
        public string Nit { get; set; }
        public string DocumentNumber { get; set; }
        public int CityId { get; set; }
        public string Zone { get; set; }
        public string CityName { get; set; }

        /// <summary>
        /// Unlike UserEntity, this object carries the role list and the three existence flags.
        /// </summary>
        public List<RoleDTO> RolesList { get; set; }

        public string ApplicationIdentifier { get; set; }

        public string UrlForApproval { get; set; }

        public bool UserExistInMobileApp { get; set; }
        /// <summary>
        /// Null means the flag was absent from the response, which is kept distinct from false.
        /// </summary>
        public bool? UserContainsOrders { get; set; }
        public bool? UserExistInLogLogin { get; set; }
    }

    public class ValidateUserResponseDTO
    {
        public ValidateUserDataDTO Data { get; set; }
        public ResponseHeaderDTO Header { get; set; }
    }

}

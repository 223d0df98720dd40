/*
 * Extends PlainApiClient so that each call unwraps the service's response envelope and turns its
 * Header.Code into either the returned Data or a typed exception. The GET and POSTAsyncExec paths
 * first compare the stored contingency flag against the header's contingency status, guarded by
 * the order-menu preference. Other methods use their own code tables, and some bypass the
 * ResponseDTO wrapper entirely. The Spanish exception messages are shown to users as is, so
 * callers can catch by exception type to tell failure kinds apart.
 */
using Common.Base.Dependencies.Networking;
using Common.Base.Dependencies.Preferences;
using Common.Base.Dependencies.Handlers;
using Common.Exceptions;
using Infraestructure.Base.DTO.Response;
using Infraestructure.Base.Networking;
using Infraestructure.Cemento.DTO.Response;
using System.Threading.Tasks;
using Common.Base.Exceptions;
using Common.Cemento.Exceptions;
using Common.Cemento.Resources;
using Constants.Base;
using Newtonsoft.Json;
using System;
using Common.Enum;
using ValidateUserResponseDTO = Infraestructure.Cemento.DTO.Response.ValidateUserResponseDTO;

namespace Infraestructure.Cemento.Networking
{
	public class ApiClient : PlainApiClient
	{
		/// <summary>
		/// Kept so GETAsync and POSTAsyncExec can read the order-menu and contingency preferences
		/// on every response.
		/// </summary>
		private IUserPreferencesDependency _userPreferences;
		public ApiClient(
			string baseUrl,
			INetworkDependency networkDependency,
			IUserPreferencesDependency userPreferences,
			ITlsClientHandler tlsClientHandler) : base(baseUrl,
														networkDependency,
														userPreferences,
														tlsClientHandler)
		{
			this._userPreferences = userPreferences;
		}
		public override async Task<T> GETAsync<T>(string relativeUrl, string TOKEN, bool useToken = false)
		{
			ResponseDTO<T> response = null;

			response = await base.GETAsync<ResponseDTO<T>>(relativeUrl, TOKEN, useToken);

			// Since != binds tighter than &&, this throws when the order-menu preference is on and
			// the stored Contingency flag differs from (status == OnTime). For example, stored
			// false with status OnTime gives false != true, so it throws; stored true with OnTime
			// gives no throw.
			if (_userPreferences.GetStoreBoolValue(GlobalConfig.MenuMakeOrderCement) &&
				_userPreferences.GetStoreBoolValue(GlobalConfig.Contingency) //Estaba en contingencia
					!= (response.Header.ContingencyStatus == ContingencyStateEnum.OnTime)) //Esta en Normal
			{
				// The header goes to SetStoreContingency before the throw, just as on the normal
				// path below, so a mismatched response is still recorded.
				SetStoreContingency(response.Header);
				throw new ContingencyException();
			}

			SetStoreContingency(response.Header);
			if (response.Header.Code == 200)
			{
				return response.Data;
			}
			else if (response.Header.Code == 500 || response.Header.Code == 404)
			{
				throw new WSGeneralException("Al parecer hay inconvenientes con la comunicación. Por favor intenta más tarde.");
			}
			else
				throw new WSErrorException(response.Header.Message);
		}

		/// <summary>
		/// Like GETAsync, this runs the contingency check first, then maps many more codes. 404,
		/// 455 and 456 become controlled errors carrying the server message, 457 uses the shared
		/// shipping-date message, 421 is a business rule and 422 a validation message.
		/// </summary>
		public async Task<T> POSTAsyncExec<T>(string relativeUrl, object postData, string TOKEN, bool useToken = false)
		{
			var response = await base.POSTAsync<ResponseDTO<T>>(relativeUrl, postData, TOKEN, useToken);
			if (_userPreferences.GetStoreBoolValue(GlobalConfig.MenuMakeOrderCement) &&
				_userPreferences.GetStoreBoolValue(GlobalConfig.Contingency) //Estaba en contingencia
					!= (response.Header.ContingencyStatus == ContingencyStateEnum.OnTime)) //Esta en Normal
			{
				SetStoreContingency(response.Header);
				throw new ContingencyException();
			}
			SetStoreContingency(response.Header);
			if (response.Header.Code == 200)
			{
				return response.Data;
			}
			else if (response.Header.Code == 404)
			{
				throw new WsControlledErrorException(response.Header.Message);
			}
			else if (response.Header.Code == 500)
			{
				// For 500 and for unmatched codes, the inner exception carries the serialized
				// response and request body, joined by "--", so the failing payload stays
				// available for diagnostics.
				throw new ServerErrorException(response.Header.Message, new Exception(JsonConvert.SerializeObject(response) + "--" + JsonConvert.SerializeObject(postData)));
			}
			else if (response.Header.Code == 456)
			{
				throw new WsControlledErrorException(response.Header.Message);
			}
			else if (response.Header.Code == 457)
			{
				throw new WsControlledErrorException(Messages.ShippingDate);
			}
			else if (response.Header.Code == 455)
			{
				throw new WsControlledErrorException(response.Header.Message);
			}
			else if (response.Header.Code == 421)
			{
				throw new BusinessRuleException(response.Header.Message);
			}
			else if (response.Header.Code == 422)
			{
				throw new WSValidationMessageException(response.Header.Message);
			}
			else
				if (string.IsNullOrEmpty(response.Header.Message))
				throw new WSGeneralException("Al parecer hay inconvenientes con la comunicación. Por favor intenta más tarde.", new Exception(JsonConvert.SerializeObject(response) + "--" + JsonConvert.SerializeObject(postData)));
			else
				throw new WSErrorException(response.Header.Message, new Exception(JsonConvert.SerializeObject(response) + "--" + JsonConvert.SerializeObject(postData)));
		}

		/// <summary>
		/// Unwraps a boolean result without the contingency check; 500 and 404 both map to the
		/// generic communication error.
		/// </summary>
		public async Task<bool> POSTAsyncBool(string relativeUrl, object postData, string TOKEN, bool useToken = false)
		{
			ResponseDTO<bool> response = null;

			response = await base.POSTAsync<ResponseDTO<bool>>(relativeUrl, postData, TOKEN, useToken);
			if (response.Header.Code == 200)
			{
				return response.Data;
			}
			else if (response.Header.Code == 500 || response.Header.Code == 404)
			{
				throw new WSGeneralException("Al parecer hay inconvenientes con la comunicación. Por favor intenta más tarde.");
			}
			else
				throw new WSErrorException(response.Header.Message);
		}

		/// <summary>
		/// Treats 404 as success and returns its Data, which may be a default value. The catch
		/// wraps everything, including the exceptions thrown here for 500 and other codes and any
		/// failure from the base call, so callers only ever see the fixed "no payment history
		/// results" controlled error.
		/// </summary>
		public async Task<T> POSTPaymentHistoryAsync<T>(string relativeUrl, object postData, string TOKEN, bool useToken = false)
		{
			try
			{
				ResponseDTO<T> response = null;

				response = await base.POSTAsync<ResponseDTO<T>>(relativeUrl, postData, TOKEN, useToken);
				if (response.Header.Code == 200)
				{
					return response.Data;
				}
				else if (response.Header.Code == 404)
				{
					return response.Data;
				}
				else if (response.Header.Code == 500)
				{
					throw new WSGeneralException("Al parecer hay inconvenientes con la comunicación. Por favor intenta más tarde.");
				}
				else
					throw new WSErrorException(response.Header.Message);
			}
			catch (Exception)
			{
				throw new WsControlledErrorException("No se encontraron resultados para el historial de pagos");
			}
		}

		/// <summary>
		/// Maps payment results: 404 means the payment was declined, 421 gives a fixed
		/// data-inconsistency message, 455 passes the server message on, and 500 uses the generic
		/// text.
		/// </summary>
		public async Task<T> POSTMakePaymentAsync<T>(string relativeUrl, object postData, string TOKEN, bool useToken = false)
		{
			ResponseDTO<T> response = null;

			response = await base.POSTAsync<ResponseDTO<T>>(relativeUrl, postData, TOKEN, useToken);
			if (response.Header.Code == 200)
			{
				return response.Data;
			}
			else if (response.Header.Code == 500)
			{
				throw new WSGeneralException("Al parecer hay inconvenientes con la comunicación. Por favor intenta más tarde.");
			}
			else if (response.Header.Code == 404)
			{
				throw new PaymentDeclinedException(response.Header.Message);
			}
			else if (response.Header.Code == 421)
			{
				throw new WsControlledErrorException("Inconsistencia en los datos requeridos para el pago, intenta nuevamente");
			}
			else if (response.Header.Code == 455)
			{
				throw new WsControlledErrorException(response.Header.Message);
			}
			else
				throw new WSErrorException(response.Header.Message);
		}
		/// <summary>
		/// Deserializes straight into ValidateUserResponseDTO instead of ResponseDTO, with an empty
		/// token and no token use. Both 200 and 400 return the whole response, so callers must
		/// inspect Header.Code themselves; 404 means the user was not found.
		/// </summary>
		public async Task<ValidateUserResponseDTO> POSTWithValidateUserResponseAsync(string relativeUrl, object postData)
		{
			var response = await base.POSTAsync<ValidateUserResponseDTO>(relativeUrl, postData, string.Empty, false);

			if (response.Header.Code == 404)
			{
				throw new UserNotFoundException(response.Header.Message);
			}
			if (response.Header.Code == 500)
			{
				throw new WSGeneralException("Al parecer hay inconvenientes con la comunicación. Por favor intenta más tarde.");
			}
			else if (response.Header.Code == 200)
			{
				return response;
			}
			else if (response.Header.Code == 400)
			{
				return response;
			}
			else
				throw new WSErrorException(response.Header.Message);
		}

		/// <summary>
		/// Checks only ErrorMessage on the order-insert response; any non-empty value is thrown as
		/// WSErrorException, and the response is returned without looking at a status code.
		/// </summary>
		public async Task<AddOrderResponseDTO> POSTWithInsertOrderAsync(string relativeUrl, object postData)
		{
			AddOrderResponseDTO response = null;

			response = await base.POSTAsync<AddOrderResponseDTO>(relativeUrl, postData, string.Empty, false);

			if (!string.IsNullOrEmpty(response.ErrorMessage))
			{
				throw new WSErrorException(response.ErrorMessage);
			}
			else
				return response;
		}

		/// <summary>
		/// Codes are checked only when the top-level Message is non-empty. For example, an empty
		/// Message returns Data even with a 500 code. The 500/404 test reads Header.Code, while the
		/// final test reads the top-level Code.
		/// </summary>
		public async Task<T> POSTWithRegisterAccountAsync<T>(string relativeUrl, object postData)
		{
			ResponseDTO<T> response = null;
			response = await base.POSTAsync<ResponseDTO<T>>(relativeUrl, postData, string.Empty, false);
			if (!string.IsNullOrEmpty(response.Message))
			{
				if (response.Header.Code == 500 || response.Header.Code == 404)
				{
					throw new WSGeneralException("Al parecer hay inconvenientes con la comunicación. Por favor intenta más tarde.");
				}
				else if (response.Code != 200)
				{
					throw new WSErrorException(response.Message);
				}
			}
			return response.Data;
		}

		/// <summary>
		/// Same mapping as POSTAsyncBool but for a string result, with no contingency check.
		/// </summary>
		public async Task<string> POSTStringAsync(string relativeUrl, object postData, string TOKEN, bool useToken = false)
		{
			ResponseDTO<string> response = null;

			response = await base.POSTAsync<ResponseDTO<string>>(relativeUrl, postData, TOKEN, useToken);
			if (response.Header.Code == 200)
			{
				return response.Data;
			}
			else if (response.Header.Code == 500 || response.Header.Code == 404)
			{
				throw new WSGeneralException("Al parecer hay inconvenientes con la comunicación. Por favor intenta más tarde.");
			}
			else
				throw new WSErrorException(response.Header.Message);
		}
	}
}

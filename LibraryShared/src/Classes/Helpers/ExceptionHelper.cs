/*
 * Central exception handler. Dialog, TordeRa and cement dependencies are resolved from the Prism
 * Unity container into static fields. Handle yields, builds a property dictionary, then switches
 * on the exception's simple type name to show an alert, report to App Center Crashes, or both.
 * Some cases also log out or switch on contingency mode.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using LibraryShared.Classes.Components;
using LibraryShared.Classes.Dependencies;
using LibraryShared.ViewModels;
using Microsoft.AppCenter.Crashes;
using Prism;
using Prism.Unity;
using Unity;


namespace LibraryShared.Classes.Helpers
{
   public class ExceptionHelper
   {
        /// <summary>
        /// Static initializers run on first use of the class, so the Prism application and its
        /// container must already exist.
        /// </summary>
        private static readonly IDialogsComponent _dialogsComponent = PrismApplicationBase.Current.Container.GetContainer().Resolve<IDialogsComponent>();
        private static readonly ITordeRaDependency _tordeRaDependency = PrismApplicationBase.Current.Container.GetContainer().Resolve<ITordeRaDependency>();
        private static readonly ICementoDependency _cementoDependency = PrismApplicationBase.Current.Container.GetContainer().Resolve<ICementoDependency>();

        /// <summary>
        /// Metodo que se encarga de orquestar la logica del manejador de excepciones.
        /// </summary>
        public static async Task Handle(Exception exception, ViewModelBase view = null, Dictionary<string, string> aditionalProperties = null)
        {
            //Garantiza que el hilo principal de Xamarin este liberado.
            await Task.Yield();

            var exceptionType = exception.GetType().Name;

            var errorMessage = exception.Message;

            // The caller's dictionary is used and changed in place, and Add throws if it already
            // holds 'ViewController' or 'innerEx'.
            var additionalProperties = aditionalProperties ?? new Dictionary<string, string>();

            // Null when no view model is passed.
            additionalProperties.Add("ViewController", view?.GetType().Name);

            if (exception.InnerException != null)
                additionalProperties.Add("innerEx", exception.InnerException.Message);

            // Matching uses the type name only, so namespace is ignored and subclasses with other
            // names fall to default.
            switch (exceptionType)
            {
                case "NoInternetException":
                case "TimeOutException":
                case "InternetProblemException":
                    await _dialogsComponent.Alert("Error por intermitencia en la red.");
                    break;
                case "TaskCanceledException":
                case "SyncErrorException":
                case "WSValidationMessageException":
                    await _dialogsComponent.Alert(errorMessage);
                    break;
                case "WsControlledErrorException":
                    // The cast is safe here because the name matched. The exception's
                    // TitleException is passed along with the message and the 'Aceptar' text.
                    await _dialogsComponent.Alert(errorMessage, "Aceptar", ((Common.Base.Exceptions.WsControlledErrorException)exception)?.TitleException);
                    break;
                case "NoAuthException":
                    await _dialogsComponent.Alert("Su sesión ha vencido.");
                    // Logout runs after the alert task completes.
                    _tordeRaDependency.Logout();
                    break;

                //Captura excepciones que sean de servidor, excepciones armadas de aplicación e inovacion excepciones no controladas.
                case "WSGeneralException":
                case "DomainErrorException":
                case "WSErrorException":
                case "InternalServerError":
                case "ServerException":
                case "ServerErrorException":
                case "UnknownException":
                case "GeneralException":
                    await _dialogsComponent.Alert("Al parecer hay inconvenientes con la comunicación." +
                        "Por favor intenta más tarde.");
                    TrackError(exception, additionalProperties);
                    break;
                case "UserLoginControlledException":
                    await _dialogsComponent.Alert("Se ha producido un error en el inicio de sesión." +
                        "Por favor intenta más tarde.");
                    TrackError(exception, additionalProperties);
                    break;
                case "ContingencyException":
                    // Contingency shows no alert and is not reported to Crashes.
                    _cementoDependency.ActivateContingency();
                    break;
                case "WSInvisibleError":
                    //Manejo de error invisible.
                    TrackError(exception, additionalProperties);
                    break;
                default:
                    // Unlike the server cases, the default reports first and then alerts.
                    TrackError(exception, additionalProperties);
                    await _dialogsComponent.Alert("Ha ocurrido un error inesperado. Por favor intenta más tarde.");
                    break;
            }
        }

        /// <summary>
        /// Método que se encarga de enviar la trazabilidad de los Crashes.
        /// </summary>

        private static void TrackError(Exception exception, Dictionary<string, string> properties)
        {
            // Reports a handled exception to App Center together with the custom properties.
            Crashes.TrackError(exception, properties);
        }
   }
}

namespace LibraryShared.Resources.Messages
{
    public class TordeRaMessages
    {
        #region NavBar

        /// <summary>
        /// Mensaje para el saludo de los usuarios en la barra de navegación
        /// </summary>
        public const string HI_NAV_BAR = "Hola, {0}";

        /// <summary>
        /// Mensaje de confirmación para cerrar la sesión del usuario
        /// </summary>
        public const string LOG_OUT_CONFIRM = "Estás a punto de cerrar tu sesión, ¿Deseas continuar?";

        #endregion

        #region SolicitandoPermisos

        /// <summary>
        /// Titulo de la vista solicitud de permisos
        /// </summary>
        public const string PERMISSIONS_REQUEST_TITLE = "PERMISOS DE ";

        /// <summary>
        /// Exito en una petición
        /// </summary>
        public const string PERMISSIONS_REQUEST_OK = "Guardado Correctamente";

        /// <summary>
        /// Tiutlo de confirmación de envio de correo
        /// </summary>
        public const string PERMISSIONS_REQUEST_CONFIRM_TITLE = "TU SOLICITUD DE PERMISOS HA SIDO ENVIADA A TU ASESOR COMERCIAL";

        /// <summary>
        /// Mensaje de confirmación de envio de correo
        /// </summary>
        public const string PERMISSIONS_REQUEST_CONFIRM = "Una vez sea aprobada, recibirás una notificación en tu correo electrónico.";

        /// <summary>
        /// Mensaje que se le muestra al usuario cuando no tiene permisos a una funcionalidad
        /// </summary>
        public const string PERMISSIONS_DENIED_FUNCTIONALITY = "Actualmente no cuentas con permisos para {0}";

        /// <summary>
        /// Mensaje que se le muestra al usuario cuando no tiene permisos para el cemento o el welronexo
        /// </summary>
        public const string PERMISSIONS_DENIED_BUSINESS = "Actualmente no cuentas con permisos para interactuar con {0}";

        /// <summary>
        /// Titulo de lo sentimos
        /// </summary>
        public const string PERMISSIONS_DENIED_SORRY = "LO SENTIMOS";


        #region Edit Nit

        /// <summary>
        /// Titulo vista configurar permisos
        /// </summary>
        public const string PERMISSIONS_LIST_NIT_TITLE = "CONFIGURAR PERMISOS DE LAS CUENTAS";

        /// <summary>
        /// Titulo vista configurar permisos
        /// </summary>
        public const string PERMISSIONS_LIST_NIT_SUBTITLE = "Maneja tus permisos de: ";

        #endregion Edit Nit

        #region AddNit

        /// <summary>
        /// Titulo para agregar nit
        /// </summary>
        public const string ADD_NEW_NIT_TITLE = "SOLICITAR NUEVO NIT";

        /// <summary>
        /// Ingrese un nit
        /// </summary>
        public const string ADD_NEW_NIT_ENTER_NIT = "INGRESA EL NIT QUE DESEAS ADICIONAR A TU CUENTA";

        /// <summary>
        /// Titulo de numero de nit
        /// </summary>
        public const string ADD_NEW_NIT_ENTER_NIT_TITLE = "Número de NIT";

        /// <summary>
        /// Titulo de seleccion de permisos
        /// </summary>
        public const string ADD_NEW_NIT_PERMISSIONS_NIT = "Solicita permisos para este Nit";

        /// <summary>
        /// Titulo del botón de solicitar permisos
        /// </summary>
        public const string ADD_NEW_NIT_REQUEST_PERMISSIONS = "SOLICITAR PERMISOS";

        /// <summary>
        /// Mensaje cuando no se ha digitado el nit
        /// </summary>
        public const string ADD_NEW_NIT_ALERT_NO_NIT = "Debes ingresar un nit";

        /// <summary>
        /// Mensaje cuando no se ha selecionado un rol
        /// </summary>
        public const string ADD_NEW_NIT_ALERT_NO_ROLE = "Debes seleccionar un Rol";

        #endregion AddNit

        #endregion

        #region Mirelor One Home
        /// <summary>
        /// Texts for the home screen with the business buttons and the account list.
        /// </summary>
        public const string MIRELOR_ONE_HOME_TITLE = "MIRELOR ONE";

        public const string MIRELOR_ONE_CEMENT_BUTTON_TITLE = "Cemento";

        public const string MIRELOR_ONE_WELRONEX_BUTTON_TITLE = "Welronexo";

        public const string MIRELOR_ONE_ADITIONAL = "PERMISOS ADICIONALES";

        public const string MIRELOR_ONE_NITS_PERMISSIONS = "Administra los permisos de tus Nits asociados";

        public const string MIRELOR_ONE_LIST_NITS = "SELECCIONA TU CLIENTE";

        #endregion Mirelor One Home
    }
}

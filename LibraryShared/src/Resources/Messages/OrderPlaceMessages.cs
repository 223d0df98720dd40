/*
 * Holds the Spanish texts of the order flow. Most are public constants; three are read-only
 * properties that build their text from WelronexeSettings on each access, which is why that
 * namespace is imported. C# copies const values into every assembly that compiles against them, so
 * a changed constant reaches other projects only after they are rebuilt, while the properties
 * follow the settings at run time. Callers fill the {0} and {1} placeholders with string.Format,
 * which throws FormatException if it gets fewer arguments than the highest placeholder index
 * needs.
 */
using LibraryShared.Settings.Welronexe;

namespace LibraryShared.Resources.Messages
{
    /// <summary>
    /// All members are const or static, so they are read through the type name; an instance of this
    /// class gives no access to any of them.
    /// </summary>
    public class OrderPlaceMessages
    {
        #region OrderPlace

        #region Variables

        /// <summary>
        /// Texts for placing, confirming and editing welronexe orders; some are templates filled
        /// with string.Format.
        /// </summary>
        public const string ADJUSTMENTS = "Ajuste";

        public const string AGILE = "ÁGILE";

        public const string CLOSE = "CERRAR";

        public const string COMMENTS = "Comentarios";

        public const string COMPLETED_ORDER = "Pedido Finalizado";

        public const string CONTINUE = "CONTINUAR";

        public const string CONFIRM_ORDER = "CONFIRMAR PEDIDO";

        public const string CONFIRM_YOUR_ORDER = "Confirma tu pedido";

        /// <summary>
        /// The \n breaks the text into two lines wherever the label renders line breaks; the period
        /// and space before it stay at the end of the first line.
        /// </summary>
        public const string MODIFY_ORDER_BLOCKED = "Este pedido está siendo utilizado por el centro de programación. \nPor favor intenta más tarde.";

        public const string DELIVERY_ADDRESS = "Dirección de entrega";

        public const string DELIVERY_DATE = "Fecha de entrega";

        public const string DOWNLOAD_TIME = "El tiempo de descargue es calculado de acuerdo al promedio de tu obra";

        public const string DURATION = "Duración";

        public const string EDIT = "Editar";

        /// <summary>
        /// Two \n breaks give three lines; the space after the second break makes the question line
        /// start with a space.
        /// </summary>
        public const string EDIT_PRODUCT = "Si modificas el producto seleccionado\nes necesario iniciar el pedido nuevamente \n ¿Deseas continuar?";

        public const string EDITED_ORDER = "Pedido Actualizado";

        public const string EXPERIENCE_TITLE = "¡CUÉNTANOS CÓMO FUE TU EXPERIENCIA!";

        /// <summary>
        /// The lists of editable fields and of fields that need a phone call are prose only;
        /// nothing in this class ties them to which order fields the app lets the user change.
        /// </summary>
        public const string MODIFY_TODAY_ORDER = "A través de este módulo podrás modificar el uso del producto, la fecha, la orden de compra y las observaciones de tu pedido. Si deseas modificar los campos hora, producto o servicio de bomba, debes hacer el cambio y luego comunicarte con nuestra línea para finalizar el proceso.";

        public const string FLEXIBLE = "FLEXIBLE";

        public const string HOUR_IN_WORK = "Hora en obra";

        public const string INTERVAL = "Intervalo";

        public const string INTERVAL_INFORMATION = "Intervalo de llegada entre cada camión";

        public const string IN_REVIEW = "EN REVISIÓN";

        /// <summary>
        /// The trailing space separates this title from any value appended directly after it.
        /// </summary>
        public const string OPTION_TITLE = "ALTERNATIVA ";

        public const string INVALID_ADJUSTMENT = "El valor del ajuste no es valido";

        public const string IVA = "El precio incluye IVA";

        public const string LIMIT_TIME_TO_UPDATE = "TIEMPO LÍMITE PARA MODIFICAR";

        public const string LOAD_SIZE = "Tamaño de carga";

        /// <summary>
        /// {0:N1} prints one decimal place with the current culture's separators, so 8 becomes
        /// "8.0" under a period-decimal culture and 7.25 becomes "7.3".
        /// </summary>
        public const string MAX_ALLOWED_LOAD = "Puedes cambiar el tamaño de la carga, el máximo de carga permitido es {0:N1} M³";

        /// <summary>
        /// The 6 m³ in this text is written by hand and is separate from
        /// WelronexeSettings.MIN_QUANTITY (2.0), so changing either one does not change the other.
        /// </summary>
        public const string ADITIONAL_PAY = "Ten en cuenta que la carga mínima por mixer es de 6m³. Valida con tu asesor condiciones para un volumen inferior ";

        public const string MIN = "Min";

        public const string NEW_ORDER = "Nuevo pedido";

        public const string NO_RECOMMEND = "No lo recomendaría";

        public const string OBSERVATIONS = "Observaciones";

        public const string ORDER_ADJUSTMENT_QUESTION = "¿Tu pedido requiere algún ajuste?";

        public const string ORDER_EDIT = "Modificar pedido";

        public const string ORDER_INFORMATION = "INFORMACIÓN DEL PEDIDO";

        public const string ORDER_NUMBER = "NÚMERO DE PEDIDO";

        public const string ORDER_NUMBER_CONTINGENCY = "NUMERO DE PRE-ORDEN";

        public const string ORDER_ONE_TRIP = "¿Deseas este despacho en un solo viaje?";

        public const string ORDER_PLACE = "Haz tu pedido";

        public const string ORDER_WAITING_PLANT_SUCCESSS = "¡El pedido ha sido creado exitosamente! Un profesional de programación se pondrá en contacto contigo.";

        public const string ORDER_CONTINGENCY_SUCCESS = "Tu pedido ha quedado en revisión, nos estaremos comunicando contigo en el transcurso del día.";

        public const string PRODUCT_USE = "¿Para qué usarás este producto?";

        public const string PUMP_SERVICE = "Servicio de bomba";

        public const string PUMP_SERVICE_QUESTION = "¿Necesitas servicio de bomba?";

        public const string PURCHASE_ORDER = "Orden de compra";

        public const string NO_PURCHASES_ORDER = "No tienes ordenes de compra registradas.";

        /// <summary>
        /// Takes two values, used first and then total: string.Format with 3 and 10 gives "Estado
        /// de la orden de compra: 3m³ de 10m³".
        /// </summary>
        public const string PURCHASE_ORDER_QUANTITY_STATE = "Estado de la orden de compra: {0}m³ de {1}m³";

        /// <summary>
        /// Starts with a space, so it can be concatenated right after another text without a
        /// separator. The date in {0} prints with the current culture's default format unless the
        /// caller formats it first.
        /// </summary>
        public const string PURCHASE_ORDER_QUANTITY_STATE_DATE = " con fecha de vencimiento: {0}";

        /// <summary>
        /// Built on each read from WelronexeSettings, so a changed MIN_QUANTITY shows here; 2.0
        /// prints as "2".
        /// </summary>
        public static string QuantityWarning => $"La cantidad debe ser mayor a {WelronexeSettings.MIN_QUANTITY} M³, pero esto puede variar según la ubicación de tu proyecto e implicar costos adicionales por carga vacía.";

        /// <summary>
        /// Reads QUANTITY_ROUND_DECIMAL on each access. 25.0 prints as "25" after the fixed "0.",
        /// so the text asks for steps of 0.25.
        /// </summary>
        public static string QuantityDecimalRoundWarning => $"*Para volúmenes con decimales debes indicar una cantidad en escala de 0.{WelronexeSettings.QUANTITY_ROUND_DECIMAL}.";

        public const string QuantityRequired = "¿Qué cantidad requieres?";

        public const string QUESTION_EXPERIENCE = "Basándote en la experiencia con tu ultimo pedido, ¿Qué tan probable es que recomiendes a Mirelor?";

        public const string RECOVER_ORDER = "Tienes un pedido en proceso, ¿Deseas retomarlo?";

        public const string RECOMMEND = "Claro que lo recomendaría";

        public const string REQUEST_PRODUCT = "SOLICITAR";

        public const string REQUIRED_ADJUSTMENT = "Ingrese el valor del ajuste";

        public const string REQUIRED_ACCOUNT = "Selecciona el proyecto.";

        public const string REQUIRED_DATE = "Selecciona una fecha.";

        public const string REQUIRED_HOUR = "Seleccionala hora";

        /// <summary>
        /// The 18 hours is fixed in the text. No value in WelronexeSettings holds it, so it has to
        /// be changed here by hand.
        /// </summary>
        public const string REQUIRED_MIN_HOUR = "Debe seleccionar una fecha mínimo 18 horas posteriores a la fecha actual";

        /// <summary>
        /// {0} is the volume that will be charged, for example 3 gives "será cobrado un servicio
        /// por 3 M³".
        /// </summary>
        public const string REQUIRED_MIN_QUANTITY_BOMB = "Como tu volumen a bombear es inferior al mínimo establecido será cobrado un servicio por {0} M³";

        /// <summary>
        /// Reads the same MIN_QUANTITY as QuantityWarning, but words it as a minimum rather than
        /// "greater than".
        /// </summary>
        public static string REQUIRED_MIN_QUANTITY => $"La cantidad debe ser mínimo {WelronexeSettings.MIN_QUANTITY}  M³";

        /// <summary>
        /// The minutes come from the caller. Passing 30 gives "El intervalo es de mínimo 30
        /// minutos", unlike REQUIRED_MIN_INTERVAL_SUBTITLE, which has its number fixed.
        /// </summary>
        public const string REQUIRED_MIN_INTERVAL = "El intervalo es de mínimo {0} minutos";

        /// <summary>
        /// Fixed text that does not read WelronexeSettings.MIN_TIME_INTERVAL, so it must be edited
        /// by hand if that value changes.
        /// </summary>
        public const string REQUIRED_MIN_INTERVAL_SUBTITLE = "Tiempo mínimo 30 minutos";

        /// <summary>
        /// The 60-minute stay in this text is fixed and is not read from WelronexeSettings.
        /// </summary>
        public const string REQUIRED_MIN_INTERVAL_SECOND_SUBTITLE = "Ten en cuenta que, el tiempo máximo estimado de permanencia del camión mixer en obra es de 60 minutos.";

        public const string REQUIRED_PRODUCT_USE = "Selecciona el uso del producto.";

        public const string REQUIRED_PURCHASE_ORDER = "Ingrese la orden de compra.";

        public const string EXCEPTION_PRODUCT_USE_QUERY = "Error al coonsultar el listado de usos del producto.";

        public const string REQUIRED_POUR_METHOD = "Seleccione el método de descargue";

        public const string SCHEDULED_HOUR = "Hora programada";

        public const string SCHEDULING = "PROGRAMACIÓN";

        public const string SEARCH = "Buscar";

        public const string SELECT = "Seleccionar";

        public const string SELECT_DATE = "Selecciona programación";

        public const string SELECT_DELIVERY_DATE = "Elige la fecha de entrega";

        public const string SELECT_DELIVERY_TIME = "Elige la hora de entrega";

        public const string SelectProduct = "SELECCIÓN DE PRODUCTO";

        public const string SELECT_PRODUCT_QUESTION = "SELECCIONA EL PRODUCTO";

        public const string SELECT_POUR_METHOD = "Elige el método de descargue";

        public const string SELECT_PRODUCT_USE_QUESTION = "¿PARA QUÉ USARÁS ESTE PRODUCTO?";

        public const string SELECT_PROJECT = "SELECCIONA EL PROYECTO";

        public const string SELECT_NO_POURS_ERROR = "Error al consultar los metodos de vertido";

        public const string SERVICE_CONFIRMED_PHONE = "Este servicio debe confirmarse vía telefónica";

        public const string POUR_METHOD_TITLE = "Metodo de descargue";

        public const string STEP_TWO = "Paso No. 2";

        public const string STEP_THREE = "Paso No. 3";

        public const string STOP_ORDER_IN = "Parar el despacho en el M³";

        public const string TRAVEL_NUMBER = "N° de viajes";

        public const string TOTAL_LOAD = "Sumatoria de la carga";

        public const string TOTAL_PAY = "TOTAL A PAGAR";

        public const string YOUR_OPTION = "TU OPCIÓN";

        // Msg's cuando el usurario no tiene proyectos asociados
        public const string ORDER_NO_PROJECTS_TITLE = "No tienes proyectos asociados en nuestro portal de welronexo";

        /// <summary>
        /// Grouped with the no-projects texts, but this one asks the user to pick a project before
        /// today's orders can be listed.
        /// </summary>
        public const string SELECT_PROYECT_WELRONEX_HOME = "Para visualizar tus pedidos de hoy es necesario que selecciones un proyecto";

        public const string ORDER_NO_PROJECTS = "Por favor comúnicate con la línea de atención al cliente";

        #endregion Variables

        #endregion OrderPlace

    }
}

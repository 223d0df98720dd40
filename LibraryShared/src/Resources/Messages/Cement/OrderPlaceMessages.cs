/*
 * Spanish text for the order-placing flow, grouped by step: project and delivery address,
 * products, delivery option, delivery date and order confirmation. It also covers the screens
 * shown after the order is placed and the labels for selection and search lists. Several values
 * use string.Format slots or embedded line breaks, noted where they appear. Because these are
 * const fields, the values are compiled into the code that uses them.
 */
namespace LibraryShared.Resources.Messages.Cement
{
    public class OrderPlaceMessages
    {
        public const string PROJECT_TITLE = "Proyecto";
        public const string PROJECT_TITLE_UPPERCASE = "PROYECTO";
        public const string STEP_ONE_TITLE = "Paso No. 1";
        /// <summary>
        /// The \r\n pair puts the title on two lines. It uses a carriage return plus line feed, not
        /// the lone \n used in the other messages here.
        /// </summary>
        public const string DELIVERY_ADDRESS_TITLE = "Dirección de \r\nentrega";
        public const string PLACE_ORDER_TITLE_UPPERCASE = "HAZ TU PEDIDO";
        public const string ADD_DELIVERY_ADDRESS_BUTTON = "Crea una dirección de entrega";
        public const string RESTORE_ORDER = "Hay una orden en curso, ¿desea continuarla?";
        public const string PRODUCT_TITLE_UPPERCASE = "PRODUCTO";
        public const string STEP_TWO_TITLE = "Paso No. 2";
        public const string PRODUCT_TYPE_ONE = "Cemento, Cal y Mortero";
        public const string PRODUCT_TYPE_TWO = "Agregados";
        /// <summary>
        /// {0} takes the product name, which appears after the line break, so the question and the
        /// product show on separate lines.
        /// </summary>
        public const string PRODUCT_CONFIRM_DELETE = "¿Estás seguro que deseas eliminar el producto\n{0}?";
        public const string ADD_PRODUCT_BUTTON = "AGREGAR PRODUCTO";
        public const string NO_PRODUCTS_ADDED_JET = "Aún no has agregado ningún producto";
        /// <summary>
        /// The slots are used out of order and {2} appears twice: {0} is the pack size, {1} the
        /// rounded quantity and {2} the unit. For example, string.Format with 10, 50 and kg
        /// produces pacas de 10 kg and then redondeado a 50 kg.
        /// </summary>
        public const string ROUND_QTY_MULTIPLIER = "La presentación estándar de este producto es en pacas de {0} {2}. Tu pedido será redondeado a {1} {2}.";
        public const string STEP_THREE_TITLE_UPPERCASE = "OPCIÓN ENTREGA";
        public const string STEP_THREE_TITLE = "Paso No. 3";
        public const string DELIVERY_TYPE = "Tipo de entrega";
        public const string DISCHARGE_TYPE = "Tipo de descargue";
        public const string PAYMENT_CONDITION = "Condición de pago";
        public const string PURCHASE_NUMBER = "Número de orden de compra";
        public const string NO_PRODUCT_MESSAGE = "No hay ningun producto en el pedido, agrega un producto para continuar con tu pedido.";
        public const string STEP_FOUR_TITLE_UPPERCASE = "FECHA ENTREGA";
        public const string STEP_FOUR_TITLE = "Paso No. 4";
        public const string STEP_FOUR_CONTENT_TITLE = "FECHAS ESTIMADAS DE ENTREGA POR PRODUCTO";
        public const string STEP_FOUR_ACLARATION = "*Estas fechas pueden estar sujetas a modificaciones";
        public const string DELIVERY_DATE = "Fecha de entrega";
        public const string POSTPONE = "Posponer";
        public const string DELIVERY_DATE_NO_VALID = "Recuerda que las fechas de entrega se programan en días hábiles. Por favor selecciona una fecha diferente";
        /// <summary>
        /// {0} takes the product number. For example, 2 gives Producto No. 2.
        /// </summary>
        public const string STEP_FOUR_PRODUCT_NUMBER = "Producto No. {0}";
        public const string STEP_FIVE_TITLE = "CONFIRMA TU PEDIDO";
        /// <summary>
        /// Holds the same text as PROJECT_TITLE and SELECT_PROJECT. Each is a separate constant, so
        /// changing one does not change the others.
        /// </summary>
        public const string STEP_FIVE_PROYECT = "Proyecto";
        public const string STEP_FIVE_SALE_POINT = "Punto de venta";
        public const string STEP_FIVE_DELIVERY_ADDRES = "Dirección de entrega";
        public const string STEP_FIVE_SUBTOTAL = "Subtotal";
        public const string STEP_FIVE_TOTAL_DOWNLOAD = "Descargue";
        public const string STEP_FIVE_TOTAL_IVA = "IVA";
        public const string STEP_FIVE_TOTAL_PAY = "Total a pagar";
        public const string STEP_FIVE_TOTAL_FREIGHT = "Flete";
        public const string STEP_FIVE_PAY_CONDITION = "Condición de pago";
        public const string STEP_FIVE_DOWNLOAD_TYPE = "Tipo de descargue";
        public const string STEP_FIVE_DELIVERY_TYPE = "Tipo de entrega";
        public const string STEP_FIVE_CEMENT_TYPE = "Tipo de cemento";
        public const string STEP_FIVE_PRESENTATION = "Presentación";
        public const string STEP_FIVE_QUANTITY = "Cantidad";
        public const string STEP_FIVE_IVA_VALUE = "Valor total";
        public const string STEP_FIVE_UNIT_PRICE = "Precio unitario";
        public const string STEP_FIVE_DOWNLOAD_VALUE = "Precio del descargue";
        public const string STEP_FIVE_DELIVERY_DATE = "Fecha estimada de entrega";
        public const string STEP_FIVE_DELIVERY_PENDING = "Pendiente por agendar";
        public const string STEP_FIVE_ACLARATION = "*Al confirmar el pedido se aceptan los Términos y condiciones de compraventa";
        public const string STEP_FIVE_CONFIRM_BUTTON = "CONFIRMAR PEDIDO";
        public const string CONFIRM_ORDER_NUMBER = "NÚMERO DE PEDIDO";
        public const string CONFIRM_ORDER_TOTAL_PAY_TITLE = "TOTAL A PAGAR";
        public const string CONFIRM_ORDER_TOTAL_FREIGHT = "FLETE";
        public const string CONFIRM_ORDER_TITLE = "PEDIDO FINALIZADO";
        public const string CONFIRM_PAY_BUTTON = "PAGAR";
        public const string CONFIRM_NEW_ORDER_BUTTON = "NUEVA ORDEN";
        public const string CONFIRM_QUERY_BUTTON = "VER MIS PEDIDOS";
        public const string CONFIRM_SCHEDULE_BUTTON = "AGENDAR PEDIDO";
        public const string CONFIRM_PAY_TITLE = "REALIZAR PAGO";
        /// <summary>
        /// This text ends with a space and CONFIRM_ORDER_THANKS_TWO starts with a comma, so a value
        /// placed between them reads as one sentence with no extra spacing.
        /// </summary>
        public const string CONFIRM_ORDER_THANKS = "Gracias por tu compra ";
        public const string CONFIRM_ORDER_THANKS_TWO = ", tu pedido se ha creado satisfactoriamente.";
        public const string CONFRIM_DELIVERY_MESSAGE = "Enviaremos una notificación de confirmación del pedido a tu correo electrónico.";
        public const string CONFRIM_DELIVERY_RETIRE_MESSAGE = "Comunícate a nuestra línea telefónica 01 8000 000 000 o marca 300 000 00 00 para programar el retiro de tu pedido.";
        /// <summary>
        /// The \n break puts the title on two lines.
        /// </summary>
        public const string SELECT_POINT_OF_SALE_TITLE = "Selecciona un\nPunto de venta";
        public const string SELECT_POINT_OF_SALE = "Punto de venta";
        public const string SELECT_PROJECT_TITLE = "Selecciona un proyecto";
        public const string SELECT_PROJECT = "Proyecto";
        public const string SELECT_ACCOUNT_TITLE = "Selecciona tu cuenta";
        public const string SELECT_ACCOUNT = "Cuenta";
        public const string SEARCH_PROJECT_PLACEHOLDER = "A qué proyecto realizarás el pedido";
        public const string SELECT_ADDRESS_TITLE = "Selecciona una dirección";
        public const string SEARCH_ADDRESS_PLACEHOLDER = "A qué dirección realizarás el pedido";
        public const string SEARCH = "Buscar";
        public const string NO_ITEMS_FOUND = "SIN RESULTADOS ACTUALES";
        public const string CEMENT_TYPE_TITLE = "Tipo de Cemento";
        public const string PRODUCT_TYPE_TITLE = "Tipo de producto";
        public const string PRESENTATION_TITLE = "Presentación";
        /// <summary>
        /// Holds the same text as STEP_FIVE_QUANTITY, just as PRESENTATION_TITLE matches
        /// STEP_FIVE_PRESENTATION. These are separate constants and must be edited one by one.
        /// </summary>
        public const string QUANTITY_TITLE = "Cantidad";
        public const string ENTER_PLACEHOLDER = "Ingresar";
        public const string ADD_BUTTON = "AGREGAR";
        public const string EDIT_BUTTON = "MODIFICAR";
        public const string SELECT_TITLE = "Seleccionar";
        public const string CONTINUE_BUTTON = "CONTINUAR";
    }
}

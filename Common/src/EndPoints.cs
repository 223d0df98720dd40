/*
 * Collects the relative service paths and one full address the app calls, grouped by feature:
 * address management, scheduling, accounts, products, orders, payments, alerts and complaints. All
 * are compile-time constants, so other assemblies embed the values and see a change only after
 * they are rebuilt.
 */
namespace Common
{
    public class EndPoints
    {
		public const string AddressGetAddressZone = "/api/AddressAutoManagement/GetAddreesZone";
		public const string AddressGetDepartment = "/api/AddressAutoManagement/GetDepartment";
		public const string AddressGetCities = "/api/AddressAutoManagement/SearchCities";
		public const string AddressGetLocations = "/api/AddressAutoManagement/SearchLocatios";
		public const string AddressValidateAddress = "/api/AddressAutoManagement/ValidateAddress";
		public const string AddressCreateAddress = "/api/AddressAutoManagement/AddressCreation";

		public const string GetTransportInfo = "/api/TransportInformation/GetTransportInformationByClient";

		public const string GetOrdersComplementary = "/api/Orders/v0/GetOrdersOldComplementaryFilters";

		public const string GetNextDays = "/api/scheduling/GetNextDays";
		public const string GetActiveSchedules = "/api/Scheduling/GetActiveSchedulesByDate";
		public const string GetAvailableSchedules = "/api/Scheduling/GetAvailabilitySchedulerSegments";
		public const string CheckAvailableSchedules = "/api/Scheduling/CheckAvailabilitySchedulingAsync";
		public const string ConfirmSchedules = "/api/Scheduling/ConfirmCheckAvailabilityScheduler";

		public const string GetAccounts = "/api/AccountInfo/ConsultAccounts";
		public const string GetPurchaseOrderAccounts = "/api/AccountInfo/ConsultAccountsOrdered";

		public const string GetHolidays = "/api/Order/GetHolidays";

		public const string EndPointOriginPromise = "/api/Products/GetOrigenPromesa";
		public const string GetProductsByCategory = "/api/Products/GetProductsByCategory";

		public const string GetAuthorizeNewOrder = "/api/Order/getAutorizeOrder";

		public const string EndPointVehicleGrouping = "/api/Orders/VehicleGrouping";

		public const string ConsultProductPrice = "/api/Products/v0/ConsultProductPrice";
		public const string EndPointCementoExperience = "/api/Qualtrics/QualtricsExperience";
		public const string ValidateShowsSchedule = "/Api/Orders/ValidateIfShowsAgendaButton";

		public const string PayConditions = "/api/AccountInfo/PayConditions";

		/// <summary>
		/// These alert paths, and the complaint paths below, have no leading slash, unlike most
		/// others here, so callers must join them to the base address accordingly.
		/// </summary>
		public const string NoveltyAlertEndpoint = "api/Alert/GetAlertByAcccount";
		public const string GeneralAlertEndpoint = "api/Alert/GetAlertsToDisplayApp";

		/// <summary>
		/// Order endpoints, from lookup and GPS tracking through authorization, modification and
		/// cancellation.
		/// </summary>
		public const string GetInfoOrders = "/api/MobileOrders/GetInfoOrders";
		public const string GetOrdersWithDetails = "/api/Orders/v0/GetOrders";
		public const string GetReferalOrder = "/api/Orders/getReferralOrder";
		public const string GetAuthorizeModifyOrder = "/api/Orders/getAutorizeEditOrder";
		public const string GetPromiseAndPricesToOrder = "/api/CancelModifyOrder/GetPromiseAndPricesToOrder";
		public const string ModifyOrder = "/api/Orders/ModifyOrderCE";
		public const string CancelOrder = "/api/CancelModifyOrder/CancelOrder";
		public const string GetOrderGPS = "/api/Orders/ConsultTramas";

		/// <summary>
		/// Invoice endpoints under the payments controller: one looks up bills, the other fetches
		/// the address of a bill's PDF.
		/// </summary>
		public const string GET_INVOICE_PDF = "/api/Payments/GetBillPdfUrl";
		public const string FIND_INVOICES = "/api/Payments/FindBills";

		/// <summary>
		/// A bare path segment with no slash; the full address on the next line ends with this same
		/// segment.
		/// </summary>
		public const string PAYMENT_STATUS = "payment-status-app";
		public const string URL_HISTORY_PAY_CHECKOUT = "https://portal.example/payment-status-app";

		public const string GetComplaintsHistory = "api/Complaints/GetAllFilteredAsync";
		public const string GetComplaintProducts = "api/Complaints/AllComplaintProduct";
		/// <summary>
		/// Holds a composite-format placeholder, so fill {0} with the product, for example via
		/// string.Format(GetComplaintCategories, product), before sending.
		/// </summary>
		public const string GetComplaintCategories = "api/Complaints/AllComplaintCategory?product={0}";
		/// <summary>
		/// Two placeholders: {0} takes the product and {1} the category, in that order.
		/// </summary>
		public const string GetComplaintSubject = "api/Complaints/AllComplaintSubject?product={0}&category={1}";
		public const string ConfirmNewComplaint = "api/Complaints/InsertNew";

	}
}

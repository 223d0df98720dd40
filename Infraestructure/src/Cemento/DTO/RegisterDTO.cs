/*
 * Holds the data of a new account sign-up: business identity and person type, an owner contact
 * block, an establishment or work-site block and a billing block. Each block repeats the same
 * address, municipality, department, phone, fax, cellphone and email fields under its own prefix.
 */
namespace Infraestructure.Cemento.DTO
{
    public class RegisterDTO
    {
        public string BusinessName { get; set; }
        public string DocumentNumber { get; set; }
        public string PersonType { get; set; }
        public string ManagerOwner { get; set; }
        public string Address { get; set; }
        public string Deparment { get; set; }
        public string Municipality { get; set; }
        public string Phone { get; set; }
        public string Fax { get; set; }
        public string CellPhone { get; set; }
        public string Email { get; set; }
        public string PresaleType { get; set; }
        public string EstablishmentWorkName { get; set; }
        public string EstablishmentWorkAddress { get; set; }
        public string EstablishmentWorkMunicipality { get; set; }
        public string EstablishmentWorkDeparment { get; set; }
        public string EstablishmentWorkPhone { get; set; }
        public string EstablishmentWorkFax { get; set; }
        public string EstablishmentWorkCellphone { get; set; }
        public string EstablishmentWorkEmail { get; set; }
        /// <summary>
        /// PrePaid is the only non-string member; every other value, including phones and the
        /// document images, travels as text.
        /// </summary>
        public bool PrePaid { get; set; }
        public string BillingDocumentType { get; set; }
        public string BillingAddress { get; set; }
        public string BillingMunicipality { get; set; }
        public string BillingDeparment { get; set; }
        public string BillingPhone { get; set; }
        public string BillingFax { get; set; }
        public string BillingCellPhone { get; set; }
        public string BillingEmail { get; set; }
        /// <summary>
        /// ImageDocument and ImageDocument2 carry document images as strings.
        /// </summary>
        public string ImageDocument { get; set; }
        public string ImageDocument2 { get; set; }
    }
}

/*
 * Carries the sold-to and ship-to account codes for an account products lookup, set directly or
 * copied from two account entities.
 */
using Infraestructure.Cemento.Entities;

namespace Infraestructure.Cemento.DTO.Request
{
    public class AccountProductsRequestDTO
    {
        public AccountProductsRequestDTO()
        {
        }
        /// <summary>
        /// Both accounts and their Client values must be non-null, since Trim is called on each;
        /// surrounding spaces are removed, so " 123 " becomes "123".
        /// </summary>
        public AccountProductsRequestDTO(AccountEntity accountParent, AccountEntity account)
        {
            CodigoCliente = accountParent.Client.Trim();
            ShipTo = account.Client.Trim();
        }

        public string CodigoCliente { get; set; }

        public string ShipTo { get; set; }
    }
}

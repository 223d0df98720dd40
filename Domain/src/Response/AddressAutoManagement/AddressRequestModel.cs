/*
 * Wraps a list of raw address strings that are sent together.
 */
using System.Collections.Generic;

namespace Domain.Response.AddressAutoManagement
{
    public class AddressRequestModel
    {
        public List<string> Addresses { get; set; }
    }
}

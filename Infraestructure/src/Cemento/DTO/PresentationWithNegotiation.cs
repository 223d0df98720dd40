/*
 * Extends a presentation-with-quantity with unload, credit and negotiation types plus negotiation
 * text.
 */
using Common.Cemento.Enum;

namespace Infraestructure.Cemento.DTO
{
	public class PresentationWithNegotiation : PresentationWithQuantityDTO
    {
		public UnloadType UnloadType { get; set; }
		public CreditType CreditType { get; set; }
		public NegotiationType NegotiationType { get; set; }
		public string Negotiation { get; set; }
	}
}

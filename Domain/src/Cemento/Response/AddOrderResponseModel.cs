/*
 * Result of adding an order: the new SoNumber, a validity flag and error message, duplicate
 * detection with the existing SoNumber, and an agenda button flag.
 */
using System;

namespace Domain.Cemento.Response
{
    public class AddOrderResponseModel
    {
        public String SoNumber { get; set; }
        public bool IsDuplicateOrder { get; set; }
        public bool IsValid { get; set; }
        public string DuplicateSoNumber { get; set; }

        public string ErrorMessage { get; set; }
        public bool ShowAgendaButton { get; set; }
    }
}

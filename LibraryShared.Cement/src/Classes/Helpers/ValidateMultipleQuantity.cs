using System;
using Domain.Cemento.Models;

namespace LibraryShared.Cement.Classes.Helpers
{
    /// <summary>
    /// Normalises a quantity to the multiple of its presentation (multiplo; empty, non-numeric or 0
    /// counts as 1).
    /// </summary>
    public static class ValidateMultipleQuantity
    {
        /// <summary>
        /// roundedNumber is the largest multiple not above quantity, nor above maxQuantity when it is
        /// given. Example: multiple 10 turns 37 into 30, and into 20 with maxQuantity 25.
        /// </summary>
        public static void ValidateQuantityMultiplier(int quantity, PresentationModel presentation, out int roundedNumber, double maxQuantity = double.MaxValue)
        {
            int.TryParse(presentation?.multiplo, out int multiple);
            if (multiple <= 0)
                multiple = 1;

            var limit = Math.Min(quantity, Math.Max(0, maxQuantity));
            roundedNumber = (int)Math.Floor(limit / multiple) * multiple;
        }
    }
}

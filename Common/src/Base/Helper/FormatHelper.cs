using System.Globalization;

namespace Common.Base.Helper
{
    public static class FormatHelper
    {
        /// <summary>
        /// Price in Colombian pesos without decimals, e.g. 1234567 gives "$ 1.234.567".
        /// </summary>
        public static string FormatPrice(double price)
        {
            return price.ToString("C0", CultureInfo.GetCultureInfo("es-CO"));
        }
    }
}

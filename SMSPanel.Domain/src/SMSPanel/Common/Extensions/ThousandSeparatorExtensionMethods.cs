using System;
using System.Globalization;

namespace SMSPanel.Common.Extensions
{
    /// <summary>
    /// Writes numbers with a comma between each group of three digits, for example 1234567 as
    /// "1,234,567".
    /// </summary>
    public static class ThousandSeparatorExtensionMethods
    {
        /// <summary>
        /// With showDecimals up to two decimal places are kept (12345.5 gives "12,345.5");
        /// without, the value is rounded to a whole number first (12345.5 gives "12,346").
        /// </summary>
        public static string ToThousandSeparated(this decimal value, bool showDecimals = true)
        {
            return showDecimals
                ? value.ToString("#,0.##", CultureInfo.InvariantCulture)
                : Math.Round(value, MidpointRounding.AwayFromZero).ToString("#,0", CultureInfo.InvariantCulture);
        }
    }
}

namespace SMSPanel.Common.Extensions
{
    /// <summary>
    /// Extension form of the mobile-number normalisation in StringExtensionMethods.
    /// </summary>
    public static class MobileNumberExtensionMethods
    {
        /// <summary>
        /// See StringExtensionMethods.FixMobileNumberWithZeroPrefix: "+98912xxxxxxx",
        /// "98912xxxxxxx", "912xxxxxxx" and "0912xxxxxxx" all become "0912xxxxxxx".
        /// </summary>
        public static string FixMobileNumberWithZeroPrefix(this string number)
        {
            return StringExtensionMethods.FixMobileNumberWithZeroPrefix(number);
        }
    }
}

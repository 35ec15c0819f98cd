namespace SMSPanel.Common.Extensions
{
    /// <summary>
    /// Quick-log form for a ready message text.
    /// </summary>
    public static class QuickLogExtensionMethods
    {
        /// <summary>
        /// Writes the text as the subject of one QuickLog entry, with no description.
        /// </summary>
        public static void Log(this string subject)
        {
            QuickLog.Log(subject);
        }
    }
}

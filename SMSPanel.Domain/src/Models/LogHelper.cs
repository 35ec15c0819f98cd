/*
 * Static logging entry point: Save passes exceptions to Helper.LogException, and the verbose flag
 * is shared process-wide.
 */
using System;
using SMSPanel.Domain.Helpers;

namespace SMSPanel.Domain.Models
{
    public static class LogHelper
    {
        public static bool VerboseLogIsActive { get; set; }

        public static void Save(Exception exception)
        {
            Helper.LogException(exception);
        }
    }
}

using System;
using System.Text;

namespace SMSPanel.Common.Extensions
{
    /// <summary>
    /// Text of an exception for logs.
    /// </summary>
    public static class ExceptionExtensionMethods
    {
        /// <summary>
        /// The messages of the exception and of every inner exception, outermost first, one per
        /// line. The inner messages are where database errors such as a deadlock ("Transaction
        /// (Process ID ...") show up. Null gives an empty string.
        /// </summary>
        public static string GetExceptionErrorMessage(this Exception exception)
        {
            var builder = new StringBuilder();
            for (var current = exception; current != null; current = current.InnerException)
            {
                if (builder.Length > 0)
                    builder.AppendLine();
                builder.Append(current.Message);
            }
            return builder.ToString();
        }

        /// <summary>
        /// A full log entry: type, message and stack trace of the exception and each inner
        /// exception, then the calling stack trace the caller hands in (Environment.StackTrace),
        /// which shows where the exception was caught.
        /// </summary>
        public static string ToLogString(this Exception exception, string environmentStackTrace)
        {
            var builder = new StringBuilder();
            var level = 0;
            for (var current = exception; current != null; current = current.InnerException)
            {
                builder.AppendLine(level == 0 ? "Exception:" : "Inner exception " + level + ":");
                builder.AppendLine(current.GetType().FullName + ": " + current.Message);
                if (!string.IsNullOrEmpty(current.StackTrace))
                    builder.AppendLine(current.StackTrace);
                level++;
            }
            if (!string.IsNullOrEmpty(environmentStackTrace))
            {
                builder.AppendLine("Environment stack trace:");
                builder.AppendLine(environmentStackTrace);
            }
            return builder.ToString();
        }
    }
}

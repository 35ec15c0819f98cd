using System;

namespace SMSPanel.Common.Attributes
{
    /// <summary>
    /// Line-number prefixes that belong to an SMS route. CommonHelper.GetSmsRoute picks the route
    /// whose prefix is the longest one the line number starts with.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    public sealed class SmsRoutePrefixAttribute : Attribute
    {
        public SmsRoutePrefixAttribute(params string[] prefixes)
        {
            Prefixes = prefixes ?? new string[0];
        }

        public string[] Prefixes { get; }
    }
}

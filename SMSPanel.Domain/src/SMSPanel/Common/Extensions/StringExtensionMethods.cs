using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using SMSPanel.Common.Enums;

namespace SMSPanel.Common.Extensions
{
    /// <summary>
    /// Conversions and clean-ups of text: numbers, mobile numbers, Persian and Arabic letter forms,
    /// line breaks and id lists.
    /// </summary>
    public static class StringExtensionMethods
    {
        private static readonly Regex MobileNumberPattern =
            new Regex(@"^(?:\+989|00989|0989|989|09|9)(\d{9})$", RegexOptions.Compiled);

        /// <summary>
        /// Parses an int; text that is null, empty or not a whole number gives defaultValue.
        /// </summary>
        public static int ToInt(this string value, int defaultValue = 0)
        {
            int result;
            return int.TryParse(value?.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out result)
                ? result
                : defaultValue;
        }

        /// <summary>
        /// Parses a long; text that is null, empty or not a whole number gives defaultValue.
        /// </summary>
        public static long ToLong(this string value, long defaultValue = 0)
        {
            long result;
            return long.TryParse(value?.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out result)
                ? result
                : defaultValue;
        }

        /// <summary>
        /// Parses a byte; null when the text is no number from 0 to 255.
        /// </summary>
        public static byte? ToNullableByte(this string value)
        {
            byte result;
            return byte.TryParse(value?.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out result)
                ? result
                : (byte?)null;
        }

        /// <summary>
        /// Parses an int; null when the text is no whole number.
        /// </summary>
        public static int? ToNullableInt32(this string value)
        {
            int result;
            return int.TryParse(value?.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out result)
                ? result
                : (int?)null;
        }

        /// <summary>
        /// Brings an Iranian mobile number written as +989..., 00989..., 0989..., 989..., 09... or
        /// 9... followed by nine digits to the form 09 plus nine digits. Spaces and dashes are
        /// dropped and Persian or Arabic digits become Latin first. Text that is no mobile number
        /// comes back trimmed but otherwise unchanged; null stays null.
        /// This is a plain static method, so it can be called by name under
        /// "using static SMSPanel.Common.Extensions.StringExtensionMethods"; the extension form is
        /// MobileNumberExtensionMethods.FixMobileNumberWithZeroPrefix.
        /// </summary>
        public static string FixMobileNumberWithZeroPrefix(string number)
        {
            if (number == null)
                return null;
            var cleaned = ConverNumbersToLatin(number.Trim()).Replace(" ", string.Empty).Replace("-", string.Empty);
            var match = MobileNumberPattern.Match(cleaned);
            return match.Success ? "09" + match.Groups[1].Value : number.Trim();
        }

        /// <summary>
        /// Turns Persian (U+06F0 to U+06F9) and Arabic-Indic (U+0660 to U+0669) digits into Latin
        /// digits; everything else is kept.
        /// </summary>
        public static string ConverNumbersToLatin(this string value)
        {
            if (string.IsNullOrEmpty(value))
                return value;
            var builder = new StringBuilder(value.Length);
            foreach (var c in value)
            {
                if (c >= '\u06F0' && c <= '\u06F9')
                    builder.Append((char)('0' + (c - '\u06F0')));
                else if (c >= '\u0660' && c <= '\u0669')
                    builder.Append((char)('0' + (c - '\u0660')));
                else
                    builder.Append(c);
            }
            return builder.ToString();
        }

        /// <summary>
        /// Writes the Persian letters Yeh (U+06CC) and Keheh (U+06A9) in their Arabic forms, Yeh
        /// (U+064A) and Kaf (U+0643), the forms messages are stored and sent with.
        /// </summary>
        public static string ToArabic(this string value)
        {
            if (string.IsNullOrEmpty(value))
                return value;
            return value.Replace('\u06CC', '\u064A').Replace('\u06A9', '\u0643');
        }

        /// <summary>
        /// The reverse of ToArabic: Arabic Yeh (U+064A) and Kaf (U+0643) become the Persian Yeh
        /// (U+06CC) and Keheh (U+06A9).
        /// </summary>
        public static string ReplacePersianYehKeh(this string value)
        {
            if (string.IsNullOrEmpty(value))
                return value;
            return value.Replace('\u064A', '\u06CC').Replace('\u0643', '\u06A9');
        }

        /// <summary>
        /// Makes every line break a single line feed: "\r\n" and a lone "\r" both become "\n", so
        /// a break counts as one character.
        /// </summary>
        public static string FixCrlf(this string value)
        {
            if (string.IsNullOrEmpty(value))
                return value;
            return value.Replace("\r\n", "\n").Replace('\r', '\n');
        }

        /// <summary>
        /// Cleans a comma-separated list of ids for use in an IN list: items are trimmed, anything
        /// that is not a whole number is dropped, and the rest is joined with commas. Null or empty
        /// gives an empty string.
        /// </summary>
        public static string FixInWhereClauseValues(this string ids)
        {
            if (string.IsNullOrWhiteSpace(ids))
                return string.Empty;
            var items = ids.Split(',')
                .Select(x => x.Trim())
                .Where(x => Regex.IsMatch(x, @"^-?\d+$"));
            return string.Join(",", items);
        }

        /// <summary>
        /// Wraps the text in the quote character, for example "1000" and '\'' give "'1000'". The
        /// text itself is not escaped.
        /// </summary>
        public static string Quoted(this string value, char quote)
        {
            return quote + (value ?? string.Empty) + quote;
        }

        /// <summary>
        /// The route of a sender line number; see CommonHelper.GetSmsRoute.
        /// </summary>
        public static SMSRoutes GetSmsRoute(this string lineNumber)
        {
            return CommonHelper.GetSmsRoute(lineNumber);
        }
    }
}

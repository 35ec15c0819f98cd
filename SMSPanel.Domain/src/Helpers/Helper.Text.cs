using SMSPanel.Common;
using SMSPanel.Common.Enums;
using SMSPanel.Domain.Entities;
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace SMSPanel.Domain.Helpers
{
    public static partial class Helper
    {
        /// <summary>
        /// Characters that a search text may not carry into the list procedures: quotes and the
        /// statement separator, and the LIKE pattern characters % [ ] that would change what the
        /// search matches.
        /// </summary>
        private static readonly char[] InvalidSearchChars = { '\'', '"', '`', ';', '%', '[', ']', '\\', '<', '>' };

        /// <summary>
        /// Cleans a search text before it goes to a list procedure: drops the characters above,
        /// control characters and SQL comment marks ("--", "/*", "*/"), and trims. For example
        /// "ali'; --" becomes "ali".
        /// </summary>
        public static string RemoveInvalidChar(this string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }

            var builder = new StringBuilder(text.Length);
            foreach (var c in text)
            {
                if (Array.IndexOf(InvalidSearchChars, c) < 0 && !char.IsControl(c))
                {
                    builder.Append(c);
                }
            }

            var result = builder.ToString();
            // Removing one mark can join two halves into a new one ("-/**/-"), so repeat until none
            // is left.
            string previous;
            do
            {
                previous = result;
                result = result.Replace("--", string.Empty).Replace("/*", string.Empty).Replace("*/", string.Empty);
            }
            while (result != previous);

            return result.Trim();
        }

        /// <summary>
        /// The opt-out footer ("لغو11", also with Persian or Arabic digits or a space before the
        /// number) together with the white space before it.
        /// </summary>
        private static readonly Regex OffWordRegex = new Regex(@"\s*لغو\s*(11|۱۱|١١)", RegexOptions.Compiled);

        /// <summary>
        /// Removes every opt-out footer from the text, so that callers can append exactly one:
        /// "سلام\nلغو11" becomes "سلام". Null gives an empty string.
        /// </summary>
        public static string RemoveOffWords(string content)
        {
            if (string.IsNullOrEmpty(content))
            {
                return string.Empty;
            }

            return OffWordRegex.Replace(content, string.Empty).TrimEnd();
        }

        /// <summary>
        /// Language, page count and length of a message as sent from the given sender. The page
        /// count depends on the sender's line, so the SIM-card page count (the "SimCard" line) is
        /// worked out beside it.
        /// </summary>
        public static SMSParts ParseSms(string content, string senderNumber)
        {
            var text = content ?? string.Empty;
            var sender = senderNumber ?? string.Empty;

            var parts = new SMSParts(CommonHelper.GetSmsPageCount(text, sender), CommonHelper.GetSmsLang(text), text.Length);
            parts.SimCardPageCount = CommonHelper.GetSmsPageCount(text, "SimCard");
            return parts;
        }

        /// <summary>
        /// Separators between numbers in a typed or pasted list: comma (Latin and Persian),
        /// semicolon, space, tab and line breaks.
        /// </summary>
        private static readonly char[] NumberSeparators = { ',', '،', ';', ' ', '\t', '\r', '\n' };

        /// <summary>
        /// Splits a list of mobile numbers and writes each one in the national form with a leading
        /// zero: Persian or Arabic digits become Latin, dashes and brackets go, and the +98, 0098 and
        /// 98 country prefixes become 0. "+98912-123-4567, ۹۱۲۱۲۳۴۵۶۸" gives "09121234567" and
        /// "09121234568". A space separates numbers, so it may not stand inside one. Order and repeats are kept; empty items are left out.
        /// EFSMSLineRepository passes sender LINE numbers here too, so only an item that comes out as a
        /// mobile number of a known operator is rewritten; any other item (the line "9998123456", the
        /// named line "SimCard") is kept as written, trimmed.
        /// </summary>
        public static IEnumerable<string> FormatDirectNumber(this string mobileNumbers)
        {
            var result = new List<string>();
            if (string.IsNullOrWhiteSpace(mobileNumbers))
            {
                return result;
            }

            foreach (var item in mobileNumbers.Split(NumberSeparators, StringSplitOptions.RemoveEmptyEntries))
            {
                var number = FormatMobileNumber(item);
                if (CommonHelper.GetOperatorType(number, false) == OperatorType.Unknown) number = item.Trim();
                if (number.Length > 0)
                {
                    result.Add(number);
                }
            }

            return result;
        }

        private static string FormatMobileNumber(string raw)
        {
            var builder = new StringBuilder(raw.Length);
            foreach (var c in raw.Trim())
            {
                if (c >= '۰' && c <= '۹')
                {
                    builder.Append((char)('0' + (c - '۰')));
                }
                else if (c >= '٠' && c <= '٩')
                {
                    builder.Append((char)('0' + (c - '٠')));
                }
                else if (char.IsDigit(c) || (c == '+' && builder.Length == 0))
                {
                    builder.Append(c);
                }
            }

            var number = builder.ToString();
            if (number.StartsWith("+98"))
            {
                number = "0" + number.Substring(3);
            }
            else if (number.StartsWith("0098"))
            {
                number = "0" + number.Substring(4);
            }
            else if (number.StartsWith("98") && number.Length == 12)
            {
                number = "0" + number.Substring(2);
            }
            else if (number.StartsWith("9") && number.Length == 10)
            {
                number = "0" + number;
            }

            return number.TrimStart('+');
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Serialization;
using SMSPanel.Common.Attributes;
using SMSPanel.Common.Enums;
using SMSPanel.Common.Extensions;

namespace SMSPanel.Common
{
    /// <summary>
    /// Rules shared by the domain and the service: the route of a sender line, the operator of a
    /// mobile number, the language and page count of a message text, and a few conversions.
    /// </summary>
    public static class CommonHelper
    {
        /// <summary>
        /// Characters of the GSM 03.38 default alphabet; each takes one of a message's 7-bit
        /// character slots.
        /// </summary>
        private const string GsmBasicCharacters =
            "@£$¥èéùìòÇ\nØø\rÅåΔ_ΦΓΛΩΠΨΣΘΞÆæßÉ !\"#¤%&'()*+,-./0123456789:;<=>?" +
            "¡ABCDEFGHIJKLMNOPQRSTUVWXYZÄÖÑÜ§¿abcdefghijklmnopqrstuvwxyzäöñüà";

        /// <summary>
        /// Characters of the GSM extension table; each takes two slots (escape plus character).
        /// </summary>
        private const string GsmExtensionCharacters = "\f^{}\\[~]|€";

        /// <summary>
        /// Operator prefixes of Iranian mobile numbers in 09 form (the first four digits):
        /// 0910 to 0919 and 0990 to 0994 are Hamrah Aval (MCI), 0901 to 0905, 0930, 0933 and 0935
        /// to 0939 and 0941 are Irancell (MTN), and 0920 to 0922 are Rightel.
        /// </summary>
        private static readonly Dictionary<string, OperatorType> OperatorPrefixes = BuildOperatorPrefixes();

        private static readonly Lazy<List<KeyValuePair<string, SMSRoutes>>> RoutePrefixes =
            new Lazy<List<KeyValuePair<string, SMSRoutes>>>(BuildRoutePrefixes);

        private static readonly Lazy<Dictionary<string, SMSRoutes>> RouteLineNames =
            new Lazy<Dictionary<string, SMSRoutes>>(BuildRouteLineNames);

        /// <summary>
        /// The route a sender line number belongs to, found from the number alone. A number equal
        /// to a route's line name (GetName, for example "SimCard", or a member name such as
        /// "TemporarySimCard") gives that route, ignoring case. Otherwise the route whose
        /// SmsRoutePrefix is the longest prefix of the number is taken, so "50001..." is Rpg5000,
        /// "50002..." SLS, any other "5000..." Armaghan, "1000..." Rahyab, "3000..." Magfa and
        /// "9998..." ArianTell. Null, empty or unmatched numbers give SMSRoutes.None.
        /// </summary>
        public static SMSRoutes GetSmsRoute(string lineNumber)
        {
            if (string.IsNullOrWhiteSpace(lineNumber))
                return SMSRoutes.None;

            var number = lineNumber.Trim();
            SMSRoutes route;
            if (RouteLineNames.Value.TryGetValue(number, out route))
                return route;

            number = number.ConverNumbersToLatin();
            foreach (var prefix in RoutePrefixes.Value)
            {
                if (number.StartsWith(prefix.Key, StringComparison.Ordinal))
                    return prefix.Value;
            }
            return SMSRoutes.None;
        }

        /// <summary>
        /// The operator of a mobile number from its prefix. With normalize (the default) the
        /// number is first brought to the 09 form, so "+98912...", "98912..." and "912..." work
        /// as well; with normalize false it has to be in the 09 form already. A number that is not
        /// eleven digits in that form, or whose prefix no operator owns, gives OperatorType.Unknown.
        /// </summary>
        public static OperatorType GetOperatorType(string mobile, bool normalize = true)
        {
            if (string.IsNullOrWhiteSpace(mobile))
                return OperatorType.Unknown;

            var number = normalize ? StringExtensionMethods.FixMobileNumberWithZeroPrefix(mobile) : mobile.Trim();
            if (number.Length != 11 || !number.StartsWith("09") || !number.All(char.IsDigit))
                return OperatorType.Unknown;

            OperatorType operatorType;
            return OperatorPrefixes.TryGetValue(number.Substring(0, 4), out operatorType)
                ? operatorType
                : OperatorType.Unknown;
        }

        /// <summary>
        /// Counts the numbers of each operator (Hamrah Aval into mci, Irancell into mtn, Rightel
        /// into rightel). Numbers of no known operator, null or empty entries are not counted, and
        /// repeated numbers count each time. A null list gives zeros.
        /// </summary>
        public static void CalcOperatorNumbersCount(IEnumerable<string> numbers, out int mci, out int mtn, out int rightel)
        {
            mci = 0;
            mtn = 0;
            rightel = 0;
            if (numbers == null)
                return;

            foreach (var number in numbers)
            {
                switch (GetOperatorType(number))
                {
                    case OperatorType.Mci:
                        mci++;
                        break;
                    case OperatorType.Mtn:
                        mtn++;
                        break;
                    case OperatorType.Rightel:
                        rightel++;
                        break;
                }
            }
        }

        /// <summary>
        /// EN when every character of the text is in the GSM 7-bit alphabet (basic or extension
        /// table), so the message goes out in 7-bit encoding; FA as soon as one character is not,
        /// for example a Persian letter, since the message then has to be sent as UCS-2. Null or
        /// empty text is EN.
        /// </summary>
        public static SMSLang GetSmsLang(string text)
        {
            if (string.IsNullOrEmpty(text))
                return SMSLang.EN;
            return text.All(IsGsmCharacter) ? SMSLang.EN : SMSLang.FA;
        }

        /// <summary>
        /// Number of SMS pages (parts) the text takes. GSM 7-bit text (see GetSmsLang) fits 160
        /// characters in one page and 153 per page when split, characters of the extension table
        /// counting twice; UCS-2 text fits 70 characters in one page and 67 per page when split.
        /// For example 160 Latin characters are 1 page and 161 are 2; 70 Persian characters are 1
        /// page, 71 are 2 and 135 are 3. Null or empty text is 0 pages. pricePerPage is the sender
        /// line (or route name) the pages are priced for; the same page rules apply to every line.
        /// </summary>
        public static int GetSmsPageCount(string content, string pricePerPage)
        {
            if (string.IsNullOrEmpty(content))
                return 0;

            if (GetSmsLang(content) == SMSLang.EN)
            {
                int length = content.Sum(c => GsmExtensionCharacters.IndexOf(c) >= 0 ? 2 : 1);
                return length <= 160 ? 1 : (length + 152) / 153;
            }

            int ucs2Length = content.Length;
            return ucs2Length <= 70 ? 1 : (ucs2Length + 66) / 67;
        }

        /// <summary>
        /// The messages of the exception and its inner exceptions; see
        /// ExceptionExtensionMethods.GetExceptionErrorMessage.
        /// </summary>
        public static string GetExceptionErrorMessage(Exception exception)
        {
            return exception.GetExceptionErrorMessage();
        }

        /// <summary>
        /// Reads an XML document into T with XmlSerializer; the root element has to match T's XML
        /// mapping. Invalid XML throws InvalidOperationException.
        /// </summary>
        public static T DeserializeXml<T>(string xml)
        {
            var serializer = new XmlSerializer(typeof(T));
            using (var reader = new StringReader(xml ?? string.Empty))
            {
                return (T)serializer.Deserialize(reader);
            }
        }

        /// <summary>
        /// Hashes a password the way the ASP.NET membership store keeps it (hashed format): the
        /// base64-decoded salt followed by the UTF-16 bytes of the password, hashed with SHA1 and
        /// written as base64. The result is compared with the stored password.
        /// </summary>
        public static string EncodePassword(string password, string salt)
        {
            byte[] passwordBytes = Encoding.Unicode.GetBytes(password ?? string.Empty);
            byte[] saltBytes = Convert.FromBase64String(salt ?? string.Empty);
            byte[] all = new byte[saltBytes.Length + passwordBytes.Length];
            Buffer.BlockCopy(saltBytes, 0, all, 0, saltBytes.Length);
            Buffer.BlockCopy(passwordBytes, 0, all, saltBytes.Length, passwordBytes.Length);
            using (var sha1 = SHA1.Create())
            {
                return Convert.ToBase64String(sha1.ComputeHash(all));
            }
        }

        private static bool IsGsmCharacter(char c)
        {
            return GsmBasicCharacters.IndexOf(c) >= 0 || GsmExtensionCharacters.IndexOf(c) >= 0;
        }

        private static Dictionary<string, OperatorType> BuildOperatorPrefixes()
        {
            var prefixes = new Dictionary<string, OperatorType>();
            for (int i = 0; i <= 9; i++)
                prefixes["091" + i] = OperatorType.Mci;
            for (int i = 0; i <= 4; i++)
                prefixes["099" + i] = OperatorType.Mci;
            for (int i = 1; i <= 5; i++)
                prefixes["090" + i] = OperatorType.Mtn;
            prefixes["0930"] = OperatorType.Mtn;
            prefixes["0933"] = OperatorType.Mtn;
            for (int i = 5; i <= 9; i++)
                prefixes["093" + i] = OperatorType.Mtn;
            prefixes["0941"] = OperatorType.Mtn;
            for (int i = 0; i <= 2; i++)
                prefixes["092" + i] = OperatorType.Rightel;
            return prefixes;
        }

        /// <summary>
        /// Every SmsRoutePrefix of SMSRoutes, longest first.
        /// </summary>
        private static List<KeyValuePair<string, SMSRoutes>> BuildRoutePrefixes()
        {
            return typeof(SMSRoutes).GetFields(BindingFlags.Public | BindingFlags.Static)
                .SelectMany(f =>
                {
                    var attribute = f.GetCustomAttribute<SmsRoutePrefixAttribute>(false);
                    var route = (SMSRoutes)f.GetValue(null);
                    return attribute == null
                        ? Enumerable.Empty<KeyValuePair<string, SMSRoutes>>()
                        : attribute.Prefixes.Select(p => new KeyValuePair<string, SMSRoutes>(p, route));
                })
                .OrderByDescending(p => p.Key.Length)
                .ToList();
        }

        /// <summary>
        /// Line names of the routes: each member's GetName and its member name, ignoring case.
        /// None and its spellings are left out, so they are never matched by name.
        /// </summary>
        private static Dictionary<string, SMSRoutes> BuildRouteLineNames()
        {
            var names = new Dictionary<string, SMSRoutes>(StringComparer.OrdinalIgnoreCase);
            foreach (var field in typeof(SMSRoutes).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                var route = (SMSRoutes)field.GetValue(null);
                if (route == SMSRoutes.None)
                    continue;
                var lineName = route.GetName();
                if (!names.ContainsKey(lineName))
                    names.Add(lineName, route);
                if (!names.ContainsKey(field.Name))
                    names.Add(field.Name, route);
            }
            return names;
        }
    }
}

// Stand-in for System.Web.Helpers.Json (ASP.NET Web Pages helpers, System.Web.Helpers.dll), of which the
// code uses only Json.Decode. Decoding is handed on to Newtonsoft.Json. SMSPanel.Service's CapitalsMapInfo
// reads the result as dynamic: objects by indexer (a missing name reads as null), arrays by Length and
// index, and the values themselves as plain strings and numbers.
using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace System.Web.Helpers
{
    public static class Json
    {
        /// <summary>
        /// Parses value as JSON. An object comes back as a DynamicJsonObject, an array as object[],
        /// a string as string (dates are not converted), a whole number as int (long when it does not
        /// fit), a fraction as decimal, true/false as bool and null as null.
        /// </summary>
        public static dynamic Decode(string value)
        {
            using (var reader = new JsonTextReader(new StringReader(value))
            {
                DateParseHandling = DateParseHandling.None,
                FloatParseHandling = FloatParseHandling.Decimal
            })
            {
                return ToPlain(JToken.ReadFrom(reader));
            }
        }

        private static object ToPlain(JToken token)
        {
            switch (token.Type)
            {
                case JTokenType.Object:
                    return new DynamicJsonObject(((JObject)token).Properties()
                        .ToDictionary(p => p.Name, p => ToPlain(p.Value)));
                case JTokenType.Array:
                    return ((JArray)token).Select(ToPlain).ToArray();
                case JTokenType.Integer:
                    var number = ((JValue)token).Value;
                    if (number is long l && l >= int.MinValue && l <= int.MaxValue)
                        return (int)l;
                    return number;
                case JTokenType.Null:
                case JTokenType.Undefined:
                    return null;
                default:
                    return ((JValue)token).Value;
            }
        }
    }
}

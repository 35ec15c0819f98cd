using System.Linq;
using System.Web;

namespace SMSPanel.Common.Extensions
{
    public static class HttpRequestExtensionMethods
    {
        /// <summary>
        /// The client's address: the first address of an X-Forwarded-For header when a proxy set
        /// one, otherwise the address the connection came from. A null request gives null.
        /// </summary>
        public static string GetIp(this HttpRequest request)
        {
            if (request == null)
                return null;
            var forwardedFor = request.ServerVariables["HTTP_X_FORWARDED_FOR"];
            if (!string.IsNullOrWhiteSpace(forwardedFor))
            {
                var first = forwardedFor.Split(',').Select(x => x.Trim()).FirstOrDefault(x => x.Length > 0);
                if (first != null)
                    return first;
            }
            return request.UserHostAddress;
        }
    }
}

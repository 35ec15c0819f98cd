/*
 * Asks a SOAP SMS service for the real statuses of the given message ids, optionally through a
 * proxy with its own credentials, and returns the service's int array as is.
 */
using System.Net;

namespace SMSPanel.Domain.Helpers
{
    public class GetRealMessageStatusesSample
    {
        public int[] GetRealMessageStatuses(bool useProxy, string proxyAddress, string proxyUsername, string proxyPassword, string username, string password, long[] messageIds)
        {
            var smsSoapService = new com.magfa.sms.SoapSmsQueuableImplementationService();
            if (useProxy)
            {
                var proxyObj = new WebProxy(proxyAddress) { Credentials = new NetworkCredential(proxyUsername, proxyPassword) };
                smsSoapService.Proxy = proxyObj;
            }

            smsSoapService.Credentials = new NetworkCredential(username, password);
            // PreAuthenticate sends the credentials with the first request instead of waiting for
            // an authentication challenge.
            smsSoapService.PreAuthenticate = true;

            return smsSoapService.getRealMessageStatuses(messageIds);
        }
    }
}

/*
 * Asks a SOAP SMS service for the remaining credit of an account and returns the float it gives
 * back unchanged. Before the call, the client can be routed through an authenticated web proxy and
 * is given the account credentials.
 */
using System.Net;
using SMSPanel.Domain.com.magfa.sms;

namespace SMSPanel.Domain.Helpers
{
    class GetCreditSample
    {
        public float GetCredit(bool useProxy, string proxyAddress, string proxyUsername, string proxyPassword, string username, string password, string domain)
        {
            var magfa_SendSMS = new SoapSmsQueuableImplementationService();

            if (useProxy)
            {
                var myProxy = new WebProxy(proxyAddress) {Credentials = new NetworkCredential(proxyUsername, proxyPassword)};
                magfa_SendSMS.Proxy = myProxy;
            }
           
            magfa_SendSMS.Credentials = new NetworkCredential(username, password);
            // PreAuthenticate sends the credentials with the first request instead of waiting for
            // an authentication challenge.
            magfa_SendSMS.PreAuthenticate = true;
            float creditFloat = magfa_SendSMS.getCredit((domain));


            return creditFloat;
        }
    }
}

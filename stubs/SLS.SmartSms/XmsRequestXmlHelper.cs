// Stand-in for SLS.SmartSms.Samples.Logic.XmsRequestXmlHelper from the SLS carrier's client library (not
// served by any package registry): writes an XmsRequestEntity as the XML text that Sms.SmsSoapClient's
// XmsRequest operation carries. The envelope's element names are this stand-in's own; the carrier's
// specification is not part of this repository.
using System.Xml.Linq;

namespace SLS.SmartSms.Samples.Logic
{
    public static class XmsRequestXmlHelper
    {
        /// <summary>
        /// Gives &lt;xmsrequest&gt; with userid, password and action elements followed by the entity's body
        /// element. Values are XML-escaped.
        /// </summary>
        public static string CreateRequest(XmsRequestEntity request)
        {
            return new XElement("xmsrequest",
                new XElement("userid", request.UserId),
                new XElement("password", request.Password),
                new XElement("action", request.Action),
                XElement.Parse(request.Body)
            ).ToString(SaveOptions.DisableFormatting);
        }
    }
}

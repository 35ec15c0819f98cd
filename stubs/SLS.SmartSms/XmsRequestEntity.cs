// Stand-in for SLS.SmartSms.Samples.Logic.XmsRequestEntity from the SLS carrier's client library (not
// served by any package registry): one XMS request, the account, the action to run and its XML body.
// SMSPanel.Service's AuthenticationSlsNumber fills it and checks IsValid before sending.
using System.Xml;
using System.Xml.Linq;

namespace SLS.SmartSms.Samples.Logic
{
    public class XmsRequestEntity
    {
        public int UserId { get; set; }

        public string Password { get; set; }

        public string Action { get; set; }

        /// <summary>
        /// XML text of the request body, rooted at a body element.
        /// </summary>
        public string Body { get; set; }

        /// <summary>
        /// True when the account and action are given and Body is XML rooted at a body element.
        /// </summary>
        public bool IsValid()
        {
            if (UserId <= 0 || string.IsNullOrEmpty(Password) || string.IsNullOrWhiteSpace(Action) ||
                string.IsNullOrWhiteSpace(Body))
                return false;
            try
            {
                return XElement.Parse(Body).Name.LocalName == "body";
            }
            catch (XmlException)
            {
                return false;
            }
        }
    }
}

// Stand-in for SLS.SmartSms.Samples.Logic.XmsResponseXmlHelper from the SLS carrier's client library (not
// served by any package registry): reads the XML text that the XmsRequest operation returns. The callers'
// response models are rooted at the reply's body element (XmlRoot "body"); the code and description
// names used for a refusal are this stand-in's own.
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace SLS.SmartSms.Samples.Logic
{
    public static class XmsResponseXmlHelper
    {
        /// <summary>
        /// Deserializes the reply's body element as T. A reply whose code (element or attribute of the
        /// root) is not 0, or that has no body element, throws XmsResponseException with that code and
        /// the reply's description.
        /// </summary>
        public static T ParseData<T>(string response)
        {
            var root = XElement.Parse(response);

            var codeText = ReadValue(root, "code");
            var description = ReadValue(root, "description");
            int code = 0;
            if (!string.IsNullOrWhiteSpace(codeText) && (!int.TryParse(codeText.Trim(), out code) || code != 0))
                throw new XmsResponseException(code, string.IsNullOrEmpty(description) ? codeText : description);

            var body = root.DescendantsAndSelf().FirstOrDefault(e => e.Name.LocalName == "body");
            if (body == null)
                throw new XmsResponseException(code, "XMS reply has no body: " + description);

            var serializer = new XmlSerializer(typeof(T));
            using (var reader = new StringReader(body.ToString()))
            {
                return (T)serializer.Deserialize(reader);
            }
        }

        private static string ReadValue(XElement root, string name)
        {
            var attribute = root.Attributes().FirstOrDefault(a => a.Name.LocalName == name);
            if (attribute != null)
                return attribute.Value;
            var element = root.Elements().FirstOrDefault(e => e.Name.LocalName == name);
            return element?.Value;
        }
    }
}

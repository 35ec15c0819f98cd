/*
 * Sends number-registration and registration-status requests to an SMS web service and turns its
 * XML replies into typed models. Register picks a personal or a legal XML body by IsPersonal. It
 * wraps that body with the user's credentials and an action name in an XmsRequestEntity,
 * serializes it with XmsRequestXmlHelper, posts it through the SOAP client in XmsRequest, and
 * parses the reply with XmsResponseXmlHelper. CheckRegisterStatus follows the same path with a
 * one-field condition body. Failures in the request and parse steps are caught and reported
 * through the errorCode and errorMessage out parameters, and the method then returns null.
 */
using SLS.SmartSms.Samples.Logic;
using System;
using System.Xml.Linq;
using System.Xml.Serialization;
using SMSPanel.Common;

namespace SMSPanel.Service.Concrete
{
    #region RequestModel

    /// <summary>
    /// Input for Register; IsPersonal chooses which body builder reads it, and only the legal body
    /// writes Company, CompanyType, CompanyIdentificationNo and CompanyRegisterNumber.
    /// </summary>
    public class AuthenticationSlsNumberRequestModel
    {
        public string Number { get; set; }
        public string Firstname { get; set; }
        public string Lastname { get; set; }
        public string Mobile { get; set; }
        public string IdentificationNo { get; set; }
        public string Tel { get; set; }
        public string Address { get; set; }
        public string Postalcode { get; set; }
        public bool IsPersonal { get; set; }
        public int IdentificationType { get; set; }
        public string Province { get; set; }
        public bool Iranian { get; set; }
        public string BirthDate { get; set; }
        public string Nationality { get; set; }
        public int Gender { get; set; }
        public string FatherName { get; set; }
        public string CertificateNo { get; set; }
        public string BirthPlace { get; set; }
        public string Company { get; set; }
        /// <summary>
        /// A null CompanyType is written as an empty companyType element, because ToString on a
        /// Nullable without a value returns an empty string.
        /// </summary>
        public int? CompanyType { get; set; }
        public string CompanyIdentificationNo { get; set; }
        public string CompanyRegisterNumber { get; set; }
    }

    #endregion

    #region ResponseModel
    /// <summary>
    /// Read from the reply's body element, with both child elements kept as plain strings.
    /// </summary>
    [XmlRoot(ElementName = "body")]
    public class AuthenticationSlsNumberResponseModel
    {
        [XmlElement("verifynumbers")]
        public string Verifynumbers { get; set; }

        [XmlElement("verifycode")]
        public string Verifycode { get; set; }
    }

    /// <summary>
    /// Read from the attributes of the r element; Mobile, Number and VerifyCode are typed as long,
    /// so a leading zero, as in 0912, is not kept.
    /// </summary>
    public class CheckStatusAuthenticationSlsInfo
    {
        [XmlAttribute("id")]
        public long Id { get; set; }

        [XmlAttribute("userid")]
        public int UserId { get; set; }

        [XmlAttribute("mobile")]
        public long Mobile { get; set; }

        [XmlAttribute("number")]
        public long Number { get; set; }

        [XmlAttribute("verifyCode")]
        public long VerifyCode { get; set; }

        [XmlAttribute("isaccepted")]
        public bool IsAccepted { get; set; }

        [XmlAttribute("createdateshamsi")]
        public string Createdateshamsi { get; set; }

        [XmlAttribute("status")]
        public string Status { get; set; }

        [XmlAttribute("message")]
        public string Message { get; set; }
    }

    /// <summary>
    /// StatusInfo holds one r element, unlike the array of r elements in the blacklist model.
    /// </summary>
    [XmlRoot(ElementName = "body")]
    public class CheckStatusAuthenticationSlsResponseModel
    {
        [XmlElement("r")]
        public CheckStatusAuthenticationSlsInfo StatusInfo { get; set; }
    }
    #endregion

    public static class AuthenticationSlsNumber
    {
        public static AuthenticationSlsNumberResponseModel Register(int userId, string password, AuthenticationSlsNumberRequestModel requestModel, out int errorCode, out string errorMessage)
        {
            // The out parameters start at 0 and empty, so a request that never reaches the service
            // still reports success codes.
            errorCode = 0;
            errorMessage = string.Empty;

            // Example: IsPersonal true gives a body with ispersonal 1 and no company elements;
            // false gives ispersonal 0 plus the company elements.
            string body = requestModel.IsPersonal ? GetBodyForPersonal(requestModel) : GetBodyForLegal(requestModel);
            var requestObiect = new XmsRequestEntity
            {
                UserId = userId,
                Password = password,
                Action = "whoisnumber_v3",
                Body = body
            };

            AuthenticationSlsNumberResponseModel response = null;
            // When the entity fails IsValid, the call is skipped and null is returned with
            // errorCode still 0.
            if (requestObiect.IsValid())
            {
                try
                {
                    string result = XmsRequest(XmsRequestXmlHelper.CreateRequest(requestObiect));
                    response = XmsResponseXmlHelper.ParseData<AuthenticationSlsNumberResponseModel>(result);
                }
                catch (Exception ex)
                {
                    var xmsEx = ex as XmsResponseException;
                    // An XmsResponseException supplies the service's own code and description; any
                    // other exception becomes code 1 with that exception's message.
                    errorCode = xmsEx != null ? xmsEx.Code : 1;
                    errorMessage = xmsEx != null ? xmsEx.Description : ex.Message;
                }
            }
            return response;
        }

        private static string GetBodyForLegal(AuthenticationSlsNumberRequestModel requestModel)
        {
            // The legal body has the personal elements plus company name, register number, type
            // and identification number; cotel takes the same Tel value as tel, and
            // coIdentificationType is the fixed string 5.
            return new XElement("body",
            new XElement("numbers", new XElement("n", requestModel.Number)),
            new XElement("ispersonal", 0),
            new XElement("firstname", requestModel.Firstname),
            new XElement("lastname", requestModel.Lastname),
            new XElement("mobile", requestModel.Mobile),
            new XElement("tel", requestModel.Tel),
            new XElement("address", requestModel.Address),
            new XElement("coname", requestModel.Company),
            new XElement("coregisternumber", requestModel.CompanyRegisterNumber),
            new XElement("cotel", requestModel.Tel),
            new XElement("postalcode", requestModel.Postalcode),
            new XElement("identificationType", requestModel.IdentificationType),
            new XElement("identificationNo", requestModel.IdentificationNo),
            new XElement("province", requestModel.Province),
            new XElement("iranian", requestModel.Iranian ? "1" : "0"),
            new XElement("companyType", requestModel.CompanyType.ToString()),
            new XElement("birthDate", requestModel.BirthDate),
            new XElement("nationality", requestModel.Nationality),
            new XElement("gender", requestModel.Gender.ToString()),
            new XElement("fatherName", requestModel.FatherName),
            new XElement("certificateNo", requestModel.CertificateNo),
            new XElement("birthPlace", requestModel.BirthPlace),
            new XElement("coIdentificationType", "5"),
            new XElement("coIdentificationNo", requestModel.CompanyIdentificationNo)
            ).ToString();
        }

        /// <summary>
        /// A null property still produces an element, because XElement with null content is written
        /// as an empty element.
        /// </summary>
        private static string GetBodyForPersonal(AuthenticationSlsNumberRequestModel requestModel)
        {
            return new XElement("body",
                    new XElement("numbers", new XElement("n", requestModel.Number)),
                    new XElement("ispersonal", 1),
                    new XElement("firstname", requestModel.Firstname),
                    new XElement("lastname", requestModel.Lastname),
                    new XElement("mobile", requestModel.Mobile),
                    new XElement("tel", requestModel.Tel),
                    new XElement("address", requestModel.Address),
                    new XElement("postalcode", requestModel.Postalcode),
                    new XElement("identificationType", requestModel.IdentificationType),
                    new XElement("identificationNo", requestModel.IdentificationNo),
                    new XElement("province", requestModel.Province),
                    new XElement("iranian", requestModel.Iranian ? "1" : "0"),
                    new XElement("birthDate", requestModel.BirthDate),
                    new XElement("nationality", requestModel.Nationality),
                    new XElement("gender", requestModel.Gender.ToString()),
                    new XElement("fatherName", requestModel.FatherName),
                    new XElement("certificateNo", requestModel.CertificateNo),
                    new XElement("birthPlace", requestModel.BirthPlace)
                ).ToString();
        }

        /// <summary>
        /// Creates a new SOAP client on each call; on failure the client is closed and throw
        /// rethrows the original exception with its stack trace, while client?. covers a
        /// constructor that threw before assignment.
        /// </summary>
        private static string XmsRequest(string requestData)
        {
            SLS.SmartSms.Samples.Logic.Sms.SmsSoapClient client = null;
            try
            {
                client = new SLS.SmartSms.Samples.Logic.Sms.SmsSoapClient();
                return Convert.ToString(client.XmsRequest(requestData));
            }
            catch (Exception)
            {
                client?.Close();
                throw;
            }
        }
        public static CheckStatusAuthenticationSlsResponseModel CheckRegisterStatus(int userId, string password, string senderNumber, out int errorCode, out string errorMessage)
        {
            errorCode = 0;
            errorMessage = string.Empty;

            // Produces a body element holding condition, which holds number with senderNumber as
            // its text.
            var body = new XElement("body", new XElement("condition", new XElement("number", senderNumber))).ToString();
            var requestObiect = new XmsRequestEntity
            {
                UserId = userId,
                Password = password,
                Action = "checkwhoisresult",
                Body = body
            };

            CheckStatusAuthenticationSlsResponseModel response = null;
            // Unlike Register, an invalid entity returns here before the try, again with errorCode
            // 0.
            if (!requestObiect.IsValid())
                return null;

            try
            {
                string result = XmsRequest(XmsRequestXmlHelper.CreateRequest(requestObiect));
                response = XmsResponseXmlHelper.ParseData<CheckStatusAuthenticationSlsResponseModel>(result);
            }
            catch (Exception ex)
            {
                try
                {
                    // Each failure is logged with its full text before the error fields are set.
                    QuickLog.Log("SlsCheckRegisterStatus-error", ex.ToString(), "");
                    // The casts throw for any exception that is not an XmsResponseException, and
                    // the inner catch then leaves errorCode 1 and errorMessage empty.
                    errorCode = ((XmsResponseException)ex).Code;
                    errorMessage = ((XmsResponseException)ex).Description;
                }
                catch
                {
                    errorCode = 1;
                }
            }
            return response;
        }


    }
}

namespace SMSPanel.Domain.com.magfa.sms {
    using System.Configuration;
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// Client of the Magfa SOAP service (rpc/encoded). The service address is read from the
    /// application configuration, appSettings key
    /// "SMSPanel_Domain_com_magfa_sms_SoapSmsQueuableImplementationService".
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="TSOAPSoapBinding", Namespace="urn:SOAPSmsQueue")]
    public partial class SoapSmsQueuableImplementationService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        public SoapSmsQueuableImplementationService() {
            this.Url = ConfigurationManager.AppSettings["SMSPanel_Domain_com_magfa_sms_SoapSmsQueuableImplementationService"];
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:SOAPSmsQueue", ResponseNamespace="urn:SOAPSmsQueue")]
        [return: System.Xml.Serialization.SoapElementAttribute("getCreditReturn")]
        public float getCredit(string domain) {
            object[] results = this.Invoke("getCredit", new object[] {
                        domain});
            return ((float)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:SOAPSmsQueue", ResponseNamespace="urn:SOAPSmsQueue")]
        [return: System.Xml.Serialization.SoapElementAttribute("getRealMessageStatusesReturn")]
        public int[] getRealMessageStatuses(long[] messagesId) {
            object[] results = this.Invoke("getRealMessageStatuses", new object[] {
                        messagesId});
            return ((int[])(results[0]));
        }

        /// <summary>
        /// Queues one message per recipient: messageBodies[i] from senderNumbers[i] to
        /// recipientNumbers[i]. Answers one value per message in the same order: a message id
        /// (1000 or more) when queued, otherwise Magfa's error code for that message.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:SOAPSmsQueue", ResponseNamespace="urn:SOAPSmsQueue")]
        [return: System.Xml.Serialization.SoapElementAttribute("enqueueReturn")]
        public long[] enqueue(string domain, string[] messageBodies, string[] recipientNumbers, string[] senderNumbers, int[] encodings, string[] udhs, int[] messageClasses, int[] priorities, long[] checkingMessageIds) {
            object[] results = this.Invoke("enqueue", new object[] {
                        domain,
                        messageBodies,
                        recipientNumbers,
                        senderNumbers,
                        encodings,
                        udhs,
                        messageClasses,
                        priorities,
                        checkingMessageIds});
            return ((long[])(results[0]));
        }
    }
}

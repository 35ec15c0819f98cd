// Stand-in for SLS.SmartSms.Samples.Logic.Sms.SmsSoap, the SOAP contract of the SLS carrier's web service
// in its client library (not served by any package registry). Only XmsRequest is called: it carries one
// XMS request as XML text and returns the carrier's XML reply.
namespace SLS.SmartSms.Samples.Logic.Sms
{
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName = "Sms.SmsSoap")]
    public interface SmsSoap
    {
        [System.ServiceModel.OperationContractAttribute()]
        string XmsRequest(string requestData);
    }
}

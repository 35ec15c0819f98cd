// Stand-in for SLS.SmartSms.Samples.Logic.Sms.SmsSoapClient from the SLS carrier's client library (not
// served by any package registry): the WCF client of the carrier's SOAP service. The default constructor
// takes the endpoint (address and binding) that the application configuration names for the contract
// "Sms.SmsSoap"; Close comes from ClientBase.
namespace SLS.SmartSms.Samples.Logic.Sms
{
    public class SmsSoapClient : System.ServiceModel.ClientBase<SmsSoap>, SmsSoap
    {
        public SmsSoapClient()
        {
        }

        public string XmsRequest(string requestData)
        {
            return base.Channel.XmsRequest(requestData);
        }
    }
}

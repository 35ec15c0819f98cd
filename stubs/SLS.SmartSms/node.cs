// Stand-in for SLS.SmartSms.Samples.Logic.node from the SLS carrier's client library (not served by any
// package registry): one node of the carrier's region tree, as SmsWebService.GetTreeNodes returns them.
// SMSPanel.Service only passes the list on to its own caller and reads no member of it.
namespace SLS.SmartSms.Samples.Logic
{
    public class node
    {
    }
}

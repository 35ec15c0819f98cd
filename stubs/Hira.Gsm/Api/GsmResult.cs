// Stand-in for Hira.Gsm.Api.GsmResult from the outside Hira.Gsm.Api library, the client of the GSM-modem
// gateway (a device). It is the common part of the gateway's answers: SMSPanel.Service reads Success and
// Message of each answer and sets them itself when a call fails.
namespace Hira.Gsm.Api
{
    public class GsmResult
    {
        public bool Success { get; set; }

        public string Message { get; set; }
    }
}

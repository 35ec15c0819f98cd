/*
 * Holds a sim-card send outcome: a success flag, the SimCardSmsProvider, and separate arrays for
 * single and many-to-many responses. The two response element types have the same ID and Mobile
 * shape.
 */
using SMSPanel.Domain.Enums;

namespace SMSPanel.Service.Models
{
    public class SimCardSendResultModel
    {
        public bool Success;

        public SimCardSmsProvider SimCardSmsProvider;

        public SimCardSendResponse[] Result;

        public SimCardMultipleSendResponse[] ManyToManyResult;
    }

    public class SimCardSendResponse
    {
        public string ID { get; set; }
        public string Mobile { get; set; }
    }

    public class SimCardMultipleSendResponse
    {
        public string ID { get; set; }
        public string Mobile { get; set; }
    }

}

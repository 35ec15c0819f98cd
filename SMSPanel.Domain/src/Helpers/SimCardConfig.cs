namespace SMSPanel.Domain.Helpers
{
    /// <summary>
    /// One user's SIM-card routing, as SimCardConfigManager.GetConfig reads it from
    /// dbo.uspSimCardConfig_Get: which SimCardSmsProvider serves each kind of send, and which
    /// gateway device sends.
    /// </summary>
    public class SimCardConfig
    {
        public int SimCardSmsProviderForCorrespondingSend { get; set; }

        public int SimCardSmsProviderForIntelligentSend { get; set; }

        public int SimCardSmsProviderForWebService { get; set; }

        public int SimCardSmsGatewayDeviceNumber { get; set; }
    }
}

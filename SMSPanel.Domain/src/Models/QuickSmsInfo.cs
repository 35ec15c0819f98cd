/*
 * Bundles what one SMS send needs: sender, recipient, content, user, route, parts, client IP and
 * the SIM-card gateway choices.
 */
using SMSPanel.Common.Enums;
using SMSPanel.Domain.Entities;
using SMSPanel.Domain.Enums;

namespace SMSPanel.Domain.Models
{
    public class QuickSmsInfo
    {
        /// <summary>
        /// Sets the defaults: both invalid-word flags false, SimCardSmsProvider.None, gateway
        /// device number 1, and an empty title rather than a null one.
        /// </summary>
        public QuickSmsInfo()
        {
            HasInvalidWords = false;
            DisableCheckSmsInvalidWords = false;
            SimCardSmsProvider = SimCardSmsProvider.None;
            SimCardSmsGatewayDeviceNumber = 1;
            Title = "";
        }
        public bool Flash { get; set; }
        public string To { get; set; }
        public string From { get; set; }
        public string Content { get; set; }
        public User User { get; set; }
        public SMSRoutes SmsRoute { get; set; }
        public SMSParts SmsParts { get; set; }
        public string Ip { get; set; }
        public int SmsInOutBoxId { get; set; }
        public bool HasInvalidWords { get; set; }
        public bool DisableCheckSmsInvalidWords { get; set; }
        public SimCardSmsProvider SimCardSmsProvider { get; set; }        
        public int SimCardSmsGatewayDeviceNumber { get; set; }
        public string Title { get; set; }

    }
}

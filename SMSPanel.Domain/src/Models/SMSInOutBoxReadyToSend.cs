/*
 * Holds an SMS box entry that is ready to send. It carries what sending needs: direction, status,
 * pages, method, content, sender, language, flash flag, title, creator id and IP, count, the
 * cost-decrease flag, and the SIM card routing.
 */
using System;
using SMSPanel.Common.Enums;
using SMSPanel.Domain.Enums;

namespace SMSPanel.Domain.Models
{
    public class SMSInOutBoxReadyToSend
    {
        public int ID { get; set; }
        public SMSDirectionType DirectionType { get; set; }
        public SMSStatus Status { get; set; }
        public int Pages { get; set; }
        public SMSSendMethod SendMethod { get; set; }
        public string Content { get; set; }
        public string From { get; set; }
        public SMSLang Lang { get; set; }
        public bool Flash { get; set; }
        public string Title { get; set; }
        public int Users_ID_Creator { get; set; }
        public string CreatorIP { get; set; }
        public int Count { get; set; }
        /// <summary>
        /// Nullable, so it may be true, false or absent.
        /// </summary>
        public Nullable<bool> DecreaseCostIsDone { get; set; }
        /// <summary>
        /// Non-nullable here, unlike on SMSInOutBox, so a source row must have provider and device
        /// values to fill them.
        /// </summary>
        public SimCardSmsProvider SimCardSmsProvider { get; set; }
        public int SimCardSmsGatewayDeviceNumber { get; set; }
    }
}

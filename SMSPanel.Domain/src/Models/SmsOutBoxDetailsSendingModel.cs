/*
 * Flattens one recipient detail together with its outbox's send settings, title, text, language,
 * sender, flash flag and creator into a single row for sending.
 */
using System.ComponentModel.DataAnnotations;
using SMSPanel.Common.Enums;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Enums;

namespace SMSPanel.Domain.Models
{
   public class SmsOutBoxDetailsSendingModel
   {
        public int smsInOutBoxId { get; set; }

        public int Users_ID_Creator { get; set; }

        public long ID { get; set; }

        public string Number { get; set; }

        public string Title { get; set; }

        public string Content { get; set; }

        public SMSLang Lang { get; set; }

        public string From { get; set; }

        public bool Flash { get; set; }

        public SMSSendMethod SendMethod { get; set; }

        public int Count { get; set; }
        
        /// <summary>
        /// Both SIM card fields are nullable, so a row may name no SIM card provider and no gateway
        /// device.
        /// </summary>
        public SimCardSmsProvider? SimCardSmsProvider { get; set; }

        public int? SimCardSmsGatewayDeviceNumber { get; set; }

        public string CreatorIP { get; set; }
    }
}

/*
 * Send row for a voice message: the recipient number and detail ID with its outbox id, creator,
 * send method and voice references, in place of message text.
 */
using System.ComponentModel.DataAnnotations;
using SMSPanel.Domain.Enums;

namespace SMSPanel.Domain.Models
{
    public class VoiceSmsOutBoxDetailsSendingModel
    {
        public int smsInOutBoxId { get; set; }

        public int Users_ID_Creator { get; set; }

        public long ID { get; set; }

        public SMSSendMethod SendMethod { get; set; }

        public string Number { get; set; }

        public string Title { get; set; }

        public int Count { get; set; }

        public int VoiceInfo_Id { get; set; }

        /// <summary>
        /// Nullable, so a row may have no interactive number.
        /// </summary>
        public int? VoiceInteractiveNumber { get; set; }

        public string VoiceID { get; set; }
        
        public string CreatorIP { get; set; }
    }
}

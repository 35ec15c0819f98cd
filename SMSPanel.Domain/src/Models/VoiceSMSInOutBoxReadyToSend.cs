/*
 * Holds a voice SMS box entry that is ready to send. It carries direction, status, method, title,
 * creator id and IP, count, both a nullable voice info id and a string voice id, and the
 * cost-decrease flag.
 */
using System;
using SMSPanel.Common.Enums;
using SMSPanel.Domain.Enums;

namespace SMSPanel.Domain.Models
{
    public class VoiceSMSInOutBoxReadyToSend
    {
        public int ID { get; set; }
        public SMSDirectionType DirectionType { get; set; }
        public SMSStatus Status { get; set; }
        public SMSSendMethod SendMethod { get; set; }
        public string Title { get; set; }
        public int Users_ID_Creator { get; set; }
        public string CreatorIP { get; set; }
        public int Count { get; set; }
        /// <summary>
        /// Two separate voice references: a nullable int id and a string id. Either may be empty on
        /// its own.
        /// </summary>
        public Nullable<int> VoiceInfo_Id { get; set; }
        public string VoiceID { get; set; }
        public Nullable<bool> DecreaseCostIsDone { get; set; }
    }
}

/*
 * Records a spam score for one message, with its operator type, sender and the time of scoring.
 */
using SMSPanel.Common.Enums;
using SMSPanel.Domain.Abstract;
using System;

namespace SMSPanel.Domain.Models
{
    public class SMSInOutBox_IntellegentScore : CommonModelEntity
    {
        public int ID { get; set; }
        public Int32 SMSInOutBoxId { get; set; }
        public SmsOperatorType SmsOperatorType { get; set; }
        public String From { get; set; }
        /// <summary>
        /// Decimal, so no range is enforced here, and no fixed scale is implied by the type.
        /// </summary>
        public Decimal SpamScore { get; set; }
        public DateTime ActionDateTime { get; set; }
    }
}

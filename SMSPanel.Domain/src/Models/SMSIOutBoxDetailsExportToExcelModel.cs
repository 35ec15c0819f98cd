/*
 * Flat row that merges outbox fields (send method, title, content, sender, count, action time)
 * with one recipient's detail fields (number, send status, delivery, send time, cost, reference
 * id), so each exported line describes a single number.
 */
using SMSPanel.Common.Enums;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Enums;
using System;

namespace SMSPanel.Domain.Models
{
    public class SMSIOutBoxDetailsExportToExcelModel 
    {
        public long SmsInOutBoxId { get; set; }

        public SMSSendMethod SendMethod { get; set; }

        public string Title { get; set; }

        public string Content { get; set; }

        public string From { get; set; }

        public int Count { get; set; }

        public DateTime? ActionDateTime { get; set; }

        public string Number { get; set; }

        public SMSSendStatus SendStatus { get; set; }

        public int Delivery { get; set; }

        public DateTime? SendTime { get; set; }

        public decimal Cost { get; set; }

        /// <summary>
        /// Pages and MobileOperator are nullable, as are both times and the creator, so a row can
        /// carry no value for them.
        /// </summary>
        public int? Pages { get; set; }

        public int? MobileOperator { get; set; }

        public string RefId { get; set; }

        public int? Users_ID_Creator { get; set; }
    }
}

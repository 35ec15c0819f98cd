/*
 * Records one SMS tied to a kiosk setting and a contact group, holding the text, a send type, a
 * sent flag and an optional send time.
 */
using System;
using System.ComponentModel.DataAnnotations;
using SMSPanel.Domain.Abstract;
using ElmetroCommon.Enums;
namespace SMSPanel.Domain.Models
{
    public class KioskSendSms:CommonModelEntity
    {
        
        public int ID { get; set; }

        /// <summary>
        /// شماره مشتری توو جدول تنظیمات مربوطه
        /// </summary>
        public int KioskSetting_Id { get; set; }

        /// <summary>
        /// آیدی گروه مخاطبین مربوطه
        /// </summary>
        public int PhoneBookInGroups_Id { get; set; }

 
        public bool IsSendSms { get; set; }
      
        /// <summary>
        /// Only SendSmsDateTme is nullable, while CreateDateTime holds DateTime.MinValue until it
        /// is set.
        /// </summary>
        public DateTime? SendSmsDateTme { get; set; }

        public DateTime CreateDateTime { get; set; }

        public string SmsContent { get; set; }

        public KioskSendSmsType SendSmsType { get; set; }

    }
}

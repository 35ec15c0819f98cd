/*
 * Flat read model for one SMSQR entry, combining its user's text, settings, completion flag and
 * product code with a receiver number and a mobile alias.
 */
namespace SMSPanel.Domain.Models
{
    public class SMSQRUserInfoModel
    {
        public int SmsQrId { set; get; }

        public int UserId { set; get; }
        public string Text { set; get; }

        public bool?  IsCompleted { get; set; }

        public string  ReceiverNumber { get; set; }
        public string  PurchasedProductCode { get; set; }
        public string  UserMobileAlias { get; set; }
        public string  Settings { get; set; }
    }

}

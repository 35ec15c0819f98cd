namespace SMSPanel.Domain.DTO
{
    using SMSPanel.Domain.Models;

    /// <summary>
    /// ویوو مدل ارسال پیام کیوسک
    /// </summary>
    public class KioskSendSmsViewModel
    {
        /// <summary>
        /// آیدی ارسال کیوسک
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// متن پیام
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// شماره موبایل
        /// </summary>
        public string Mobile { get; set; }

        /// <summary>
        /// فاصله زمانی برای پیام های پشت سر هم
        /// </summary>
        public int? TimeSpace { get; set; }

        /// <summary>
        /// شماره ارسال کننده
        /// </summary>
        public string SenderNumber { get; set; }

        /// <summary>
        /// آیدی کاربر
        /// </summary>
        public int UserId { get; set; }

        /// <summary>
        /// پدر مادر کاربر
        /// </summary>
        public User User { get; set; }
    }
}

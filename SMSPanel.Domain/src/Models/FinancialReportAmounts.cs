namespace SMSPanel.Domain.Models
{
    /// <summary>
    /// گزارش گزارش مالی سامانه - قسمت مقدار ها
    /// </summary>
    public class FinancialReportAmounts
    {
        /// <summary>
        /// میزان بدهی انجام شده در بازه زمانی
        /// </summary>
        public decimal CreditInTimeInRial { get; set; }

        /// <summary>
        /// بدهی در بازه زمانی به تعداد پیامک
        /// </summary>
        public long CreditInTimeInSms { get; set; }

        /// <summary>
        /// بازگشت هزینه (به صورت پول)
        /// </summary>
        public decimal RefundChargeInRial { get; set; }

        /// <summary>
        /// بازگشت هزینه (به تعدادپیام)
        /// </summary>
        public long RefundChargeInSms { get; set; }

        /// <summary>
        /// مقدار کل شارژ شده سامانه (به پول)
        /// </summary>
        public decimal TotalChargeInRial { get; set; }

        /// <summary>
        /// مقدار کل شارژ شده سامانه (به پیامک)
        /// </summary>
        public long TotalChargeInSms { get; set; }

        /// <summary>
        /// مقدار شارژ استفاده شده در سامانه پنلها (به پول)
        /// </summary>
        public decimal UsedChargeInRial { get; set; }

        /// <summary>
        /// مقدار شارژ استفاده شده در سامانه پنلها (به پیامک)
        /// </summary>
        public long UsedChargeInSms { get; set; }

    }
}

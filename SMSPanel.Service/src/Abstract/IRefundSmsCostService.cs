namespace SMSPanel.Service.Abstract
{
    /// <summary>
    /// Each method takes the row id of a different send table and returns a string result for that
    /// refund check.
    /// </summary>
    public interface IRefundSmsCostService
    {
        /// <summary>
        /// بازپرداخت هزینه پیام
        /// </summary>
        /// <param name="id">شماره رکورد ردیف جدول ارسال</param>
        string CheckForSmsoutboxRefundCost(int id);
        /// <summary>
        /// بازپرداخت هزینه پیام ارسال جدول هدفمند
        /// </summary>
        string CheckForCorrespondingSendRefundCost(int correspondingSendId);

        /// <summary>
        /// بازپرداخت هزینه پیام جدول ارسال هوشمند
        /// </summary>
        string CheckForIntelligentSendRefundCost(int intelligentSendId);


    }
}

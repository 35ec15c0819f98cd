/*
 * Pairs a discount id with a decimal gift credit amount.
 */
namespace SMSPanel.Domain.Models
{
    public class GiftCreditCodeModel
    {
        public int DiscountId { get; set; }
        public decimal GiftCredit { get; set; }
    }
}

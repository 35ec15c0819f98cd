/*
 * Pairs a bank contact name with a count.
 */
namespace SMSPanel.Domain.Models
{
    public class SMSOutBoxBankContact
    {
        public string BankContactName { get; set; }
        public int Count { get; set; }
    }
}

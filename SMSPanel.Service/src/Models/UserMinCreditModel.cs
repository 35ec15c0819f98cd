/*
 * Plain data holder with a user id, a number string and an integer credit.
 */
namespace SMSPanel.Service.Models
{
    public class UserMinCreditModel
    {
        public int UserId { get; set; }
        public string Number { get; set; }
        public int Credit { get; set; }
    }
}

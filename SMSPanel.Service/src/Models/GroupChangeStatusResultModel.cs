/*
 * Reports success, an error message, and whether the status changed to sending.
 */
namespace SMSPanel.Service.Models
{
    public class GroupChangeStatusResultModel
    {
        public bool Success { get; set; }

        public string ErrorMessage { get; set; }

        public bool StatusChangedToSending { get; set; }
    }
}

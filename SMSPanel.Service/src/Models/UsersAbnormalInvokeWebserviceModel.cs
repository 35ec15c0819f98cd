/*
 * Holds a user name, an IP and an integer count together.
 */
namespace SMSPanel.Service.Models
{
    public class UsersAbnormalInvokeWebserviceModel
    {
        public string UserName { get; set; }
        public string Ip { get; set; }
        public int Count { get; set; }
    }
}

/*
 * Pairs a user name with the title of a route.
 */
namespace SMSPanel.Domain.Models
{
    public class UserInvaildTariffs
    {
        public string UserName { get; set; }

        public string RouteTitle { get; set; }
    }
}

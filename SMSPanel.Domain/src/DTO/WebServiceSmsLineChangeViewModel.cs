/*
 * Carries an id, a user name and a line number together with an SMSRoutes value from Common.Enums.
 */
namespace SMSPanel.Domain.DTO
{
    using SMSPanel.Common.Enums;

    public class WebServiceSmsLineChangeViewModel
    {
        public int Id { get; set; }
        public string UserName { get; set; }
        public string Number { get; set; }
        public SMSRoutes SmsRoute { get; set; }
    }
}

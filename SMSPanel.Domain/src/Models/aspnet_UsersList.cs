using System;

namespace SMSPanel.Domain.Models
{
    /// <summary>
    /// One membership account found for a mobile number (IUserRepository.GetUserListByMobileNumber).
    /// </summary>
    public class aspnet_UsersList
    {
        public Guid UserId { get; set; }
        public string UserName { get; set; }
        public string MobileAlias { get; set; }
        public string Email { get; set; }
    }
}

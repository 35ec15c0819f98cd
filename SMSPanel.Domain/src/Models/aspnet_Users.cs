using System;
using System.Collections.Generic;

namespace SMSPanel.Domain.Models
{
    /// <summary>
    /// Row of the ASP.NET membership user table. The panel's own User row points here through
    /// aspnet_Users_ID, and the user name and mobile shown in the panel are read from this row.
    /// </summary>
    public class aspnet_Users
    {
        public aspnet_Users()
        {
            this.Users = new List<User>();
        }

        public Guid ApplicationId { get; set; }
        public Guid UserId { get; set; }
        public string UserName { get; set; }
        public string LoweredUserName { get; set; }
        /// <summary>
        /// The panel keeps the user's mobile number here.
        /// </summary>
        public string MobileAlias { get; set; }
        public bool IsAnonymous { get; set; }
        public DateTime LastActivityDate { get; set; }

        public virtual aspnet_Membership aspnet_Membership { get; set; }
        public virtual aspnet_Profile aspnet_Profile { get; set; }
        public virtual ICollection<User> Users { get; set; }
    }
}

using System;

namespace SMSPanel.Domain.Models
{
    /// <summary>
    /// Row of the ASP.NET profile table for an aspnet_Users row, sharing its UserId as the key.
    /// The context has no DbSet for it; it is reached with Set&lt;aspnet_Profile&gt;().
    /// </summary>
    public class aspnet_Profile
    {
        public Guid UserId { get; set; }
        public string PropertyNames { get; set; }
        public string PropertyValuesString { get; set; }
        public byte[] PropertyValuesBinary { get; set; }
        public DateTime LastUpdatedDate { get; set; }

        public virtual aspnet_Users aspnet_Users { get; set; }
    }
}

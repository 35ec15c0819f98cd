/*
 * Configures aspnet_Users for the aspnet_Users table. UserId is the key, the user name columns are
 * required and capped at 256 characters, MobileAlias is capped at 16, and each column is named
 * explicitly.
 */
using System.Data.Entity.ModelConfiguration;

namespace SMSPanel.Domain.Models.Mapping
{
    /// <summary>
    /// Maps the ASP.NET membership users table. The panel users point at it through
    /// Users.aspnet_Users_ID (see UserMap).
    /// </summary>
    public class aspnet_UsersMap : EntityTypeConfiguration<aspnet_Users>
    {
        public aspnet_UsersMap()
        {
            // Primary Key
            this.HasKey(t => t.UserId);

            // Properties
            this.Property(t => t.UserName)
                .IsRequired()
                .HasMaxLength(256);

            // LoweredUserName has the same 256-character limit as UserName, so the lowered form of
            // any accepted name fits.
            this.Property(t => t.LoweredUserName)
                .IsRequired()
                .HasMaxLength(256);

            this.Property(t => t.MobileAlias)
                .HasMaxLength(16);

            // Table & Column Mappings
            this.ToTable("aspnet_Users");
            // No relationships are declared here; the membership and profile maps declare their
            // one-to-one links from their own side.
            this.Property(t => t.ApplicationId).HasColumnName("ApplicationId");
            this.Property(t => t.UserId).HasColumnName("UserId");
            this.Property(t => t.UserName).HasColumnName("UserName");
            this.Property(t => t.LoweredUserName).HasColumnName("LoweredUserName");
            this.Property(t => t.MobileAlias).HasColumnName("MobileAlias");
            this.Property(t => t.IsAnonymous).HasColumnName("IsAnonymous");
            this.Property(t => t.LastActivityDate).HasColumnName("LastActivityDate");
        }
    }
}

/*
 * Configures aspnet_Profile for the aspnet_Profile table, keyed by UserId, with the three property
 * columns required and a one-to-one link to aspnet_Users on that same key.
 */
using System.Data.Entity.ModelConfiguration;

namespace SMSPanel.Domain.Models.Mapping
{
    /// <summary>
    /// Maps the ASP.NET profile table, one row per aspnet_Users row with the same UserId.
    /// </summary>
    public class aspnet_ProfileMap : EntityTypeConfiguration<aspnet_Profile>
    {
        public aspnet_ProfileMap()
        {
            // Primary Key
            this.HasKey(t => t.UserId);

            // Properties
            this.Property(t => t.PropertyNames)
                .IsRequired();

            this.Property(t => t.PropertyValuesString)
                .IsRequired();

            // PropertyValuesBinary is required like the two string columns, so even a profile with
            // no binary values needs a non-null value.
            this.Property(t => t.PropertyValuesBinary)
                .IsRequired();

            // Table & Column Mappings
            this.ToTable("aspnet_Profile");
            this.Property(t => t.UserId).HasColumnName("UserId");
            this.Property(t => t.PropertyNames).HasColumnName("PropertyNames");
            this.Property(t => t.PropertyValuesString).HasColumnName("PropertyValuesString");
            this.Property(t => t.PropertyValuesBinary).HasColumnName("PropertyValuesBinary");
            // The link below makes the profile the dependent side: its UserId must match an
            // existing user, and a user may have no profile.
            this.Property(t => t.LastUpdatedDate).HasColumnName("LastUpdatedDate");

            // Relationships
            this.HasRequired(t => t.aspnet_Users)
                .WithOptional(t => t.aspnet_Profile);
        }
    }
}

using System.Data.Entity.ModelConfiguration;

namespace SMSPanel.Domain.Models.Mapping
{
    /// <summary>
    /// Maps membership accounts whose panel registration is not complete, with the user who owns
    /// them.
    /// </summary>
    public class IncompleteUserMap : EntityTypeConfiguration<IncompleteUser>
    {
        public IncompleteUserMap()
        {
            // Primary Key
            this.HasKey(t => t.ID);

            // Table & Column Mappings
            this.ToTable("IncompleteUsers");
            this.Property(t => t.ID).HasColumnName("ID");
            this.Property(t => t.Users_ID).HasColumnName("Users_ID");
            this.Property(t => t.aspnet_Users_ID).HasColumnName("aspnet_Users_ID");

            // Relationships
            this.HasRequired(t => t.Owner)
                .WithMany(t => t.OwnerIncompleteUsers)
                .HasForeignKey(d => d.Users_ID);
            this.HasRequired(t => t.AspnetUser)
                .WithMany()
                .HasForeignKey(d => d.aspnet_Users_ID);
        }
    }
}

/*
 * Maps Permission onto Permissions: a pair of View and Access values for one required SubEntity,
 * held either by a user through Users_ID or by a product through Products_ID. Both holder keys are
 * optional in this mapping. The creator and last changer are two further required links to the
 * users table.
 */
using System.Data.Entity.ModelConfiguration;

namespace SMSPanel.Domain.Models.Mapping
{
    /// <summary>
    /// Maps view and access rights on a sub-entity, held either by a user (Users_ID) or by a
    /// product template (Products_ID).
    /// </summary>
    public class PermissionMap : EntityTypeConfiguration<Permission>
    {
        public PermissionMap()
        {
            // Primary Key
            this.HasKey(t => t.ID);

            // Properties
            this.Property(t => t.CreatorIP)
                .IsRequired()
                .HasMaxLength(15);

            this.Property(t => t.LastChangerIP)
                .IsRequired()
                .HasMaxLength(15);

            // Table & Column Mappings
            this.ToTable("Permissions");
            this.Property(t => t.ID).HasColumnName("ID");
            // This mapping does not require exactly one of Users_ID and Products_ID to be set;
            // rows with both keys null or both keys set pass it unchanged.
            this.Property(t => t.Users_ID).HasColumnName("Users_ID");
            this.Property(t => t.Products_ID).HasColumnName("Products_ID");
            this.Property(t => t.SubEntities_ID).HasColumnName("SubEntities_ID");
            // View and Access are stored exactly as given, and this mapping combines nothing
            // between them.
            this.Property(t => t.View).HasColumnName("View");
            this.Property(t => t.Access).HasColumnName("Access");
            this.Property(t => t.Users_ID_Creator).HasColumnName("Users_ID_Creator");
            this.Property(t => t.Users_ID_LastChanger).HasColumnName("Users_ID_LastChanger");
            this.Property(t => t.CreateDateTime).HasColumnName("CreateDateTime");
            this.Property(t => t.LastChangeDateTime).HasColumnName("LastChangeDateTime");
            this.Property(t => t.CreatorIP).HasColumnName("CreatorIP");
            this.Property(t => t.LastChangerIP).HasColumnName("LastChangerIP");

            // Relationships
            this.HasOptional(t => t.Product)
                .WithMany(t => t.Permissions)
                .HasForeignKey(d => d.Products_ID);
            this.HasRequired(t => t.SubEntity)
                .WithMany(t => t.Permissions)
                .HasForeignKey(d => d.SubEntities_ID);
            // User and Creator both refer to users; naming Permissions as the inverse here keeps
            // the rights a user holds apart from the permissions that user created or last
            // changed.
            this.HasOptional(t => t.User)
                .WithMany(t => t.Permissions)
                .HasForeignKey(d => d.Users_ID);
            this.HasRequired(t => t.Creator)
                .WithMany(t => t.CreatorPermissions)
                .HasForeignKey(d => d.Users_ID_Creator);
            this.HasRequired(t => t.LastChanger)
                .WithMany(t => t.LastChangerPermissions)
                .HasForeignKey(d => d.Users_ID_LastChanger);
        }
    }
}

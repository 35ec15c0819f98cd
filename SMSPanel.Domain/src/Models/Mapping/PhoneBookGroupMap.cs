/*
 * Configures how Entity Framework stores PhoneBookGroup rows in the PhoneBookGroups table. It sets
 * the key, two required 15-character IP columns, an explicit name for each column, and a
 * self-reference that links each group to an optional parent group.
 */
using System.Data.Entity.ModelConfiguration;

namespace SMSPanel.Domain.Models.Mapping
{
    /// <summary>
    /// Maps phone book groups, which form a tree through PhoneBookGroups_ID.
    /// </summary>
    public class PhoneBookGroupMap : EntityTypeConfiguration<PhoneBookGroup>
    {
        public PhoneBookGroupMap()
        {
            // Primary Key
            this.HasKey(t => t.ID);

            // Properties
            this.Property(t => t.CreatorIP)
                .IsRequired()
                .HasMaxLength(15);

            // Both IP columns take at most 15 characters, which is exactly the length of the
            // longest dotted IPv4 text, such as 255.255.255.255. IsRequired makes a null value
            // fail when the entity is saved.
            this.Property(t => t.LastChangerIP)
                .IsRequired()
                .HasMaxLength(15);

            // Table & Column Mappings
            this.ToTable("PhoneBookGroups");
            // Column names are written out even where they equal the property name, so renaming a
            // property in code keeps it bound to the same column.
            this.Property(t => t.ID).HasColumnName("ID");
            // PhoneBookGroups_ID holds the parent group's ID. A null value makes the group a root,
            // because the parent relationship below is optional.
            this.Property(t => t.PhoneBookGroups_ID).HasColumnName("PhoneBookGroups_ID");
            this.Property(t => t.Name).HasColumnName("Name");
            this.Property(t => t.IsActive).HasColumnName("IsActive");
            this.Property(t => t.ChildHasAccess).HasColumnName("ChildHasAccess");
            this.Property(t => t.UseInSMSTab).HasColumnName("UseInSMSTab");
            this.Property(t => t.NodeCount).HasColumnName("NodeCount");
            this.Property(t => t.Desc).HasColumnName("Desc");
            this.Property(t => t.Users_ID_Creator).HasColumnName("Users_ID_Creator");
            this.Property(t => t.Users_ID_LastChanger).HasColumnName("Users_ID_LastChanger");
            this.Property(t => t.CreateDateTime).HasColumnName("CreateDateTime");
            this.Property(t => t.LastChangeDateTime).HasColumnName("LastChangeDateTime");
            this.Property(t => t.CreatorIP).HasColumnName("CreatorIP");
            this.Property(t => t.LastChangerIP).HasColumnName("LastChangerIP");
            this.Property(t => t.ContactType).HasColumnName("ContactType");

            // Relationships
            this.HasOptional(t => t.Parent)
                .WithMany(t => t.ParentPhoneBookGroups)
                .HasForeignKey(d => d.PhoneBookGroups_ID);
        }
    }
}

/*
 * Maps OrganizationUnit onto OrganizationUnits as a tree: OrganizationUnits_ID is a nullable key
 * back into the same table, with Parent and Children as its two ends. A unit may have an owner
 * user and has required creator and last-changer keys. Posts refer to units from the post side,
 * through OrganizationPosts.
 */
using System.Data.Entity.ModelConfiguration;

namespace SMSPanel.Domain.Models.Mapping
{
    /// <summary>
    /// Maps the units of the organization chart, which form a tree.
    /// </summary>
    public class OrganizationUnitMap : EntityTypeConfiguration<OrganizationUnit>
    {
        public OrganizationUnitMap()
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
            this.ToTable("OrganizationUnits");
            this.Property(t => t.ID).HasColumnName("ID");
            this.Property(t => t.OrganizationUnits_ID).HasColumnName("OrganizationUnits_ID");
            this.Property(t => t.Name).HasColumnName("Name");
            // LayerNo and IsLeaf are plain columns that the mapping does not derive from the tree;
            // for example, moving a unit under a new parent leaves its stored LayerNo unchanged
            // until the saving code writes a new value.
            this.Property(t => t.LayerNo).HasColumnName("LayerNo");
            this.Property(t => t.IsActive).HasColumnName("IsActive");
            this.Property(t => t.IsLeaf).HasColumnName("IsLeaf");
            this.Property(t => t.Desc).HasColumnName("Desc");
            this.Property(t => t.Users_ID_Owner).HasColumnName("Users_ID_Owner");
            this.Property(t => t.Users_ID_Creator).HasColumnName("Users_ID_Creator");
            this.Property(t => t.Users_ID_LastChanger).HasColumnName("Users_ID_LastChanger");
            this.Property(t => t.CreateDateTime).HasColumnName("CreateDateTime");
            this.Property(t => t.LastChangeDateTime).HasColumnName("LastChangeDateTime");
            this.Property(t => t.CreatorIP).HasColumnName("CreatorIP");
            this.Property(t => t.LastChangerIP).HasColumnName("LastChangerIP");

            // Relationships
            this.HasOptional(t => t.Owner)
                .WithMany(t => t.OwnerOrganizationUnits)
                .HasForeignKey(d => d.Users_ID_Owner);
            // Creator and LastChanger each pair with their own collection on the user, separate
            // from OwnerOrganizationUnits, so the three user keys stay three distinct
            // relationships.
            this.HasRequired(t => t.Creator)
                .WithMany(t => t.CreatorOrganizationUnits)
                .HasForeignKey(d => d.Users_ID_Creator);
            this.HasRequired(t => t.LastChanger)
                .WithMany(t => t.LastChangerOrganizationUnits)
                .HasForeignKey(d => d.Users_ID_LastChanger);
            // A null OrganizationUnits_ID marks a root unit; the mapping does not block cycles,
            // such as a unit naming one of its own children as its parent.
            this.HasOptional(t => t.Parent)
                .WithMany(t => t.Children)
                .HasForeignKey(d => d.OrganizationUnits_ID);
        }
    }
}

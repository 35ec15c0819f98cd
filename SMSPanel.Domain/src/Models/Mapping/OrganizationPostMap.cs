/*
 * Maps OrganizationPost onto OrganizationPosts. A post nests under another post through the
 * nullable OrganizationPosts_ID, and it must belong to one organization unit through
 * OrganizationUnits_ID, so it sits in two structures at once: the post tree and the unit it is
 * filed under. It also has an optional owner user and the required creator and last-changer links.
 */
using System.Data.Entity.ModelConfiguration;

namespace SMSPanel.Domain.Models.Mapping
{
    /// <summary>
    /// Maps the posts of the organization chart; posts form a tree and each belongs to a unit.
    /// </summary>
    public class OrganizationPostMap : EntityTypeConfiguration<OrganizationPost>
    {
        public OrganizationPostMap()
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
            this.ToTable("OrganizationPosts");
            this.Property(t => t.ID).HasColumnName("ID");
            this.Property(t => t.OrganizationPosts_ID).HasColumnName("OrganizationPosts_ID");
            this.Property(t => t.OrganizationUnits_ID).HasColumnName("OrganizationUnits_ID");
            this.Property(t => t.Name).HasColumnName("Name");
            this.Property(t => t.IsActive).HasColumnName("IsActive");
            this.Property(t => t.Desc).HasColumnName("Desc");
            this.Property(t => t.AllowDirectAssign).HasColumnName("AllowDirectAssign");
            // IsLeaf and LayerNo are stored values that this mapping does not compute from the
            // Parent links; for example, adding a child under a post leaves that post's IsLeaf as
            // it was unless the code that saves it changes the value.
            this.Property(t => t.IsLeaf).HasColumnName("IsLeaf");
            this.Property(t => t.LayerNo).HasColumnName("LayerNo");
            this.Property(t => t.Users_ID_Owner).HasColumnName("Users_ID_Owner");
            this.Property(t => t.Users_ID_Creator).HasColumnName("Users_ID_Creator");
            this.Property(t => t.Users_ID_LastChanger).HasColumnName("Users_ID_LastChanger");
            this.Property(t => t.CreateDateTime).HasColumnName("CreateDateTime");
            this.Property(t => t.LastChangeDateTime).HasColumnName("LastChangeDateTime");
            this.Property(t => t.CreatorIP).HasColumnName("CreatorIP");
            this.Property(t => t.LastChangerIP).HasColumnName("LastChangerIP");
            // IsInAutoAssignTask, like AllowDirectAssign, is a plain boolean with no related
            // table.
            this.Property(t => t.IsInAutoAssignTask).HasColumnName("IsInAutoAssignTask");

            // Relationships
            this.HasOptional(t => t.Owner)
                .WithMany(t => t.OwnerOrganizationPosts)
                .HasForeignKey(d => d.Users_ID_Owner);
            // The owner is optional but the creator is not, so Users_ID_Owner may be null while
            // Users_ID_Creator and Users_ID_LastChanger may not.
            this.HasRequired(t => t.Creator)
                .WithMany(t => t.CreatorOrganizationPosts)
                .HasForeignKey(d => d.Users_ID_Creator);
            this.HasRequired(t => t.LastChanger)
                .WithMany(t => t.LastChangerOrganizationPosts)
                .HasForeignKey(d => d.Users_ID_LastChanger);
            // The mapping does not tie a post's parent to the same unit, so a post and its parent
            // may carry different OrganizationUnits_ID values.
            this.HasOptional(t => t.Parent)
                .WithMany(t => t.Children)
                .HasForeignKey(d => d.OrganizationPosts_ID);
            this.HasRequired(t => t.OrganizationUnit)
                .WithMany(t => t.OrganizationPosts)
                .HasForeignKey(d => d.OrganizationUnits_ID);
        }
    }
}

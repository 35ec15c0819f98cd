/*
 * Maps Group onto the Groups table, including a nullable self-reference through Groups_ID that
 * lets groups nest, plus the shared audit columns and the required creator and last-changer links
 * to users. A group whose Groups_ID is null has no parent and sits at the top of its tree.
 */
using System.Data.Entity.ModelConfiguration;

namespace SMSPanel.Domain.Models.Mapping
{
    /// <summary>
    /// Maps the folders of received messages, which form a tree through Groups_ID.
    /// </summary>
    public class GroupMap : EntityTypeConfiguration<Group>
    {
        public GroupMap()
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
            this.ToTable("Groups");
            this.Property(t => t.ID).HasColumnName("ID");
            this.Property(t => t.Groups_ID).HasColumnName("Groups_ID");
            this.Property(t => t.Type).HasColumnName("Type");
            this.Property(t => t.Name).HasColumnName("Name");
            // Order and Desc are SQL keywords; EF quotes the column names it writes into its SQL,
            // so they can be used as they stand.
            this.Property(t => t.Order).HasColumnName("Order");
            // MemberCount is a stored number that this mapping does not compute from any related
            // rows, so it holds only what was last written to it.
            this.Property(t => t.MemberCount).HasColumnName("MemberCount");
            this.Property(t => t.IsActive).HasColumnName("IsActive");
            this.Property(t => t.Desc).HasColumnName("Desc");
            this.Property(t => t.Users_ID_Creator).HasColumnName("Users_ID_Creator");
            this.Property(t => t.Users_ID_LastChanger).HasColumnName("Users_ID_LastChanger");
            this.Property(t => t.CreateDateTime).HasColumnName("CreateDateTime");
            this.Property(t => t.LastChangeDateTime).HasColumnName("LastChangeDateTime");
            this.Property(t => t.CreatorIP).HasColumnName("CreatorIP");
            this.Property(t => t.LastChangerIP).HasColumnName("LastChangerIP");

            // Relationships
            this.HasRequired(t => t.Creator)
                .WithMany(t => t.CreatorGroup)
                .HasForeignKey(d => d.Users_ID_Creator);
            this.HasRequired(t => t.LastChanger)
                .WithMany(t => t.LastChangerGroup)
                .HasForeignKey(d => d.Users_ID_LastChanger);
            // Parent is optional, so Groups_ID is nullable; nothing here stops a group from naming
            // itself or one of its own descendants as its parent.
            this.HasOptional(t => t.Parent)
                .WithMany(t => t.Children)
                .HasForeignKey(d => d.Groups_ID);
        }
    }
}

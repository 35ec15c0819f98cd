/*
 * Maps ResponsiblePost rows, which tie a client user to an organization post, to the
 * ResponsiblePosts table. It sets the key, the required 15-character IP columns and explicit
 * column names. It also declares four required relationships: the creator, last changer and client
 * all point at users, and the post points at an organization post.
 */
using System.Data.Entity.ModelConfiguration;

namespace SMSPanel.Domain.Models.Mapping
{
    public class ResponsiblePostMap : EntityTypeConfiguration<ResponsiblePost>
    {
        public ResponsiblePostMap()
        {
            // Primary Key
            HasKey(t => t.ID);

            // Properties
            Property(t => t.CreatorIP)
                .IsRequired()
                .HasMaxLength(15);

            Property(t => t.LastChangerIP)
                .IsRequired()
                .HasMaxLength(15);

            // Table & Column Mappings
            ToTable("ResponsiblePosts");
            Property(t => t.ID).HasColumnName("ID");
            Property(t => t.Users_ID_Client).HasColumnName("Users_ID_Client");
            Property(t => t.OrganizationPosts_ID).HasColumnName("OrganizationPosts_ID");
            Property(t => t.ActivityType).HasColumnName("ActivityType");
            Property(t => t.AssignType).HasColumnName("AssignType");
            Property(t => t.Users_ID_Creator).HasColumnName("Users_ID_Creator");
            Property(t => t.Users_ID_LastChanger).HasColumnName("Users_ID_LastChanger");
            Property(t => t.CreateDateTime).HasColumnName("CreateDateTime");
            Property(t => t.LastChangeDateTime).HasColumnName("LastChangeDateTime");
            Property(t => t.CreatorIP).HasColumnName("CreatorIP");
            Property(t => t.LastChangerIP).HasColumnName("LastChangerIP");

            // Relationships
            HasRequired(t => t.Creator)
                .WithMany(t => t.CreatorResponsiblePosts)
                .HasForeignKey(d => d.Users_ID_Creator);
            HasRequired(t => t.LastChanger)
                .WithMany(t => t.LastChangerResponsiblePosts)
                .HasForeignKey(d => d.Users_ID_LastChanger);
            // Client is a third required link to the user side, kept apart from Creator and
            // LastChanger by its own inverse collection, ClientResponsiblePosts. A row therefore
            // needs all three user IDs set to existing users.
            HasRequired(t => t.Client)
                .WithMany(t => t.ClientResponsiblePosts)
                .HasForeignKey(d => d.Users_ID_Client);
            // Post uses OrganizationPosts_ID as its required foreign key, so a responsible post
            // cannot be saved without its organization post.
            HasRequired(t => t.Post)
                .WithMany(t => t.ResponsiblePosts)
                .HasForeignKey(d => d.OrganizationPosts_ID);
        }
    }
}

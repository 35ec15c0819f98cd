/*
 * Tells Entity Framework how replies and reminders on a referral map to the CartableReplyAndRemind
 * table, whose name is singular unlike most tables here. Each row must belong to an existing
 * referral and name a sender post, a receiver post, a creator and a last changer, all through
 * required links. Type, visibility, view time, helpfulness and FileExtension are plain columns
 * stored as given.
 */
using System.Data.Entity.ModelConfiguration;

namespace SMSPanel.Domain.Models.Mapping
{
    /// <summary>
    /// Maps replies and reminders on a referral. Sender and Receiver are the posts in
    /// OrganizationPosts_ID_From and OrganizationPosts_ID_To.
    /// </summary>
    public class CartableReplyAndRemindMap : EntityTypeConfiguration<CartableReplyAndRemind>
    {
        public CartableReplyAndRemindMap()
        {
            // Primary Key
            this.HasKey(t => t.ID);

            // Properties
            this.Property(t => t.CreatorIP)
                .IsRequired()
                .HasMaxLength(15);

            // Same NOT NULL, 15-character rule as CreatorIP, checked at SaveChanges.
            this.Property(t => t.LastChangerIP)
                .IsRequired()
                .HasMaxLength(15);

            // Table & Column Mappings
            this.ToTable("CartableReplyAndRemind");
            this.Property(t => t.ID).HasColumnName("ID");
            this.Property(t => t.Cartable_ID).HasColumnName("Cartable_ID");
            this.Property(t => t.OrganizationPosts_ID_From).HasColumnName("OrganizationPosts_ID_From");
            this.Property(t => t.OrganizationPosts_ID_To).HasColumnName("OrganizationPosts_ID_To");
            this.Property(t => t.Type).HasColumnName("Type");
            this.Property(t => t.DisplayAsPublic).HasColumnName("DisplayAsPublic");
            this.Property(t => t.SendDateTime).HasColumnName("SendDateTime");
            this.Property(t => t.ViewDateTime).HasColumnName("ViewDateTime");
            this.Property(t => t.Desc).HasColumnName("Desc");
            this.Property(t => t.ReplyIsHelpful).HasColumnName("ReplyIsHelpful");
            this.Property(t => t.Users_ID_Creator).HasColumnName("Users_ID_Creator");
            this.Property(t => t.Users_ID_LastChanger).HasColumnName("Users_ID_LastChanger");
            this.Property(t => t.CreateDateTime).HasColumnName("CreateDateTime");
            this.Property(t => t.LastChangeDateTime).HasColumnName("LastChangeDateTime");
            this.Property(t => t.CreatorIP).HasColumnName("CreatorIP");
            this.Property(t => t.LastChangerIP).HasColumnName("LastChangerIP");
            // Only the file extension is a column; the mapping holds no file content or path.
            this.Property(t => t.FileExtension).HasColumnName("FileExtension");

            // Relationships
            this.HasRequired(t => t.Sender)
                .WithMany(t => t.SenderCartableReplyAndReminders)
                .HasForeignKey(d => d.OrganizationPosts_ID_From);
            // Sender and Receiver share the post table, so each names its own collection. Swapping
            // the two keys would swap the roles.
            this.HasRequired(t => t.Receiver)
                .WithMany(t => t.ReceiverCartableReplyAndReminders)
                .HasForeignKey(d => d.OrganizationPosts_ID_To);
            // The referral link is required: a row cannot be saved without an existing
            // Cartable_ID, and it then appears in that referral's CartableReplyAndReminders.
            this.HasRequired(t => t.Cartable)
                .WithMany(t => t.CartableReplyAndReminders)
                .HasForeignKey(d => d.Cartable_ID);
            this.HasRequired(t => t.Creator)
                .WithMany(t => t.CreatorCartableReplyAndReminders)
                .HasForeignKey(d => d.Users_ID_Creator);
            this.HasRequired(t => t.LastChanger)
                .WithMany(t => t.LastChangerCartableReplyAndReminders)
                .HasForeignKey(d => d.Users_ID_LastChanger);
        }
    }
}

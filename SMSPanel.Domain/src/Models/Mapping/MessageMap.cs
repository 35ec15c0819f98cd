/*
 * Maps Message onto the Messages table: title, text, type, status, a BeginDate and EndDate pair,
 * placement flags and targeting columns, plus the shared audit data. Two optional links aim a
 * message at one user (Users_ID) or one product (Products_ID). Two required links record the
 * creator and the last changer, and all four relationships go through explicit inverse
 * collections.
 */
using System.Data.Entity.ModelConfiguration;

namespace SMSPanel.Domain.Models.Mapping
{
    /// <summary>
    /// Maps panel messages and announcements, optionally aimed at one user or one product.
    /// </summary>
    public class MessageMap : EntityTypeConfiguration<Message>
    {
        public MessageMap()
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
            this.ToTable("Messages");
            this.Property(t => t.ID).HasColumnName("ID");
            this.Property(t => t.Title).HasColumnName("Title");
            this.Property(t => t.Text).HasColumnName("Text");
            this.Property(t => t.Type).HasColumnName("Type");
            this.Property(t => t.Status).HasColumnName("Status");
            this.Property(t => t.BeginDate).HasColumnName("BeginDate");
            this.Property(t => t.EndDate).HasColumnName("EndDate");
            this.Property(t => t.Place).HasColumnName("Place");
            this.Property(t => t.IsBox).HasColumnName("IsBox");
            // IsGlobal, UserType and TargetType are plain values; the mapping does not check them
            // against which of Users_ID and Products_ID is set.
            this.Property(t => t.IsGlobal).HasColumnName("IsGlobal");
            this.Property(t => t.Users_ID).HasColumnName("Users_ID");
            this.Property(t => t.Products_ID).HasColumnName("Products_ID");
            this.Property(t => t.UserType).HasColumnName("UserType");
            this.Property(t => t.TargetType).HasColumnName("TargetType");
            this.Property(t => t.Users_ID_Creator).HasColumnName("Users_ID_Creator");
            this.Property(t => t.Users_ID_LastChanger).HasColumnName("Users_ID_LastChanger");
            this.Property(t => t.CreateDateTime).HasColumnName("CreateDateTime");
            this.Property(t => t.LastChangeDateTime).HasColumnName("LastChangeDateTime");
            this.Property(t => t.CreatorIP).HasColumnName("CreatorIP");
            this.Property(t => t.LastChangerIP).HasColumnName("LastChangerIP");

            // Relationships
            this.HasRequired(t => t.Creator)
                .WithMany(t => t.CreatorMessages)
                .HasForeignKey(d => d.Users_ID_Creator);
            this.HasRequired(t => t.LastChanger)
                .WithMany(t => t.LastChangerMessages)
                .HasForeignKey(d => d.Users_ID_LastChanger);
            // User and Creator both point at the users table; naming UserMessages as the inverse
            // keeps the addressed user apart from the creating and changing users.
            this.HasOptional(t => t.User)
                .WithMany(t => t.UserMessages)
                .HasForeignKey(d => d.Users_ID);
            // Both targets are optional, so a message may have neither key, either key or both
            // keys set, and nothing in this mapping limits that.
            this.HasOptional(t => t.Product)
                .WithMany(t => t.ProductMessages)
                .HasForeignKey(d => d.Products_ID);
        }
    }
}

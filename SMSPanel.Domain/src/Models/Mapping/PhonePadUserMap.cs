/*
 * Maps PhonePadUser to the PhonePadUsers table and ties each row to one PhoneBookGroup through
 * PhoneBookGroupsId. On the group side these rows are exposed as PhonePadUsers. Settings is
 * required and holds at most 4000 characters.
 */
using System.Data.Entity.ModelConfiguration;
using SMSPanel.Domain.Models;
using SMSPanel.Domain.Enums;

namespace SMSPanel.Domain.Models.Mapping
{
    public class PhonePadUserMap : EntityTypeConfiguration<PhonePadUser>
    {
        public PhonePadUserMap()
        {
            // Primary Key
            this.HasKey(t => t.ID);

            // Properties
            this.Property(t => t.Settings)
                .IsRequired()
                .HasMaxLength(4000);

            // Table & Column Mappings
            this.ToTable("PhonePadUsers");
            this.Property(t => t.ID).HasColumnName("Id");
            this.Property(t => t.UserId).HasColumnName("UserId");
            this.Property(t => t.Settings).HasColumnName("Settings");
            this.Property(t => t.PhoneBookGroupsId).HasColumnName("PhoneBookGroupsId");
            // The property productType begins with a lower-case letter, but its column is
            // ProductType, so SQL written by hand must use the column spelling.
            this.Property(t => t.productType).HasColumnName("ProductType");
            this.Property(t => t.TempReplyMessage).HasColumnName("TempReplyMessage");

            // Relationships
            this.HasRequired(t => t.PhoneBookGroup)
                .WithMany(t => t.PhonePadUsers)
                .HasForeignKey(d => d.PhoneBookGroupsId);
        }
    }
}

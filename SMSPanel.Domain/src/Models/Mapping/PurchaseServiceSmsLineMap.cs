/*
 * Maps PurchaseServiceSmsLine to the PurchaseServiceSmsLines table, with each property stored in a
 * column of the same name. Every row must point to an SMS line and to two users, the creator and
 * the last changer, through separate foreign keys. The IDs, dates and IPs of both users are stored
 * alongside the price, payment status and active flag.
 */
using System.Data.Entity.ModelConfiguration;

namespace SMSPanel.Domain.Models.Mapping
{
    public class PurchaseServiceSmsLineMap : EntityTypeConfiguration<PurchaseServiceSmsLine>
    {
        public PurchaseServiceSmsLineMap()
        {
            // Primary Key
            this.HasKey(t => t.ID);

            // Properties
            this.Property(t => t.Desc)
                .IsRequired()
                .HasMaxLength(100);

            this.Property(t => t.CreatorIP)
                .IsRequired()
                .HasMaxLength(15);

            this.Property(t => t.LastChangerIP)
                .IsRequired()
                .HasMaxLength(15);

            // Table & Column Mappings
            this.ToTable("PurchaseServiceSmsLines");
            this.Property(t => t.ID).HasColumnName("ID");
            this.Property(t => t.SMSLines_ID).HasColumnName("SMSLines_ID");
            this.Property(t => t.PaymentStatus).HasColumnName("PaymentStatus");
            this.Property(t => t.SmsLinePrice).HasColumnName("SmsLinePrice");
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
                .WithMany()
                .HasForeignKey(d => d.Users_ID_Creator);
            // Both user links use WithMany() with no collection on the user side, and each has its
            // own foreign key. EF therefore keeps creator and last changer as two distinct
            // relationships.
            this.HasRequired(t => t.LastChanger)
                .WithMany()
                .HasForeignKey(d => d.Users_ID_LastChanger);
            // This link is required, so a purchase cannot be saved unless SMSLines_ID refers to an
            // existing SMS line.
            this.HasRequired(t => t.Line)
                .WithMany()
                .HasForeignKey(d => d.SMSLines_ID);

        }
    }
}

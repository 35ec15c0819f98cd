/*
 * Configures the Entity Framework mapping of CustomerClubContact onto the CustomerClubContacts
 * table. Each property is bound to a column of the same name. Each row is linked to a phone book
 * and an SMS line, and may also be linked to an inbox/outbox message.
 */
using System.Data.Entity.ModelConfiguration;

namespace SMSPanel.Domain.Models.Mapping
{
    public class CustomerClubContactMap : EntityTypeConfiguration<CustomerClubContact>
    {
        public CustomerClubContactMap()
        {
            // Primary Key
            this.HasKey(x => x.ID);

            // Table & Column Mappings
            ToTable("CustomerClubContacts");
            Property(x => x.ID).HasColumnName("ID");
            Property(x => x.PhoneBookId).HasColumnName("PhoneBookId");
            Property(x => x.SmsInOutBoxId).HasColumnName("SmsInOutBoxId");
            Property(x => x.SmsLineId).HasColumnName("SmsLineId");
            Property(x => x.Status).HasColumnName("Status");
            Property(x => x.CreateDateTime).HasColumnName("CreateDateTime");

            // Relationships
            this.HasRequired(x => x.PhoneBook)
                .WithMany()
                .HasForeignKey(x => x.PhoneBookId);

            // This link is optional, so a contact row may have no message. For HasOptional, EF
            // needs SmsInOutBoxId to be a nullable type.
            this.HasOptional(x => x.SmsInOutBox)
                .WithMany()
                .HasForeignKey(x => x.SmsInOutBoxId);

            this.HasRequired(x => x.SmsLine)
                .WithMany()
                .HasForeignKey(x => x.SmsLineId);
        }
    }
}

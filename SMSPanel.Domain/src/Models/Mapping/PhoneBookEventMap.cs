/*
 * Maps phone book events to the PhoneBookEvents table. Each event is tied to exactly one PhoneBook
 * through a required key and carries a required Title of up to 100 characters.
 */
using System.Data.Entity.ModelConfiguration;
using SMSPanel.Domain.Enums;

namespace SMSPanel.Domain.Models.Mapping
{
    public class PhoneBookEventMap : EntityTypeConfiguration<PhoneBookEvent>
    {
        public PhoneBookEventMap()
        {
            // Primary Key
            HasKey(t => t.ID);

            // Properties
            Property(t => t.Title)
                .IsRequired()
                .HasMaxLength(100);

            // Table & Column Mappings
            ToTable("PhoneBookEvents");
            Property(t => t.ID).HasColumnName("ID");
            // PhoneBooks_ID backs the required PhoneBook relationship below, so it cannot be null.
            Property(t => t.PhoneBooks_ID).HasColumnName("PhoneBooks_ID");
            Property(t => t.Type).HasColumnName("Type");
            Property(t => t.Title).HasColumnName("Title");
            Property(t => t.OccurrenceDateTime).HasColumnName("OccurrenceDateTime");
            Property(t => t.IsActive).HasColumnName("IsActive");

            // Relationships
            HasRequired(t => t.PhoneBook)
                .WithMany(t => t.PhoneBookEvetns)
                .HasForeignKey(d => d.PhoneBooks_ID);

        }
    }
}

/*
 * Maps the PhoneBooksInGroups join rows, each tying one phone book to one phone book group through
 * two required foreign keys.
 */
using System.Data.Entity.ModelConfiguration;

namespace SMSPanel.Domain.Models.Mapping
{
    public class PhoneBooksInGroupMap : EntityTypeConfiguration<PhoneBooksInGroup>
    {
        public PhoneBooksInGroupMap()
        {
            // Table & Column Mappings
            ToTable("PhoneBooksInGroups");
            // No HasKey call is made, so EF's naming convention takes the ID property as the key.
            Property(t => t.ID).HasColumnName("ID");
            Property(t => t.PhoneBooks_ID).HasColumnName("PhoneBooks_ID");
            Property(t => t.PhoneBookGroups_ID).HasColumnName("PhoneBookGroups_ID");

            // Relationships
            HasRequired(t => t.PhoneBook)
                .WithMany(t => t.PhoneBooksInGroups)
                .HasForeignKey(d => d.PhoneBooks_ID);
            HasRequired(t => t.PhoneBookGroup)
                .WithMany(t => t.PhoneBooksInGroups)
                .HasForeignKey(d => d.PhoneBookGroups_ID);

        }
    }
}

using System.Data.Entity.ModelConfiguration;

namespace SMSPanel.Domain.Models.Mapping
{
    /// <summary>
    /// Maps one number of a number bank node; every number belongs to exactly one node.
    /// </summary>
    public class BankContactNumberMap : EntityTypeConfiguration<BankContactNumber>
    {
        public BankContactNumberMap()
        {
            // Primary Key
            this.HasKey(t => t.ID);

            // Table & Column Mappings
            this.ToTable("BankContactNumbers");
            this.Property(t => t.ID).HasColumnName("ID");
            this.Property(t => t.BankContacts_ID).HasColumnName("BankContacts_ID");
            this.Property(t => t.Number).HasColumnName("Number");

            // Relationships
            this.HasRequired(t => t.BankContact)
                .WithMany(t => t.BankContactNumbers)
                .HasForeignKey(d => d.BankContacts_ID);
        }
    }
}

using System.Data.Entity.ModelConfiguration;

namespace SMSPanel.Domain.Models.Mapping
{
    /// <summary>
    /// Maps the e-mail addresses left for news of coming features.
    /// </summary>
    public class ComingSoonEmailMap : EntityTypeConfiguration<ComingSoonEmail>
    {
        public ComingSoonEmailMap()
        {
            // Primary Key
            this.HasKey(t => t.ID);

            // Table & Column Mappings
            this.ToTable("ComingSoonEmails");
            this.Property(t => t.ID).HasColumnName("ID");
            this.Property(t => t.Email).HasColumnName("Email");
            this.Property(t => t.Item).HasColumnName("Item");
            this.Property(t => t.Date).HasColumnName("Date");
            this.Property(t => t.IP).HasColumnName("IP");
            this.Property(t => t.Agent).HasColumnName("Agent");
        }
    }
}

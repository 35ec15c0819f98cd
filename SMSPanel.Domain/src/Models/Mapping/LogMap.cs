using System.Data.Entity.ModelConfiguration;

namespace SMSPanel.Domain.Models.Mapping
{
    /// <summary>
    /// Maps the activity log: who (Users_ID) did what (LogType) on which sub-entity, from which
    /// IP and page. Its foreign keys do not follow EF naming, so they are given here.
    /// </summary>
    public class LogMap : EntityTypeConfiguration<Log>
    {
        public LogMap()
        {
            // Primary Key
            this.HasKey(t => t.ID);

            // Table & Column Mappings
            this.ToTable("Logs");
            this.Property(t => t.ID).HasColumnName("ID");
            this.Property(t => t.Users_ID).HasColumnName("Users_ID");
            this.Property(t => t.SubEntities_ID).HasColumnName("SubEntities_ID");
            this.Property(t => t.LogType).HasColumnName("LogType");
            this.Property(t => t.IP).HasColumnName("IP");
            this.Property(t => t.Agent).HasColumnName("Agent");
            this.Property(t => t.Page).HasColumnName("Page");
            this.Property(t => t.Referal).HasColumnName("Referal");
            this.Property(t => t.DateTime).HasColumnName("DateTime");
            this.Property(t => t.Desc).HasColumnName("Desc");

            // Relationships
            this.HasOptional(t => t.SubEntity)
                .WithMany(t => t.Logs)
                .HasForeignKey(d => d.SubEntities_ID);
            this.HasRequired(t => t.User)
                .WithMany(t => t.Logs)
                .HasForeignKey(d => d.Users_ID);
        }
    }
}

using System.Data.Entity.ModelConfiguration;

namespace SMSPanel.Domain.Models.Mapping
{
    /// <summary>
    /// Maps the entities (screens and records) that permissions are grouped under; each has its
    /// sub-entities.
    /// </summary>
    public class EntityMap : EntityTypeConfiguration<Entity>
    {
        public EntityMap()
        {
            // Primary Key
            this.HasKey(t => t.ID);

            // Table & Column Mappings
            this.ToTable("Entities");
            this.Property(t => t.ID).HasColumnName("ID");
            this.Property(t => t.SubSystemType).HasColumnName("SubSystemType");
            this.Property(t => t.Name).HasColumnName("Name");
            this.Property(t => t.IsActive).HasColumnName("IsActive");
            this.Property(t => t.IsProcess).HasColumnName("IsProcess");
            this.Property(t => t.IsCoding).HasColumnName("IsCoding");
        }
    }
}

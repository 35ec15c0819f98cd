/*
 * Maps SubEntity to the SubEntities table with a required Name of up to 100 characters and three
 * flag columns. Each sub-entity is tied to a required parent Entity through Entities_ID, and the
 * parent's SubEntities collection gathers them.
 */
namespace SMSPanel.Domain.Models.Mapping
{
    using System.Data.Entity.ModelConfiguration;
    using System.ComponentModel.DataAnnotations.Schema;

    public class SubEntityMap : EntityTypeConfiguration<SubEntity>
    {
        #region Constructors

        /// <summary>
        /// With DatabaseGeneratedOption.None, the caller must set ID before saving. Entity
        /// Framework sends that value as given, and the primary key rejects a repeated ID.
        /// </summary>
        public SubEntityMap()
        {
            // Primary Key
            HasKey(t => t.ID);

            // Properties
            Property(t => t.ID)
                .HasDatabaseGeneratedOption(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None);

            Property(t => t.Name)
                .IsRequired()
                .HasMaxLength(100);

            // Table & Column Mappings
            ToTable("SubEntities");
            Property(t => t.ID).HasColumnName("ID");
            Property(t => t.Entities_ID).HasColumnName("Entities_ID");
            Property(t => t.Name).HasColumnName("Name");
            Property(t => t.IsActive).HasColumnName("IsActive");
            Property(t => t.IsOperation).HasColumnName("IsOperation");
            Property(t => t.InPermission).HasColumnName("InPermission");

            // Relationships
            HasRequired(t => t.Entity)
                .WithMany(t => t.SubEntities)
                .HasForeignKey(d => d.Entities_ID);
        }

        #endregion

    }
}

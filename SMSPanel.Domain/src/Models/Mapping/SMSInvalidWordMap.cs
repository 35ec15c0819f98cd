/*
 * Maps SMSInvalidWord to the SMSInvalidWords table, keyed by ID, with a required Word of at most
 * 50 characters and two flag columns. No relationship is declared, and the nullability of IsActive
 * and BlockDefinitely follows their property types.
 */
namespace SMSPanel.Domain.Models.Mapping
{
    using System.Data.Entity.ModelConfiguration;

    public class SMSInvalidWordMap : EntityTypeConfiguration<SMSInvalidWord>
    {
        #region Constructors

        public SMSInvalidWordMap()
        {
            // Primary Key
            HasKey(t => t.ID);

            // Properties
            Property(t => t.Word)
                .IsRequired()
                .HasMaxLength(50);

            // Table & Column Mappings
            ToTable("SMSInvalidWords");
            Property(t => t.ID).HasColumnName("ID");
            Property(t => t.Word).HasColumnName("Word");
            Property(t => t.IsActive).HasColumnName("IsActive");
            Property(t => t.BlockDefinitely).HasColumnName("BlockDefinitely");
        }

        #endregion

    }
}

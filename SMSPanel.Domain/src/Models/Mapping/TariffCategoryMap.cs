/*
 * Maps TariffCategory to the TariffCategories table with a required Title of up to 100 characters,
 * an optional Desc of up to 500, an active flag and audit columns. Neither IP column is required
 * and both user links are optional, so a category can be saved without audit data.
 */
namespace SMSPanel.Domain.Models.Mapping
{
    using System.Data.Entity.ModelConfiguration;

    public class TariffCategoryMap : EntityTypeConfiguration<TariffCategory>
    {
        #region Constructors

        public TariffCategoryMap()
        {
            // Primary Key
            HasKey(t => t.ID);

            // Properties
            Property(t => t.Title)
                .IsRequired()
                .HasMaxLength(100);

            Property(t => t.Desc)
                .HasMaxLength(500);

            // Both IP columns are nullable. When a value is given, it is still limited to 15
            // characters, the length of 255.255.255.255.
            Property(t => t.CreatorIP)
                .HasMaxLength(15);

            Property(t => t.LastChangerIP)
                .HasMaxLength(15);

            // Table & Column Mappings
            ToTable("TariffCategories");
            Property(t => t.ID).HasColumnName("ID");
            Property(t => t.Title).HasColumnName("Title");
            Property(t => t.Desc).HasColumnName("Desc");
            Property(t => t.IsActive).HasColumnName("IsActive");
            Property(t => t.Users_ID_Creator).HasColumnName("Users_ID_Creator");
            Property(t => t.Users_ID_LastChanger).HasColumnName("Users_ID_LastChanger");
            Property(t => t.CreateDateTime).HasColumnName("CreateDateTime");
            Property(t => t.LastChangeDateTime).HasColumnName("LastChangeDateTime");
            Property(t => t.CreatorIP).HasColumnName("CreatorIP");
            Property(t => t.LastChangerIP).HasColumnName("LastChangerIP");

            // Relationships
            HasOptional(t => t.Creator)
                .WithMany(t => t.CreatorTariffCategories)
                .HasForeignKey(d => d.Users_ID_Creator);
            // HasOptional allows null in Users_ID_Creator and Users_ID_LastChanger. When either is
            // set, it must match an existing user, whose collections list the categories that user
            // created or last changed.
            HasOptional(t => t.LastChanger)
                .WithMany(t => t.LastChangerTariffCategories)
                .HasForeignKey(d => d.Users_ID_LastChanger);

        }

        #endregion

    }
}

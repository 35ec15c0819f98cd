/*
 * Maps the tariff entity to the Tariffs table with Entity Framework's fluent configuration. The
 * constructor sets the key and marks the text columns required and length-limited. It pins every
 * column name and declares three required foreign keys: one to a tariff category, and two to users
 * that record who created the row and who last changed it.
 */
using System.Data.Entity.ModelConfiguration;

namespace SMSPanel.Domain.Models.Mapping
{
    public class TariffMap : EntityTypeConfiguration<Tariff>
    {
        public TariffMap()
        {
            // Primary Key
            HasKey(t => t.ID);

            // Properties
            Property(t => t.Title)
                .IsRequired()
                .HasMaxLength(255);

            Property(t => t.Desc)
                .IsRequired()
                .HasMaxLength(500);

            Property(t => t.CreatorIP)
                .IsRequired()
                .HasMaxLength(15);

            Property(t => t.LastChangerIP)
                .IsRequired()
                .HasMaxLength(15);

            // Table & Column Mappings
            ToTable("Tariffs");
            // Each column name is given explicitly and matches its property, so renaming a
            // property in code leaves the database column unchanged.
            Property(t => t.ID).HasColumnName("ID");
            Property(t => t.TariffCategories_ID).HasColumnName("TariffCategories_ID");
            Property(t => t.Title).HasColumnName("Title");
            // FromPrice, ToPrice and UnitPrice get no precision here, so the convention default
            // for their type decides the column shape.
            Property(t => t.FromPrice).HasColumnName("FromPrice");
            Property(t => t.ToPrice).HasColumnName("ToPrice");
            Property(t => t.UnitPrice).HasColumnName("UnitPrice");
            Property(t => t.IsActive).HasColumnName("IsActive");
            Property(t => t.Desc).HasColumnName("Desc");
            Property(t => t.Users_ID_Creator).HasColumnName("Users_ID_Creator");
            Property(t => t.Users_ID_LastChanger).HasColumnName("Users_ID_LastChanger");
            Property(t => t.CreateDateTime).HasColumnName("CreateDateTime");
            Property(t => t.LastChangeDateTime).HasColumnName("LastChangeDateTime");
            Property(t => t.CreatorIP).HasColumnName("CreatorIP");
            Property(t => t.LastChangerIP).HasColumnName("LastChangerIP");

            // Relationships
            HasRequired(t => t.TariffCategory)
                .WithMany(t => t.Tariffs)
                .HasForeignKey(d => d.TariffCategories_ID);
            // Creator and LastChanger both reach the users table through separate keys, and each
            // names its own inverse collection, so EF keeps them as two distinct relationships.
            HasRequired(t => t.Creator)
                .WithMany(t => t.CreatorTariffs)
                .HasForeignKey(d => d.Users_ID_Creator);
            HasRequired(t => t.LastChanger)
                .WithMany(t => t.LastChangerTariffs)
                .HasForeignKey(d => d.Users_ID_LastChanger);
        }
    }
}

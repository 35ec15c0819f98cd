/*
 * Maps line tariffs to the LineTariffs table, with an optional description of up to 255
 * characters, required IP strings, and a required link to the creator.
 */
using System.Data.Entity.ModelConfiguration;

namespace SMSPanel.Domain.Models.Mapping
{
    public class LineTariffMap : EntityTypeConfiguration<LineTariff>
    {
        public LineTariffMap()
        {
            // Primary Key
            HasKey(t => t.ID);

            // Properties
            Property(t => t.Desc)
                .HasMaxLength(255);

            Property(t => t.CreatorIP)
                .IsRequired()
                .HasMaxLength(15);

            Property(t => t.LastChangerIP)
                .IsRequired()
                .HasMaxLength(15);

            // Table & Column Mappings
            ToTable("LineTariffs");
            Property(t => t.ID).HasColumnName("ID");
            // Title gets no length or required setting here, so its column follows the conventions
            // for its property type.
            Property(t => t.Title).HasColumnName("Title");
            Property(t => t.Desc).HasColumnName("Desc");
            Property(t => t.Users_ID_Creator).HasColumnName("Users_ID_Creator");
            // Users_ID_LastChanger is mapped only as a plain column. Unlike the creator key, no
            // relationship is configured for it, so this map adds no foreign key for it.
            Property(t => t.Users_ID_LastChanger).HasColumnName("Users_ID_LastChanger");
            Property(t => t.CreateDateTime).HasColumnName("CreateDateTime");
            Property(t => t.LastChangeDateTime).HasColumnName("LastChangeDateTime");
            Property(t => t.CreatorIP).HasColumnName("CreatorIP");
            Property(t => t.LastChangerIP).HasColumnName("LastChangerIP");

            // Relationships
            HasRequired(t => t.Creator)
                .WithMany(t => t.LineTariffs)
                .HasForeignKey(d => d.Users_ID_Creator);

        }
    }
}

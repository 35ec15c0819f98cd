/*
 * Maps SliderSettings to the SliderSettings table keyed on ID, names every column explicitly, and
 * links each slide to a required Domain. No length or required rules are set, so those follow the
 * property types.
 */
using System.Data.Entity.ModelConfiguration;

namespace SMSPanel.Domain.Models.Mapping
{
    public class SliderSettingsMap : EntityTypeConfiguration<SliderSettings>
    {
        public SliderSettingsMap()
        {
            // Primary Key
            HasKey(t => t.ID);

            // Table & Column Mappings
            ToTable("SliderSettings");
            Property(t => t.ID).HasColumnName("ID");
            // Domain_Id is the key of the required Domain link set up below; WithMany() there
            // takes no collection, so Domain has no navigation back to its slides.
            Property(t => t.Domain_Id).HasColumnName("Domain_Id");
            Property(t => t.Image).HasColumnName("Image");
            Property(t => t.Title).HasColumnName("Title");
            Property(t => t.Content).HasColumnName("Content");
            Property(t => t.IsActive).HasColumnName("IsActive");
            // Order is a reserved word in SQL, but EF brackets column names in the SQL it
            // generates, so the name works as is.
            Property(t => t.Order).HasColumnName("Order");
            Property(t => t.Users_ID_Creator).HasColumnName("Users_ID_Creator");
            Property(t => t.Users_ID_LastChanger).HasColumnName("Users_ID_LastChanger");
            Property(t => t.CreateDateTime).HasColumnName("CreateDateTime");
            Property(t => t.LastChangeDateTime).HasColumnName("LastChangeDateTime");
            Property(t => t.CreatorIp).HasColumnName("CreatorIp");
            Property(t => t.LastChangerIp).HasColumnName("LastChangerIp");

            // Relationships
            // Domain is reached through Domain_Id; without this EF would look for a Domain_ID
            // column of its own.
            HasRequired(t => t.Domain)
                .WithMany()
                .HasForeignKey(d => d.Domain_Id);
        }
    }
}

/*
 * Entity Framework 6 configuration for LBSRequest. It sets the key and the length and required
 * rules, maps the LBSRequests table with explicit column names, and adds required links to the
 * creating and last-changing user.
 */
using System.Data.Entity.ModelConfiguration;

namespace SMSPanel.Domain.Models.Mapping
{
    public class LBSRequestMap : EntityTypeConfiguration<LBSRequest>
    {
        public LBSRequestMap()
        {
            // Primary Key
            HasKey(t => t.ID);

            // Properties
            Property(t => t.LocationName)
                .IsRequired()
                .HasMaxLength(500);

            // TestNumber is required and limited to 30 characters; it has no explicit column name
            // below, so its column takes the property name.
            Property(t => t.TestNumber)
                .IsRequired()
                .HasMaxLength(30);

            Property(t => t.MessageContent)
                .HasMaxLength(1000);

            // Both IP columns are required and capped at 15 characters, enough for a dotted IPv4
            // address like 192.168.100.200.
            Property(t => t.CreatorIP)
                .IsRequired()
                .HasMaxLength(15);

            Property(t => t.LastChangerIP)
                .IsRequired()
                .HasMaxLength(15);

            // Table & Column Mappings
            ToTable("LBSRequests");
            Property(t => t.ID).HasColumnName("ID");
            Property(t => t.RequestCount).HasColumnName("RequestCount");
            Property(t => t.LocationName).HasColumnName("LocationName");
            Property(t => t.Location).HasColumnName("Location");
            Property(t => t.MessageContent).HasColumnName("MessageContent");
            Property(t => t.Desc).HasColumnName("Desc");
            Property(t => t.Status).HasColumnName("Status");
            Property(t => t.Users_ID_Creator).HasColumnName("Users_ID_Creator");
            Property(t => t.Users_ID_LastChanger).HasColumnName("Users_ID_LastChanger");
            Property(t => t.CreateDateTime).HasColumnName("CreateDateTime");
            Property(t => t.LastChangeDateTime).HasColumnName("LastChangeDateTime");
            Property(t => t.CreatorIP).HasColumnName("CreatorIP");
            Property(t => t.LastChangerIP).HasColumnName("LastChangerIP");

            // Relationships
            HasRequired(t => t.Creator)
                .WithMany(t => t.CreatorLBSRequests)
                .HasForeignKey(d => d.Users_ID_Creator);
            // Creator and LastChanger are separate required links, each with its own inverse
            // collection on the related entity and its own key column.
            HasRequired(t => t.LastChanger)
                .WithMany(t => t.LastChangerLBSRequests)
                .HasForeignKey(d => d.Users_ID_LastChanger);

        }
    }
}

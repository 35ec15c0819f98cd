/*
 * Maps FrequentTopic onto the FrequentTopics table with the audit pattern these maps share:
 * required IP strings of at most 15 characters and two required links to the users table, one for
 * the creator and one for the last changer. A topic has no other relationship, and UsedForType,
 * Title, Text and IsActive are stored as plain columns.
 */
using System.Data.Entity.ModelConfiguration;

namespace SMSPanel.Domain.Models.Mapping
{
    /// <summary>
    /// Maps the frequently used topics offered when writing messages.
    /// </summary>
    public class FrequentTopicMap : EntityTypeConfiguration<FrequentTopic>
    {
        public FrequentTopicMap()
        {
            // Primary Key
            this.HasKey(t => t.ID);

            // Properties
            this.Property(t => t.CreatorIP)
                .IsRequired()
                .HasMaxLength(15);

            // Being required with a 15-character cap, this column makes EF validation reject a
            // null or any longer address text, such as a full IPv6 address, before any SQL runs.
            this.Property(t => t.LastChangerIP)
                .IsRequired()
                .HasMaxLength(15);

            // Table & Column Mappings
            this.ToTable("FrequentTopics");
            this.Property(t => t.ID).HasColumnName("ID");
            this.Property(t => t.UsedForType).HasColumnName("UsedForType");
            this.Property(t => t.Title).HasColumnName("Title");
            this.Property(t => t.Text).HasColumnName("Text");
            this.Property(t => t.IsActive).HasColumnName("IsActive");
            this.Property(t => t.Users_ID_Creator).HasColumnName("Users_ID_Creator");
            this.Property(t => t.Users_ID_LastChanger).HasColumnName("Users_ID_LastChanger");
            this.Property(t => t.CreateDateTime).HasColumnName("CreateDateTime");
            this.Property(t => t.LastChangeDateTime).HasColumnName("LastChangeDateTime");
            this.Property(t => t.CreatorIP).HasColumnName("CreatorIP");
            this.Property(t => t.LastChangerIP).HasColumnName("LastChangerIP");

            // Relationships
            this.HasRequired(t => t.Creator)
                .WithMany(t => t.CreatorFrequentTopics)
                .HasForeignKey(d => d.Users_ID_Creator);
            // Each user link names its own collection on the user side, which keeps
            // CreatorFrequentTopics and LastChangerFrequentTopics as two separate relationships
            // over the same table.
            this.HasRequired(t => t.LastChanger)
                .WithMany(t => t.LastChangerFrequentTopics)
                .HasForeignKey(d => d.Users_ID_LastChanger);
        }
    }
}

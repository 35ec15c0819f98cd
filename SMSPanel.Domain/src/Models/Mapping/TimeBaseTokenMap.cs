/*
 * Maps TimeBaseToken to the TimeBaseTokens table. It stores a token string of at most 80
 * characters, tied to a user ID and a creation time, and all three are required.
 */
using System.Data.Entity.ModelConfiguration;

namespace SMSPanel.Domain.Models.Mapping
{
    public class TimeBaseTokenMap : EntityTypeConfiguration<TimeBaseToken>
    {
        public TimeBaseTokenMap()
        {
            // Primary Key
            HasKey(t => t.ID);

            // Properties
            Property(t => t.Token)
                .IsRequired()
                .HasMaxLength(80);

            // No relationship is configured, so this map treats UserId as a plain required column
            // with no navigation or foreign key.
            Property(t => t.UserId)
                .IsRequired();

            Property(t => t.CreateDateTime)
                .IsRequired();

            ToTable("TimeBaseTokens");
            Property(t => t.ID).HasColumnName("Id");
            Property(t => t.Token).HasColumnName("Token");
            Property(t => t.UserId).HasColumnName("UserId");
            Property(t => t.CreateDateTime).HasColumnName("CreateDateTime");
        }
    }
}

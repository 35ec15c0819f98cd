/*
 * Maps UserServiceLinePattern to the UserServiceLinePatterns table. It stores a user ID, a
 * pattern, a title, a TempPattern, a status and a rejection description, and configures no
 * relationships.
 */
using System.Data.Entity.ModelConfiguration;

namespace SMSPanel.Domain.Models.Mapping
{
    public class UserServiceLinePatternMap : EntityTypeConfiguration<UserServiceLinePattern>
    {
        public UserServiceLinePatternMap()
        {
            // Primary Key
            HasKey(t => t.ID);

            // Properties
            Property(t => t.Pattern)
                .HasMaxLength(2500);

            Property(t => t.PatternTitle)
                .HasMaxLength(250);

            Property(t => t.TempPattern)
                .HasMaxLength(2500);

            // Table & Column Mappings
            ToTable("UserServiceLinePatterns");
            Property(t => t.ID).HasColumnName("Id");
            Property(t => t.UserId).HasColumnName("UserId");
            // The Pattern property is stored in the Patterns column. TempPattern has the same
            // 2500-character limit, while RejectDesc gets no length here and follows EF
            // conventions.
            Property(t => t.Pattern).HasColumnName("Patterns");
            Property(t => t.PatternTitle).HasColumnName("PatternTitle");
            Property(t => t.TempPattern).HasColumnName("TempPattern");
            Property(t => t.PatternStatus).HasColumnName("PatternStatus");
            Property(t => t.RejectDesc).HasColumnName("RejectDesc");
        }
    }
}

/*
 * Maps SMSLinesSubjects to the SMSLinesSubjects table. It has an ID key and a required Subject of
 * at most 400 characters.
 */
using System.Data.Entity.ModelConfiguration;

namespace SMSPanel.Domain.Models.Mapping
{
    public class SMSLinesSubjectsMap : EntityTypeConfiguration<SMSLinesSubjects>
    {
        public SMSLinesSubjectsMap()
        {
            // Primary Key
            HasKey(t => t.ID);

            // Properties
            Property(t => t.Subject).IsRequired().HasMaxLength(400);

            // Table & Column Mappings
            ToTable("SMSLinesSubjects");
            // The property is named ID, but it is stored in a column named Id.
            Property(t => t.ID).HasColumnName("Id");
            Property(t => t.Subject).HasColumnName("Subject");
        }
    }
}

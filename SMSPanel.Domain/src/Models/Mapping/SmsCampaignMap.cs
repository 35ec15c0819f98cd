/*
 * Maps SMSCampaign to the SMSCampaigns table, keyed by ID, and only caps the lengths of its text
 * columns. None of them is marked required, so string columns stay nullable.
 */
using System.Data.Entity.ModelConfiguration;

namespace SMSPanel.Domain.Models.Mapping
{
    public class SMSCampaignMap : EntityTypeConfiguration<SMSCampaign>
    {
        public SMSCampaignMap()
        {
            // Primary Key
            this.HasKey(t => t.ID);

            // Properties
            this.Property(t => t.RemoveSentNumbers_Usernames)
                .HasMaxLength(500);

            this.Property(t => t.SentNumbers_CitiesId)
                .HasMaxLength(100);

            this.Property(t => t.SentNumbers_Postalcodes)
                .HasMaxLength(1000);

            this.Property(t => t.SentNumbers_OperatorPrefixes)
                .HasMaxLength(1000);

            // Feedback is capped at 2500 characters, the largest cap in this map, while
            // CreatorInfo below is limited to 100.
            this.Property(t => t.Feedback)
                .HasMaxLength(2500);
            
            this.Property(t => t.CreatorInfo)
                .HasMaxLength(100);


            // Table & Column Mappings
            this.ToTable("SMSCampaigns");

            this.Property(t => t.ID).HasColumnName("Id");
        }
    }
}

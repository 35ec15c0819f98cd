/*
 * Maps UserThresholdWarningReports to the UserThresholdWarningReports table, with ID as the key
 * stored in the Id column; all other columns follow the default conventions.
 */
using System.Data.Entity.ModelConfiguration;

namespace SMSPanel.Domain.Models.Mapping
{
    public class UserThresholdWarningReportsMap : EntityTypeConfiguration<UserThresholdWarningReports>
    {
        public UserThresholdWarningReportsMap()
        {
            // Primary Key
            this.HasKey(t => t.ID);

            // Table & Column Mappings
            this.Property(t => t.ID).HasColumnName("Id");
            this.ToTable("UserThresholdWarningReports");
        }
    }
}

/*
 * Maps BlackListedUser to the BlackListedUsers table, with ID as the key.
 */
using SMSPanel.Domain.Models;
using System.Data.Entity.ModelConfiguration;

namespace SMSPanel.Domain.Models.Mapping
{
    public class BlackListedUserMap : EntityTypeConfiguration<BlackListedUser>
    {
        public BlackListedUserMap()
        {
            // Primary Key
            this.HasKey(t => t.ID);

            // Table & Column Mappings
            this.ToTable("BlackListedUsers");
            this.Property(t => t.ID).HasColumnName("Id");
            this.Property(t => t.NationalCode).HasColumnName("NationalCode");
            // The PhoneNumber property reads and writes the MobileNumber column, so queries on
            // PhoneNumber are translated to that column name.
            this.Property(t => t.PhoneNumber).HasColumnName("MobileNumber");
        }
    }
}

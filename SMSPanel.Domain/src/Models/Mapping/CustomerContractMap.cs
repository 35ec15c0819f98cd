/*
 * Maps CustomerContract to the CustomerContracts table with ID as the key; all other columns take
 * their names from the properties by convention.
 */
using System.Data.Entity.ModelConfiguration;

namespace SMSPanel.Domain.Models.Mapping
{
    public class CustomerContractMap : EntityTypeConfiguration<CustomerContract>
    {
        public CustomerContractMap()
        {
            // Primary Key
            this.HasKey(t => t.ID);

            // Table & Column Mappings
            this.ToTable("CustomerContracts");
        }
    }
}

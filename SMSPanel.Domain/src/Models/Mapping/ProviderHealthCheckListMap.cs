/*
 * Maps ProviderHealthCheckList to the ProvidersHealthCheckList table, keyed by ID, with Number
 * limited to 50 characters. The table name is given explicitly, and no column is marked required
 * here.
 */
using System.Data.Entity.ModelConfiguration;
using SMSPanel.Domain.Models;
using SMSPanel.Common.Enums;

namespace SMSPanel.Domain.Models.Mapping
{
    public class ProviderHealthCheckListMap : EntityTypeConfiguration<ProviderHealthCheckList>
    {
        public ProviderHealthCheckListMap()
        {
            // Primary Key
            this.HasKey(t => t.ID);

            // Properties
            this.Property(t => t.Number)
                .HasMaxLength(50);

            // Table & Column Mappings
            this.ToTable("ProvidersHealthCheckList");
            this.Property(t => t.ID).HasColumnName("Id");
            this.Property(t => t.UserId).HasColumnName("UserId");
            this.Property(t => t.Number).HasColumnName("Number");
            this.Property(t => t.MobileOperator).HasColumnName("MobileOperator");
        }
    }
}

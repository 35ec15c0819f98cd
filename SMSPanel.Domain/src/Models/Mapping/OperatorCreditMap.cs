/*
 * Sets only the relationship. Each OperatorCredit needs an SMSRoute, reached through SMSRoutes_Id
 * and listed in that route's OperatorCredits. The key and table follow EF conventions.
 */
using System.Data.Entity.ModelConfiguration;

namespace SMSPanel.Domain.Models.Mapping
{
    public class OperatorCreditMap : EntityTypeConfiguration<OperatorCredit>
    {
        public OperatorCreditMap()
        {
            // Relationships
            this.HasRequired(x => x.SMSRoute)
                .WithMany(x => x.OperatorCredits)
                .HasForeignKey(x => x.SMSRoutes_Id);
        }
    }
}

/*
 * Maps ProviderHealthCheckFeedback to the ProvidersHealthCheckFeedback table. Each row belongs to
 * one ProviderHealthCheckList through ProviderHealthCheckList_Id and is listed in that parent's
 * ProviderHealthCheckFeedbacks.
 */
using System.Data.Entity.ModelConfiguration;
using SMSPanel.Domain.Models;
using SMSPanel.Domain.Enums;

namespace SMSPanel.Domain.Models.Mapping
{
    public class ProviderHealthCheckFeedbackMap : EntityTypeConfiguration<ProviderHealthCheckFeedback>
    {
        public ProviderHealthCheckFeedbackMap()
        {
            // Primary Key
            this.HasKey(t => t.ID);

            // Table & Column Mappings
            this.ToTable("ProvidersHealthCheckFeedback");
            this.Property(t => t.ID).HasColumnName("Id");
            this.Property(t => t.SMSRouteId).HasColumnName("SMSRouteId");
            this.Property(t => t.Feedback).HasColumnName("Feedback");
            // The property name ends in _Id but the column name ends in _ID. The relationship
            // below uses this column as its required foreign key.
            this.Property(t => t.ProviderHealthCheckList_Id).HasColumnName("ProviderHealthCheckList_ID");

            // Relationships
            this.HasRequired(t => t.ProviderHealthCheckList)
                .WithMany(t => t.ProviderHealthCheckFeedbacks)
                .HasForeignKey(d => d.ProviderHealthCheckList_Id);

        }
    }
}

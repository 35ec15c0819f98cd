/*
 * Maps WebServiceAPIKey to the WebServiceAPIKeys table, keyed by ID, with KeyName capped at 100
 * characters and KeyValue at 200; neither column is required here.
 */
using SMSPanel.Domain.Models;
using System.Data.Entity.ModelConfiguration;

namespace SMSPanel.Domain.Models.Mapping
{
    public class WebServiceAPIKeyMap : EntityTypeConfiguration<WebServiceAPIKey>
    {
        public WebServiceAPIKeyMap()
        {
            // Primary Key
            this.HasKey(t => t.ID);

            // Properties
            this.Property(t => t.KeyName)
                .HasMaxLength(100);

            this.Property(t => t.KeyValue)
                .HasMaxLength(200);

            // Table & Column Mappings
            this.Property(t => t.ID).HasColumnName("Id");
            this.ToTable("WebServiceAPIKeys");
        }
    }
}

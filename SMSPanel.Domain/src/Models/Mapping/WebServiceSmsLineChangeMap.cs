/*
 * Maps WebServiceSmsLineChange to its table keyed on Id, and ties each change to one required
 * WebServiceSmsLineNumbers row through WebServiceSmsLineNumbers_Id.
 */
using System.Data.Entity.ModelConfiguration;

namespace SMSPanel.Domain.Models.Mapping
{
    public class WebServiceSmsLineChangeMap : EntityTypeConfiguration<WebServiceSmsLineChange>
    {
        public WebServiceSmsLineChangeMap()
        {
            ToTable("WebServiceSmsLineChange");
            HasKey(q => q.Id);
            Property(q => q.UserId).HasColumnName("UserId");
            // The line-numbers map configures this link too but names no key, so the key is set
            // only here.
            Property(q => q.WebServiceSmsLineNumbers_Id).HasColumnName("WebServiceSmsLineNumbers_Id").IsRequired();
            // 1:N
            HasRequired(q => q.LineNumbers)
                       .WithMany(q => q.SmsLineChanges)
                       .HasForeignKey(q => q.WebServiceSmsLineNumbers_Id);
        }
    }
}

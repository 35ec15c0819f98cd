/*
 * Maps WebServiceSmsLineNumbers to its table keyed on Id, requires Number and SmsRoute, and
 * declares the one-to-many link to its line changes, each of which must have a line.
 */
using System.Data.Entity.ModelConfiguration;

namespace SMSPanel.Domain.Models.Mapping
{
    public class WebServiceSmsLineNumbersMap : EntityTypeConfiguration<WebServiceSmsLineNumbers>
    {
        public WebServiceSmsLineNumbersMap()
        {
            ToTable("WebServiceSmsLineNumbers");
            HasKey(q => q.Id);
            Property(q => q.Number).HasColumnName("Number").IsRequired();
            Property(q => q.SmsRoute).HasColumnName("SmsRoute").IsRequired();
            // N:1
            HasMany(x => x.SmsLineChanges)
            .WithRequired(q => q.LineNumbers);
        }
    }
}

/*
 * Maps LineBlackList to the LineBlackList table keyed on Id, with Mobile and SmsLinesNumber named
 * explicitly; it sets no length or required rules.
 */
using System.Data.Entity.ModelConfiguration;

namespace SMSPanel.Domain.Models.Mapping
{
    public class LineBlackListMap : EntityTypeConfiguration<LineBlackList>
    {
        public LineBlackListMap()
        {
            ToTable("LineBlackList");

            HasKey(q => q.Id);
            Property(q => q.Mobile).HasColumnName("Mobile");
            Property(q => q.SmsLinesNumber).HasColumnName("SmsLinesNumber");
        }
    }
}

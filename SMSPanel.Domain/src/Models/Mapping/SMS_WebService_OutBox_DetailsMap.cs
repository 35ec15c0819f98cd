/*
 * Maps SMS_WebService_OutBox_Details to its table. It requires a Number of up to 50 characters,
 * limits RefId to 100, and stores Cost in a money column.
 */
using System.Data.Entity.ModelConfiguration;

namespace SMSPanel.Domain.Models.Mapping
{
    public class SMS_WebService_OutBox_DetailsMap : EntityTypeConfiguration<SMS_WebService_OutBox_Details>
    {
        public SMS_WebService_OutBox_DetailsMap()
        {

            // Properties
            Property(t => t.Number)
                .IsRequired()
                .HasMaxLength(50);

            Property(t => t.RefId)
                .HasMaxLength(100);

            // Table & Column Mappings
            ToTable("SMS_WebService_OutBox_Details");
            // There is no HasKey call, so the key comes from EF's convention of using the ID
            // property.
            Property(t => t.ID).HasColumnName("ID");
            Property(t => t.SMS_WebService_OutBox_Id).HasColumnName("SMS_WebService_OutBox_Id");
            Property(t => t.Number).HasColumnName("Number");
            Property(t => t.Delivery).HasColumnName("Delivery");
            Property(t => t.SendTime).HasColumnName("SendTime");
            // The SQL Server money type keeps four decimal places, so a cost of 12.34567 cannot be
            // stored with all its digits.
            Property(t => t.Cost).HasColumnName("Cost").HasColumnType("Money");
            Property(t => t.RefId).HasColumnName("RefId");
            Property(t => t.SendStatus).HasColumnName("SendStatus");
            Property(t => t.WebServiceOutboxDetailId).HasColumnName("WebServiceOutboxDetailId");
        }
    }
}

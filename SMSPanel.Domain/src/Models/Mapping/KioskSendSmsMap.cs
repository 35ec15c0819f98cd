/*
 * Maps KioskSendSms to the KioskSendSms table keyed by ID and names its columns after the
 * properties. It sets no lengths, required flags or relationships, so KioskSetting_Id and
 * PhoneBookInGroups_Id are plain columns in this map.
 */
using System.Data.Entity.ModelConfiguration;

namespace SMSPanel.Domain.Models.Mapping
{
    public class KioskSendSmsMap : EntityTypeConfiguration<KioskSendSms>
    {
        public KioskSendSmsMap()
        {
            //primary key
            HasKey(q => q.ID);

            //tables & column map

            ToTable("KioskSendSms");
            Property(q => q.KioskSetting_Id)
                .HasColumnName("KioskSetting_Id");
            Property(q => q.PhoneBookInGroups_Id)
                .HasColumnName("PhoneBookInGroups_Id");
            Property(q => q.IsSendSms)
                .HasColumnName("IsSendSms");
            // The column name keeps the property's spelling SendSmsDateTme, so the two must change
            // together.
            Property(q => q.SendSmsDateTme)
                .HasColumnName("SendSmsDateTme");
            Property(q => q.SendSmsType)
                .HasColumnName("SendSmsType");
            Property(q => q.SmsContent)
                .HasColumnName("SmsContent");
        }
    }
}

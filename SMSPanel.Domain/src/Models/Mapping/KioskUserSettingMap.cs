/*
 * Entity Framework 6 code-first configuration for KioskUserSetting, all built in the constructor.
 * It sets the key, caps string lengths and marks the two IP columns required. It then maps the
 * entity to the KioskUserSettings table with each column named explicitly. Finally it ties each
 * setting to its owner, creator, last changer and phone book group.
 */
using System.Data.Entity.ModelConfiguration;

namespace SMSPanel.Domain.Models.Mapping
{
    public class KioskUserSettingMap : EntityTypeConfiguration<KioskUserSetting>
    {
        public KioskUserSettingMap()
        {

            // Primary Key
            HasKey(t => t.ID);

            // Properties
            Property(t => t.BrandName)
                .HasMaxLength(50);

            Property(t => t.InvitePhoneSentence)
                .HasMaxLength(500);

            Property(t => t.ThanksPhoneSentence)
                .HasMaxLength(500);

            Property(t => t.WelcomeMessageToSend)
                .HasMaxLength(4000);

            Property(t => t.CEC_SurveySentence)
                .HasMaxLength(1000);

            Property(t => t.LogoImageType)
                .HasMaxLength(10);

            Property(t => t.CreatorIP)
                .IsRequired()
                .HasMaxLength(15);

            Property(t => t.LastChangerIP)
                .IsRequired()
                .HasMaxLength(15);

            // Table & Column Mappings
            ToTable("KioskUserSettings");
            // The column names here repeat the property names, which pins the database names so
            // that renaming a property in code does not change the column it reads.
            Property(t => t.ID).HasColumnName("ID");
            Property(t => t.BrandName).HasColumnName("BrandName");
            Property(t => t.IsActive).HasColumnName("IsActive");
            Property(t => t.InvitePhoneSentence).HasColumnName("InvitePhoneSentence");
            Property(t => t.ThanksPhoneSentence).HasColumnName("ThanksPhoneSentence");
            Property(t => t.WelcomeMessageToSend).HasColumnName("WelcomeMessageToSend");
            Property(t => t.LogoImageType).HasColumnName("LogoImageType");
            Property(t => t.PhoneBookGroups_ID).HasColumnName("PhoneBookGroups_ID");
            Property(t => t.Users_ID_Owner).HasColumnName("Users_ID_Owner");
            Property(t => t.IsCEC_Survey).HasColumnName("IsCEC_Survey");
            Property(t => t.CEC_SurveySentence).HasColumnName("CEC_SurveySentence");
            Property(t => t.ScreenSurveySentence).HasColumnName("ScreenSurveySentence");
            Property(t => t.IgnoreNumberWhenExistInOtherGroup).HasColumnName("IgnoreNumberWhenExistInOtherGroup");
            Property(t => t.Users_ID_Creator).HasColumnName("Users_ID_Creator");
            Property(t => t.Users_ID_LastChanger).HasColumnName("Users_ID_LastChanger");
            Property(t => t.CreateDateTime).HasColumnName("CreateDateTime");
            Property(t => t.LastChangeDateTime).HasColumnName("LastChangeDateTime");
            Property(t => t.CreatorIP).HasColumnName("CreatorIP");
            Property(t => t.LastChangerIP).HasColumnName("LastChangerIP");
            // DeviceId and the survey-link settings below get no length or required rule here, so
            // their nullability follows the property types.
            Property(t => t.DeviceId).HasColumnName("DeviceId");
            Property(t => t.TimerSendSurveyLink).HasColumnName("TimerSendSurveyLink");
            Property(t => t.IsSendSurveySmsLink).HasColumnName("IsSendSurveySmsLink");
            Property(t => t.SendSurveyLinkSms).HasColumnName("SendSurveyLinkSms");
            Property(t => t.SendSurveyContentSms).HasColumnName("SendSurveyContentSms");

            // Relationships
            HasRequired(t => t.Owner)
                .WithMany(t => t.OwnerKioskUserSetting)
                .HasForeignKey(d => d.Users_ID_Owner);
            // Owner, Creator and LastChanger each name their own inverse collection and key
            // column, because EF cannot pair them by convention when an entity references the same
            // related type more than once.
            HasRequired(t => t.Creator)
                .WithMany(t => t.CreatorKioskUserSetting)
                .HasForeignKey(d => d.Users_ID_Creator);
            HasRequired(t => t.LastChanger)
                .WithMany(t => t.LastChangerKioskUserSetting)
                .HasForeignKey(d => d.Users_ID_LastChanger);
            // The phone book group link is required as well, so PhoneBookGroups_ID must refer to
            // an existing group.
            HasRequired(t => t.KioskPhoneBookGroup)
                .WithMany(t => t.KioskUserSettings)
                .HasForeignKey(d => d.PhoneBookGroups_ID);

        }
    }
}

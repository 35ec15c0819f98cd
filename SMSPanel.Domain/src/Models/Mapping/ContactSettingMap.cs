/*
 * Sets up EF storage for ContactSetting in the ContactSettings table: optional contact strings
 * with length caps, required audit IPs, explicit column names and three required links. Social
 * links allow 255 characters, the four contact fields allow 100, and Address allows 200. The
 * domain owner link uses WithMany() with no argument, so the owner type has no collection of
 * contact settings, and it cascades deletes, so removing an owner removes its contact settings.
 * The creator and last changer links are each paired with their own collection on the user side.
 */
using System.Data.Entity.ModelConfiguration;

namespace SMSPanel.Domain.Models.Mapping
{
    public class ContactSettingMap: EntityTypeConfiguration<ContactSetting>
    {
        public ContactSettingMap()
        {
            // property
            HasKey(x => x.ID);
            
            // IsOptional makes these columns nullable, so a setting can be saved with any of the
            // social links left empty.
            Property(x => x.Facebook)
                .HasMaxLength(255).IsOptional();
            Property(x => x.Twitter)
                .HasMaxLength(255).IsOptional();
            Property(x => x.Instagram)
                .IsOptional()
                .HasMaxLength(255);
            Property(x => x.GooglePlus)
                .IsOptional()
                .HasMaxLength(255);
            Property(x => x.Telegram)
                .IsOptional()
                .HasMaxLength(255);
            Property(x => x.Aparat)
                .IsOptional()
                .HasMaxLength(255);
            Property(x => x.TamasBaSherkat)
                .IsOptional()
                .HasMaxLength(100);
            Property(x => x.Poshtibani)
                .IsOptional()
                .HasMaxLength(100);
            Property(x => x.Foroush)
                .IsOptional()
                .HasMaxLength(100);
            Property(x => x.Maali)
                .IsOptional()
                .HasMaxLength(100);
            Property(x => x.Address)
                .IsOptional()
                .HasMaxLength(200);
            Property(x => x.LocationOnMap)
                .IsOptional()
                .HasMaxLength(100);
            Property(x => x.DomainId)
                .IsRequired();

            // A dotted IPv4 address is at most fifteen characters, and a longer value fails EF
            // validation when changes are saved.
            Property(x => x.CreatorIP)
                .IsRequired()
                .HasMaxLength(15);

            Property(x => x.LastChangerIP)
                .IsRequired()
                .HasMaxLength(15);

            // table & column mapping
            ToTable("ContactSettings");
            // Only the properties listed here get an explicit name, so Telegram and Poshtibani,
            // which have no entry, take their property name by convention.
            Property(x => x.ID).HasColumnName("ID");
            Property(x => x.Twitter).HasColumnName("Twitter");
            Property(x => x.Address).HasColumnName("Address");
            Property(x => x.Facebook).HasColumnName("Facebook");
            Property(x => x.GooglePlus).HasColumnName("GooglePlus");
            Property(x => x.Aparat).HasColumnName("Aparat");
            Property(x => x.Foroush).HasColumnName("Foroush");
            Property(x => x.Maali).HasColumnName("Maali");
            Property(x => x.LocationOnMap).HasColumnName("LocationOnMap");
            Property(x => x.TamasBaSherkat).HasColumnName("TamasBaSherkat");
            Property(x => x.Instagram).HasColumnName("Instagram");
            Property(x => x.DomainId).HasColumnName("DomainId");
            Property(x => x.Users_ID_Creator).HasColumnName("Users_ID_Creator");
            Property(x => x.Users_ID_LastChanger).HasColumnName("Users_ID_LastChanger");
            Property(x => x.CreateDateTime).HasColumnName("CreateDateTime");
            Property(x => x.LastChangeDateTime).HasColumnName("LastChangeDateTime");
            Property(x => x.CreatorIP).HasColumnName("CreatorIP");
            Property(x => x.LastChangerIP).HasColumnName("LastChangerIP");

            // relationship
            HasRequired(x => x.DomainOwnor)
                .WithMany()
                .HasForeignKey(x => x.DomainId)
                .WillCascadeOnDelete(true);
            // Creator and LastChanger each use their own inverse collection and foreign key, so
            // the two user links stay separate even though both target users.
            HasRequired(t => t.Creator)
                .WithMany(t => t.CreatorContactSetting)
                .HasForeignKey(d => d.Users_ID_Creator);
            HasRequired(t => t.LastChanger)
                .WithMany(t => t.LastChangerContactSetting)
                .HasForeignKey(d => d.Users_ID_LastChanger);
        }
    }
}

/*
 * Tells Entity Framework how UserLine is stored in the UserLines table. A UserLine ties an SMS
 * line to an owning user along with access, activation and pricing flags. Each row must reference
 * its SMS line, its creator and its last changer. Only the description and the two IP fields get
 * length limits, and every property gets an explicit column name.
 */
using System.Data.Entity.ModelConfiguration;
using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Models.Mapping
{
    public class UserLineMap : EntityTypeConfiguration<UserLine>
    {
        public UserLineMap()
        {
            //PrimaryKey
            HasKey(t => t.ID);

            //Properties
            Property(t => t.Desc).HasMaxLength(500);
            // Desc, configured above, is optional with a 500-character limit; the creator and
            // changer IP fields are required and capped at 15 characters.
            Property(t => t.CreatorIP).IsRequired().HasMaxLength(15);
            Property(t => t.LastChangerIP).IsRequired().HasMaxLength(15);

            //Mappings
            ToTable("UserLines");
            Property(t => t.ID).HasColumnName("ID");
            // UserLines_ID and Users_ID_Owner are mapped only as plain columns; no relationship
            // for them is configured in this class.
            Property(t => t.UserLines_ID).HasColumnName("UserLines_ID");
            Property(t => t.Users_ID_Owner).HasColumnName("Users_ID_Owner");
            Property(t => t.SMSLines_ID).HasColumnName("SMSLines_ID");
            Property(t => t.AccessType).HasColumnName("AccessType");
            Property(t => t.IsActive).HasColumnName("IsActive");
            Property(t => t.IsDefault).HasColumnName("IsDefault");
            Property(t => t.IsAssignable).HasColumnName("IsAssignable");
            Property(t => t.AssignableForSubUsersAsPublic).HasColumnName("AssignableForSubUsersAsPublic");
            Property(t => t.Desc).HasColumnName("Desc");
            Property(t => t.Users_ID_Creator).HasColumnName("Users_ID_Creator");
            Property(t => t.Users_ID_LastChanger).HasColumnName("Users_ID_LastChanger");
            Property(t => t.CreateDateTime).HasColumnName("CreateDateTime");
            Property(t => t.LastChangeDateTime).HasColumnName("LastChangeDateTime");
            Property(t => t.CreatorIP).HasColumnName("CreatorIP");
            Property(t => t.LastChangerIP).HasColumnName("LastChangerIP");
            Property(t => t.IsUseForCustomerClub).HasColumnName("IsUseForCustomerClub");
            // ServiceLinePrice gets only a column name here, so its type and precision follow
            // Entity Framework defaults for the property type.
            Property(t => t.ServiceLinePrice).HasColumnName("ServiceLinePrice");

            // Relationships
            HasRequired(t => t.SMSLine)
                .WithMany(t => t.UserLines)
                .HasForeignKey(d => d.SMSLines_ID);
            // All three links in this block are required, so a UserLine row needs a valid SMS line
            // key and both user keys before it can be saved.
            HasRequired(t => t.Creator)
                .WithMany(t => t.CreatorUserLines)
                .HasForeignKey(d => d.Users_ID_Creator);
            HasRequired(t => t.LastChanger)
                .WithMany(t => t.LastChangerUserLines)
                .HasForeignKey(d => d.Users_ID_LastChanger);

        }
    }
}

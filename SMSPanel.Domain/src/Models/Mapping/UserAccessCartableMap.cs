/*
 * Maps the UserAccessCartable link table, UserAccessCartables, for Entity Framework. Each row
 * joins an owner user to a slave user through two required foreign keys into Users.
 */
using System.Data.Entity.ModelConfiguration;
using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Models.Mapping
{
    public class UserAccessCartableMap : EntityTypeConfiguration<UserAccessCartable>
    {
        public UserAccessCartableMap()
        {
            //PrimaryKey
            HasKey(t => t.ID);

            //Mappings
            ToTable("UserAccessCartables");
            Property(t => t.ID).HasColumnName("ID");
            Property(t => t.Users_ID_Owner).HasColumnName("Users_ID_Owner");
            Property(t => t.Users_ID_Slave).HasColumnName("Users_ID_Slave");
            // Owner and slave both point into Users, so each has its own inverse collection to
            // keep the two relationships apart.
            HasRequired(t => t.Owner)
               .WithMany(t => t.OwnerUserAccessCartables)
               .HasForeignKey(d => d.Users_ID_Owner);
            HasRequired(t => t.Slave)
                .WithMany(t => t.SlaveUserAccessCartables)
                .HasForeignKey(d => d.Users_ID_Slave);
        }
    }
}

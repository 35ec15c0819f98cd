/*
 * EF6 configuration for UserProduct. It sets the key, marks the name, owner, creator and IP
 * columns required with length caps, and maps the UserProducts table. It also links each product
 * to its owner, creator and last changer.
 */
using System.Data.Entity.ModelConfiguration;

namespace SMSPanel.Domain.Models.Mapping
{
    public class UserProductMap : EntityTypeConfiguration<UserProduct>
    {
        public UserProductMap()
        {
            // Primary Key
            HasKey(t => t.ID);

            // Properties
            Property(t => t.Name)
                .IsRequired()
                .HasMaxLength(100);

            Property(t => t.Code)
                .IsOptional();

            // The owner key is spelled User_ID_Owner, with singular User, while the creator and
            // changer keys use the Users_ID_ prefix; the column names below follow the same
            // spelling.
            Property(t => t.User_ID_Owner)
                .IsRequired();

            Property(t => t.Users_ID_Creator)
                .IsRequired();

            Property(t => t.CreatorIP)
                .IsRequired()
                .HasMaxLength(15);

            Property(t => t.LastChangerIP)
                .IsRequired()
                .HasMaxLength(15);

            // Table & Column Mappings
            ToTable("UserProducts");
            Property(t => t.ID).HasColumnName("ID");
            Property(t => t.Name).HasColumnName("Name");
            Property(t => t.LatinName).HasColumnName("LatinName");
            Property(t => t.Code).HasColumnName("Code");
            Property(t => t.IsActive).HasColumnName("IsActive");
            Property(t => t.User_ID_Owner).HasColumnName("User_ID_Owner");
            Property(t => t.Users_ID_Creator).HasColumnName("Users_ID_Creator");
            Property(t => t.Users_ID_LastChanger).HasColumnName("Users_ID_LastChanger");
            Property(t => t.CreateDateTime).HasColumnName("CreateDateTime");
            Property(t => t.LastChangeDateTime).HasColumnName("LastChangeDateTime");
            Property(t => t.CreatorIP).HasColumnName("CreatorIP");
            Property(t => t.LastChangerIP).HasColumnName("LastChangerIP");

            // Relationships
            HasRequired(t => t.Owner)
                .WithMany(t => t.OwnerUserProduct)
                .HasForeignKey(d => d.User_ID_Owner);
            // Each of the three links names its own inverse collection and key column, so EF does
            // not have to pair several references of the same kind by convention.
            HasRequired(t => t.Creator)
                .WithMany(t => t.CreatorUserProduct)
                .HasForeignKey(d => d.Users_ID_Creator);
            HasRequired(t => t.LastChanger)
                .WithMany(t => t.LastChangerUserProduct)
                .HasForeignKey(d => d.Users_ID_LastChanger);

        }
    }
}

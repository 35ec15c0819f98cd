/*
 * Configures how Entity Framework stores AndroidVersion in the AndroidVersions table: its key,
 * required strings with length caps, explicit column names and three required links. Every rule is
 * declared in the constructor, so the rules take effect when an instance is added to the model
 * builder's configurations.
 */
using System.Data.Entity.ModelConfiguration;

namespace SMSPanel.Domain.Models.Mapping
{
    public class AndroidVersionMap : EntityTypeConfiguration<AndroidVersion>
    {
        public AndroidVersionMap()
        {
            // Primary Key
            HasKey(t => t.ID);

            // Properties
            Property(t => t.VersionNumber)
                .IsRequired()
                .HasMaxLength(50);

            Property(t => t.URLLink)
                .IsRequired()
                .HasMaxLength(100);

            Property(t => t.CreatorIP)
                .IsRequired()
                .HasMaxLength(15);

            Property(t => t.LastChangerIP)
                .IsRequired()
                .HasMaxLength(15);

            // Table & Column Mappings
            ToTable("AndroidVersions");
            Property(t => t.ID).HasColumnName("ID");
            Property(t => t.VersionNumber).HasColumnName("VersionNumber");
            Property(t => t.URLLink).HasColumnName("URLLink");
            Property(t => t.Users_ID_Creator).HasColumnName("Users_ID_Creator");
            Property(t => t.Users_ID_LastChanger).HasColumnName("Users_ID_LastChanger");
            Property(t => t.CreateDateTime).HasColumnName("CreateDateTime");
            Property(t => t.LastChangeDateTime).HasColumnName("LastChangeDateTime");
            Property(t => t.CreatorIP).HasColumnName("CreatorIP");
            Property(t => t.LastChangerIP).HasColumnName("LastChangerIP");
            Property(t => t.DomainId).HasColumnName("DomainId");

            // Relationships
            HasRequired(t => t.Creator)
                .WithMany(t => t.CreatorAndroidVersion)
                .HasForeignKey(d => d.Users_ID_Creator);
            // Creator and LastChanger both point at users, so each is bound to its own inverse
            // collection and foreign key, which keeps the two links from being paired with the
            // wrong collection.
            HasRequired(t => t.LastChanger)
                .WithMany(t => t.LastChangerAndroidVersion)
                .HasForeignKey(d => d.Users_ID_LastChanger);
            // HasRequired makes DomainId a non-nullable foreign key, so every version row must
            // refer to an existing domain owner.
            HasRequired(t => t.DomainOwnor)
                .WithMany(t => t.AndroidVersion)
                .HasForeignKey(d => d.DomainId);
        }
    }
}

/*
 * Maps SpecialList to the SpecialLists table with an ID key, a Type, an optional Title of up to
 * 100 characters, an IsActive flag and creator and last changer audit data. The two user links are
 * the only relationships this map declares, and both are required.
 */
namespace SMSPanel.Domain.Models.Mapping
{
    using System;
    using System.Data.Entity.ModelConfiguration;

    public class SpecialListMap : EntityTypeConfiguration<SpecialList>
    {
        #region Constructors

        public SpecialListMap()
        {
            // Primary Key
            HasKey(t => t.ID);

            // Properties
            Property(t => t.Title)
                .HasMaxLength(100);

            // Title is left nullable, unlike the two IP columns here. Those must be present and at
            // most 15 characters, the length of 255.255.255.255.
            Property(t => t.CreatorIP)
                .IsRequired()
                .HasMaxLength(15);

            Property(t => t.LastChangerIP)
                .IsRequired()
                .HasMaxLength(15);

            // Table & Column Mappings
            ToTable("SpecialLists");
            Property(t => t.ID).HasColumnName("ID");
            Property(t => t.Type).HasColumnName("Type");
            Property(t => t.Title).HasColumnName("Title");
            Property(t => t.IsActive).HasColumnName("IsActive");
            Property(t => t.Users_ID_Creator).HasColumnName("Users_ID_Creator");
            Property(t => t.Users_ID_LastChanger).HasColumnName("Users_ID_LastChanger");
            Property(t => t.CreateDateTime).HasColumnName("CreateDateTime");
            Property(t => t.LastChangeDateTime).HasColumnName("LastChangeDateTime");
            Property(t => t.CreatorIP).HasColumnName("CreatorIP");
            Property(t => t.LastChangerIP).HasColumnName("LastChangerIP");

            // Relationships
            HasRequired(t => t.Creator)
                .WithMany(t => t.CreatorSpecialLists)
                .HasForeignKey(d => d.Users_ID_Creator);
            // This link is required like the creator link. Saving a list therefore needs
            // Users_ID_Creator and Users_ID_LastChanger to name existing users.
            HasRequired(t => t.LastChanger)
                .WithMany(t => t.LastChangerSpecialLists)
                .HasForeignKey(d => d.Users_ID_LastChanger);

        }

        #endregion

    }
}

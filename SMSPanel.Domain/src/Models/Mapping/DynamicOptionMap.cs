/*
 * Tells Entity Framework 6 how DynamicOption objects map onto the DynamicOptions table: the key,
 * length limits on the two IP strings, an explicit column for each property and four
 * relationships. An option may nest under another option through DynamicOptions_ID. It must belong
 * to one DynamicOptionType, and it records both the user who created it and the user who last
 * changed it.
 */
using System.Data.Entity.ModelConfiguration;

namespace SMSPanel.Domain.Models.Mapping
{
    /// <summary>
    /// Maps dynamic options such as states and cities; each has a type and may have a parent.
    /// </summary>
    public class DynamicOptionMap : EntityTypeConfiguration<DynamicOption>
    {
        /// <summary>
        /// The constructor only records configuration, and EF reads it when it builds the model, so
        /// any change here alters the schema EF expects to find.
        /// </summary>
        public DynamicOptionMap()
        {
            // Primary Key
            this.HasKey(t => t.ID);

            // Properties
            this.Property(t => t.CreatorIP)
                .IsRequired()
                .HasMaxLength(15);

            this.Property(t => t.LastChangerIP)
                .IsRequired()
                .HasMaxLength(15);

            // Table & Column Mappings
            this.ToTable("DynamicOptions");
            // Each column is named explicitly, so renaming a C# property leaves the column name as
            // written here instead of following the new name.
            this.Property(t => t.ID).HasColumnName("ID");
            this.Property(t => t.DynamicOptionTypes_ID).HasColumnName("DynamicOptionTypes_ID");
            this.Property(t => t.DynamicOptions_ID).HasColumnName("DynamicOptions_ID");
            this.Property(t => t.Title).HasColumnName("Title");
            this.Property(t => t.UserTitle).HasColumnName("UserTitle");
            this.Property(t => t.UseUserTitle).HasColumnName("UseUserTitle");
            this.Property(t => t.IsReadOnly).HasColumnName("IsReadOnly");
            this.Property(t => t.IsVisible).HasColumnName("IsVisible");
            this.Property(t => t.IsDefault).HasColumnName("IsDefault");
            this.Property(t => t.Order).HasColumnName("Order");
            this.Property(t => t.Users_ID_Creator).HasColumnName("Users_ID_Creator");
            this.Property(t => t.Users_ID_LastChanger).HasColumnName("Users_ID_LastChanger");
            this.Property(t => t.CreateDateTime).HasColumnName("CreateDateTime");
            this.Property(t => t.LastChangeDateTime).HasColumnName("LastChangeDateTime");
            this.Property(t => t.CreatorIP).HasColumnName("CreatorIP");
            this.Property(t => t.LastChangerIP).HasColumnName("LastChangerIP");

            // Relationships
            this.HasOptional(t => t.Parent)
                .WithMany(t => t.Children)
                .HasForeignKey(d => d.DynamicOptions_ID);
            // The type is required, so DynamicOptionTypes_ID is non-nullable; nothing here checks
            // that a child option's type is a child of its parent option's type.
            this.HasRequired(t => t.DynamicOptionType)
                .WithMany(t => t.DynamicOptions)
                .HasForeignKey(d => d.DynamicOptionTypes_ID);
            // Creator and LastChanger both point at the users table, so each relationship names
            // its own inverse collection to keep the two foreign keys apart.
            this.HasRequired(t => t.Creator)
                .WithMany(t => t.CreatorDynamicOptions)
                .HasForeignKey(d => d.Users_ID_Creator);
            this.HasRequired(t => t.LastChanger)
                .WithMany(t => t.LastChangerDynamicOptions)
                .HasForeignKey(d => d.Users_ID_LastChanger);
        }
    }
}

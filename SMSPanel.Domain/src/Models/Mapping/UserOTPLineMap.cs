/*
 * Maps UserOTPLine to the UserOTPLines table. It holds a required number of at most 50 characters,
 * active and default flags, a user ID, and a required link to a UserLines entity. That link
 * appears in the UserOTPLines collection.
 */
using System.Data.Entity.ModelConfiguration;

namespace SMSPanel.Domain.Models.Mapping
{
    public class UserOTPLineMap : EntityTypeConfiguration<UserOTPLine>
    {
        public UserOTPLineMap()
        {
            // Primary Key
            HasKey(t => t.ID);

            // Properties
            Property(t => t.Number)
                .IsRequired()
                .HasMaxLength(50);

            // Table & Column Mappings
            ToTable("UserOTPLines");
            Property(t => t.ID).HasColumnName("Id");
            Property(t => t.Number).HasColumnName("Number");
            Property(t => t.IsActive).HasColumnName("IsActive");
            Property(t => t.IsDefault).HasColumnName("IsDefault");
            // Only UserLines_Id takes part in a configured relationship. User_Id is just a column
            // here.
            Property(t => t.User_Id).HasColumnName("User_Id");
            Property(t => t.UserLines_Id).HasColumnName("UserLines_Id");

            // Relationships
            this.HasRequired(t => t.UserLines)
                .WithMany(t => t.UserOTPLines)
                .HasForeignKey(d => d.UserLines_Id);

        }
    }
}

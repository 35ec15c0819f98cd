/*
 * Configures aspnet_Membership for the aspnet_Membership table. UserId is the key, the password,
 * salt and e-mail columns get length limits, and every column is named explicitly. The row is tied
 * to its aspnet_Users row through a one-to-one relationship on that same key.
 */
using System.Data.Entity.ModelConfiguration;

namespace SMSPanel.Domain.Models.Mapping
{
    /// <summary>
    /// Maps the ASP.NET membership table, one row per aspnet_Users row with the same UserId.
    /// </summary>
    public class aspnet_MembershipMap : EntityTypeConfiguration<aspnet_Membership>
    {
        public aspnet_MembershipMap()
        {
            // Primary Key
            this.HasKey(t => t.UserId);

            // Properties
            this.Property(t => t.Password)
                .IsRequired()
                .HasMaxLength(128);

            // Password and PasswordSalt are required and capped at 128 characters. PasswordFormat,
            // mapped below, is not constrained here.
            this.Property(t => t.PasswordSalt)
                .IsRequired()
                .HasMaxLength(128);

            // MobilePIN, Email, LoweredEmail, PasswordQuestion and PasswordAnswer have length
            // limits but no IsRequired, so they may be null.
            this.Property(t => t.MobilePIN)
                .HasMaxLength(16);

            this.Property(t => t.Email)
                .HasMaxLength(256);

            // LoweredEmail has the same 256-character limit as Email. Keeping the two limits equal
            // lets the lowered form of any accepted Email fit.
            this.Property(t => t.LoweredEmail)
                .HasMaxLength(256);

            this.Property(t => t.PasswordQuestion)
                .HasMaxLength(256);

            this.Property(t => t.PasswordAnswer)
                .HasMaxLength(128);

            // Table & Column Mappings
            this.ToTable("aspnet_Membership");
            // ApplicationId is mapped only as a column; no relationship to an applications table
            // is configured in this mapping.
            this.Property(t => t.ApplicationId).HasColumnName("ApplicationId");
            this.Property(t => t.UserId).HasColumnName("UserId");
            this.Property(t => t.Password).HasColumnName("Password");
            this.Property(t => t.PasswordFormat).HasColumnName("PasswordFormat");
            this.Property(t => t.PasswordSalt).HasColumnName("PasswordSalt");
            this.Property(t => t.MobilePIN).HasColumnName("MobilePIN");
            this.Property(t => t.Email).HasColumnName("Email");
            this.Property(t => t.LoweredEmail).HasColumnName("LoweredEmail");
            this.Property(t => t.PasswordQuestion).HasColumnName("PasswordQuestion");
            this.Property(t => t.PasswordAnswer).HasColumnName("PasswordAnswer");
            this.Property(t => t.IsApproved).HasColumnName("IsApproved");
            this.Property(t => t.IsLockedOut).HasColumnName("IsLockedOut");
            this.Property(t => t.CreateDate).HasColumnName("CreateDate");
            this.Property(t => t.LastLoginDate).HasColumnName("LastLoginDate");
            this.Property(t => t.LastPasswordChangedDate).HasColumnName("LastPasswordChangedDate");
            this.Property(t => t.LastLockoutDate).HasColumnName("LastLockoutDate");
            this.Property(t => t.FailedPasswordAttemptCount).HasColumnName("FailedPasswordAttemptCount");
            this.Property(t => t.FailedPasswordAttemptWindowStart).HasColumnName("FailedPasswordAttemptWindowStart");
            this.Property(t => t.FailedPasswordAnswerAttemptCount).HasColumnName("FailedPasswordAnswerAttemptCount");
            this.Property(t => t.FailedPasswordAnswerAttemptWindowStart).HasColumnName("FailedPasswordAnswerAttemptWindowStart");
            // The relationship below makes aspnet_Membership the dependent side. Its UserId must
            // equal an existing aspnet_Users.UserId, while a user can exist with no membership
            // row.
            this.Property(t => t.Comment).HasColumnName("Comment");

            // Relationships
            // The membership row shares the user's key, so each aspnet_Users row has at most one.
            this.HasRequired(t => t.aspnet_Users)
                .WithOptional(t => t.aspnet_Membership);
        }
    }
}

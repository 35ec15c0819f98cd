/*
 * Keyed by the same UserId as its aspnet_Users row. Password, PasswordFormat and PasswordSalt
 * belong together: the format says how Password is stored, and CommonHelper.EncodePassword puts
 * the base64 salt in front of the password before hashing. Change all three at once, or the stored
 * password stops matching.
 */
using System;

namespace SMSPanel.Domain.Models
{
    /// <summary>
    /// Row of the ASP.NET membership table: password, e-mail and lock state of an aspnet_Users row,
    /// sharing its UserId as the key.
    /// </summary>
    public class aspnet_Membership
    {
        public Guid ApplicationId { get; set; }
        public Guid UserId { get; set; }
        public string Password { get; set; }
        public int PasswordFormat { get; set; }
        public string PasswordSalt { get; set; }
        public string MobilePIN { get; set; }
        public string Email { get; set; }
        /// <summary>
        /// This is the lower-case copy of Email used for case-insensitive lookups, so it has to be
        /// updated whenever Email changes.
        /// </summary>
        public string LoweredEmail { get; set; }
        public string PasswordQuestion { get; set; }
        public string PasswordAnswer { get; set; }
        public bool IsApproved { get; set; }
        public bool IsLockedOut { get; set; }
        public DateTime CreateDate { get; set; }
        public DateTime LastLoginDate { get; set; }
        public DateTime LastPasswordChangedDate { get; set; }
        public DateTime LastLockoutDate { get; set; }
        /// <summary>
        /// Counts failed password attempts since FailedPasswordAttemptWindowStart; the answer
        /// counters below track PasswordAnswer the same way.
        /// </summary>
        public int FailedPasswordAttemptCount { get; set; }
        public DateTime FailedPasswordAttemptWindowStart { get; set; }
        public int FailedPasswordAnswerAttemptCount { get; set; }
        public DateTime FailedPasswordAnswerAttemptWindowStart { get; set; }
        public string Comment { get; set; }

        public virtual aspnet_Users aspnet_Users { get; set; }
    }
}

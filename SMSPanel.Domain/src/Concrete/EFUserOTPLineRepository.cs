/*
 * Reads and updates a user's OTP lines, the UserOTPLines rows keyed by User_Id: lists them
 * untracked, checks for an active line or a given number, and sets one line's IsDefault flag with
 * SQL.
 */
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Models;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;


namespace SMSPanel.Domain.Concrete
{
    public class EFUserOTPLineRepository : EFRepository<UserOTPLine>, IUserOTPLineRepository
    {
        public EFUserOTPLineRepository(ISmsPanelContext smsPanelContext) : base(smsPanelContext)
        {

        }

        /// <summary>
        /// The flag is written as 1 or 0, and only the row with this ID changes; other lines of the
        /// same user keep their IsDefault values.
        /// </summary>
        public void ChangeDefaultOTPLineByUser(int userOTPLineid, bool isDefault)
        {
            string query = "update u " +
                    $"set u.IsDefault = {Convert.ToInt32(isDefault)} " +
                    "from UserOTPLines u " +
                    $"where (Id = {userOTPLineid})";

            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction, query);
        }

        public IEnumerable<UserOTPLine> GetUserOTPLines(int userId)
        {
            return context.UserOTPLines.Where(u => u.User_Id == userId).AsNoTracking().ToList();
        }

        public bool HasUserOTPLineNumber(int userId)
        {
            return context.UserOTPLines.Any(u => u.User_Id == userId && u.IsActive == true);
        }

        /// <summary>
        /// Only the given number is trimmed, not the stored one, and a null number throws.
        /// </summary>
        public bool IsOTPUserLineNumber(string number, int userId_Owner)
        {
            return context.UserOTPLines.Any(u => u.User_Id == userId_Owner && u.Number == number.Trim());
        }
    }
}

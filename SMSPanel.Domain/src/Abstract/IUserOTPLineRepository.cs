/*
 * Declares storage for users' OTP lines: listing a user's lines, setting a line's default flag,
 * and checking whether a number or a user has one.
 */
using System.Collections.Generic;
using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Abstract
{
    public interface IUserOTPLineRepository : IRepository<UserOTPLine>
    {
        IEnumerable<UserOTPLine> GetUserOTPLines(int userId);

        void ChangeDefaultOTPLineByUser(int userOTPLineid, bool isDefault);

        bool IsOTPUserLineNumber(string number, int userId_Owner);

        bool HasUserOTPLineNumber(int userId);
    }
}

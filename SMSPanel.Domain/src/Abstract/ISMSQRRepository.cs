/*
 * Declares SMSQRUser data access: user lists, lines usable for SMSQR, and duplicate-text and
 * permission checks. It also covers reply lookup by received text and receiver number, trial
 * handling, lookups by unique text or id, and creator information under a parent user, with one
 * async member.
 */
using SMSPanel.Domain.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SMSPanel.Domain.Abstract
{
    public interface ISMSQRRepository : IRepository<SMSQRUser>
    {
        /// <summary>
        /// Same signature and return type as the inherited List(int userId), so it hides that
        /// member; one public List(int) implementation serves both.
        /// </summary>
        IEnumerable<SMSQRUser> List(int userId);

        /// <summary>
        /// Overload by parentId and isCompleted that returns SMSQRUserInfoModel items instead of
        /// entities.
        /// </summary>
        IEnumerable<SMSQRUserInfoModel> List(int parentId, bool isCompleted);

        IEnumerable<SMSQrLineInfo> GetUserLinesForSMSQR(int userId);

        bool CheckDublicateSMSQRText(string text);

        bool HasUserPermissionToSMSQRCode(int smsqrId, int userId);

        IEnumerable<SMSQrReplyMessageInfoModel> GetSMSQrMessaegInfo(string receivrText, string receiverNumber);

        int GetTrialSMSQrId(int userId);

        bool HasUserTrialSMSQr(int userId);

        void UpdateUserTrailStatusAfterSuccessPayment(int userId);

        SMSQRUser GetByUniqText(string text);

        /// <summary>
        /// GetById is a separate member from the inherited GetByID overloads, because C# names are
        /// case-sensitive.
        /// </summary>
        SMSQRUser GetById(int id);

        void DeleteSMSQrUser(int smsQrId);

        string GetReceiverUserLineForSMSQR(string uniqText);

        /// <summary>
        /// The only Task-returning member here, so callers await it.
        /// </summary>
        Task<IEnumerable<SMSQrUserCreator>> GetAllowedCreatorInofo(int parentId, Enums.ProductType productType);

        /// <summary>
        /// Returns void and hands back its result text through the out parameter res.
        /// </summary>
        void AddSMSQrCreatorInformation(string inof, int parentId, out string res);

        int GetSMSQrCreatorParentId(string number);
    }
}

/*
 * Declares phone-pad user storage: inserting and updating settings, lookups by user, phone book or
 * id, and accounts by mobile number. It also covers license checks against the parent user and per
 * product type, per-setting access checks, device reply-message moderation, theme changes and
 * reseller license counts.
 */
using SMSPanel.Domain.Entities;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Models;
using System.Collections.Generic;

namespace SMSPanel.Domain.Abstract
{
    public interface IPhonePadUserRepository : IRepository<PhonePadUser>
    {
        int InsertToPhonePadUser(PhonePadUser phonePadUser);

        PhonePadUser GetUserPhonePadSetting(int userId, int phoneBookId);
        PhonePadUser GetUserPhonePadByUserId(int userId);

        IList<UserAccountsInfoModel> GetUsresAccounts(string mobileNumber);

        /// <summary>
        /// License checks look at the user's parent, in general or for one product type.
        /// </summary>
        bool HasUserParentPhonePadLisence(int userId);

        bool HasUserParentSubProductLisence(int userId,ProductType productType);
        int AddUserToPhonePadUsers(PhonePadUser phonePadUser);

        bool CheckExistUserInPhonePadUsers(int userId);

        bool AccessUserToNumPadQRSetting(int userId);

        bool AccessUserToSMSQRSetting(int userId);

        bool AccessUserToSMSTabSetting(int userId);
        IEnumerable<Models.PhonePadUser> PhonePadUsers(int userId, ProductType productType);
        PhonePadUser GetPhonePadUserById(int id);
        int UpdatePhonePadUsers(int id, int phoneBookId, string setting, string tempReplyMessage);
        /// <summary>
        /// Paged moderation listing filtered by product type, reply status and query text, whose
        /// total comes through an out parameter.
        /// </summary>
        IEnumerable<DeviceReplyMessageManagmentListModel> ManagmentQRReplyMessageList(ProductType productType, DeviceReplyMessageStatus status, string query, int pageIndex, int pageSize, out int totalRecordsCount);

        /// <summary>
        /// Confirm and reject both take several ids in one string plus the target status, and
        /// return an int.
        /// </summary>
        int ConfirmDeviceReplyMessage(ProductType productType, string ids, DeviceReplyMessageStatus replyMessageStatus);

        int ChangeStatusDeviceReplyMessageToRejected(ProductType productType, string ids,
            DeviceReplyMessageStatus replyMessageStatus);

        int ChangeDeviceTheme(int id, int themeId, string themeName);
        int UpdateUserSubProductLisence(int userId,ProductType productsType);
        int AddLisenceToReseller(int userId,int lisenceCount);
        int UpdateResellerLisenceCount(int userId, int lisenceCount, ProductType productType);
    }
}

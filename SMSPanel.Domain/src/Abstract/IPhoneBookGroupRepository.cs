/*
 * Extends the generic repository for phone book groups with listings per user and contact type,
 * deletability with an out message, and a duplicate-name check. It also gives member numbers,
 * transfer to the club, a name lookup and a phone-pad usage check.
 */
using System.Collections.Generic;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Abstract
{
    public interface IPhoneBookGroupRepository : IRepository<PhoneBookGroup>
    {
        IEnumerable<PhoneBookGroupList> List(int userId,ContactType contactType);
        bool IsDeletable(int id,out string message);
        bool Delete(int id);
        bool CheckDuplicate(int id,ContactType contactType,int userId, string groupName);
        IEnumerable<PhoneBookGroupList> GetListForSendSms(int userId, ContactType contactType);
        IEnumerable<string> GetGroupNumbers(int id);
        /// <summary>
        /// Takes the group id, user id, an SMS in-out box id and an IP.
        /// </summary>
        void TransferGroupToClub(int id, int userId, int smsInOutBoxId, string ip);

        string GetPhoneBookGroupName(int phoneBookGroupId);

        bool CkeckUsePhoneBookInPhonePadUser(int userId,int phoneBookId);
        /// <summary>
        /// The useInSmsTab flag narrows this per-user list.
        /// </summary>
        IEnumerable<PhoneBookGroup> GetList(int userId, bool useInSmsTab);
    }
}

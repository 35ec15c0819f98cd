/*
 * Reads and changes phone book groups for the data layer, using the `context` field inherited from
 * EFRepository. Most methods pack their arguments into named SqlParameters and run a
 * `dbo.uspPhoneBookGroups_*` stored procedure through `context.Database`, returning either the
 * mapped result rows or a value read back from an output parameter. The other methods are LINQ
 * queries over the context's PhoneBookGroups and PhonePadUsers sets. The methods share no state
 * other than the context, so no call order is required.
 */
namespace SMSPanel.Domain.Concrete
{
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Entity;
    using System.Data.SqlClient;
    using System.Linq;
    using Abstract;
    using Enums;
    using Models;

    public class EFPhoneBookGroupRepository : EFRepository<Models.PhoneBookGroup>, IPhoneBookGroupRepository
    {
        public EFPhoneBookGroupRepository(ISmsPanelContext smsPanelContext)
            : base(smsPanelContext)
        {
        }

        /// <summary>
        /// Runs the listing procedure and maps each result row to PhoneBookGroupList by column
        /// name. ToList runs the query now, so the caller gets finished rows rather than a query
        /// that needs the context later.
        /// </summary>
        public IEnumerable<PhoneBookGroupList> List(int userId, ContactType contactType)
        {
            var paramU = new SqlParameter
            {
                ParameterName = "userId",
                Value = userId
            };
            // The ContactType enum is passed as its value, so the procedure receives the enum's
            // underlying integer.
            var paramC = new SqlParameter
            {
                ParameterName = "contactType",
                Value = contactType
            };
            return context.Database
                .SqlQuery<Models.PhoneBookGroupList>("dbo.uspPhoneBookGroups_List @userId, @contactType", paramU, paramC)
                .ToList();
        }

        /// <summary>
        /// Asks the procedure whether the group can be deleted, returning its answer and setting
        /// `message` from the message output parameter.
        /// </summary>
        public bool IsDeletable(int id, out string message)
        {
            var paramP = new SqlParameter
            {
                ParameterName = "phoneBookGroupId",
                Value = id
            };
            // A variable-length output parameter needs a Size, so the message that comes back is
            // limited to 100 characters.
            var paramM = new SqlParameter
            {
                ParameterName = "message",
                Value = string.Empty,
                Size = 100,
                Direction = ParameterDirection.Output

            };
            // The initial `false` only fixes the parameter's type as a bit. The procedure
            // overwrites it.
            var paramR = new SqlParameter
            {
                ParameterName = "result",
                Value = false,
                Direction = ParameterDirection.Output
            };
            // EnsureTransaction runs the call inside a transaction if one is not already open.
            // Output values can be read only after this call returns.
            context.Database.ExecuteSqlCommand(TransactionalBehavior.EnsureTransaction, "dbo.uspPhoneBookGroups_IsDeletable @phoneBookGroupId, @message out, @result out", paramP, paramM, paramR);
            // The procedure must set both outputs. A NULL comes back as DBNull.Value, which these
            // casts cannot convert.
            message = (string)paramM.Value;
            return (bool)paramR.Value;
        }

        public bool Delete(int id)
        {
            var paramP = new SqlParameter
            {
                ParameterName = "phoneBookGroupId",
                Value = id
            };
            var paramR = new SqlParameter
            {
                ParameterName = "result",
                Value = false,
                Direction = ParameterDirection.Output
            };
            context.Database.ExecuteSqlCommand(TransactionalBehavior.EnsureTransaction, "dbo.uspPhoneBookGroups_Delete @phoneBookGroupId, @result out", paramP, paramR);
            return (bool)paramR.Value;
        }

        public bool CheckDuplicate(int id, ContactType contactType, int userId, string groupName)
        {
            var paramP = new SqlParameter
            {
                ParameterName = "phoneBookGroupId",
                Value = id
            };
            var paramU = new SqlParameter
            {
                ParameterName = "userId",
                Value = userId
            };
            var paramC = new SqlParameter
            {
                ParameterName = "contactType",
                Value = contactType
            };
            var paramPn = new SqlParameter
            {
                ParameterName = "phoneBookGroupName",
                Value = groupName
            };
            var paramR = new SqlParameter
            {
                ParameterName = "result",
                Value = false,
                Direction = ParameterDirection.Output
            };
            // Parameters are matched to the command text by name, so passing paramC before paramU
            // while the text lists @contactType first works either way.
            context.Database.ExecuteSqlCommand(TransactionalBehavior.EnsureTransaction, "dbo.uspPhoneBookGroups_CheckDuplicate @phoneBookGroupId, @contactType, @userId, @phoneBookGroupName, @result out", paramP, paramC, paramU, paramPn, paramR);
            return (bool)paramR.Value;
        }

        public IEnumerable<Models.PhoneBookGroupList> GetListForSendSms(int userId, ContactType contactType)
        {
            var paramU = new SqlParameter
            {
                ParameterName = "userId",
                Value = userId
            };
            var paramC = new SqlParameter
            {
                ParameterName = "contactType",
                Value = contactType
            };
            return context.Database
                .SqlQuery<Models.PhoneBookGroupList>("dbo.uspPhoneBookGroups_GetListForSendSms @userId, @contactType", paramU, paramC)
                .ToList();
        }

        /// <summary>
        /// Returns the procedure's single-column string rows.
        /// </summary>
        public IEnumerable<string> GetGroupNumbers(int id)
        {
            var paramP = new SqlParameter
            {
                ParameterName = "phoneBookGroupId",
                Value = id
            };
            // With no ToList, the procedure runs each time the result is enumerated. This needs
            // the context to still be open.
            return context.Database
                .SqlQuery<string>("dbo.uspPhoneBookGroups_GetGroupNumbers @phoneBookGroupId", paramP);
        }

        /// <summary>
        /// Runs the transfer procedure inside a transaction and returns nothing, so the caller gets
        /// no result back.
        /// </summary>
        public void TransferGroupToClub(int id, int userId, int smsInOutBoxId, string ip)
        {
            var paramU = new SqlParameter
            {
                ParameterName = "userId",
                Value = userId
            };
            var paramS = new SqlParameter
            {
                ParameterName = "smsInOutBoxId",
                Value = smsInOutBoxId
            };
            var paramP = new SqlParameter
            {
                ParameterName = "phoneBookGroupId",
                Value = id
            };
            var paramIp = new SqlParameter
            {
                ParameterName = "ip",
                Value = ip
            };
            context.Database
                .ExecuteSqlCommand(TransactionalBehavior.EnsureTransaction, "dbo.uspPhoneBookGroups_TransferToClub @userId, @smsInOutBoxId, @phoneBookGroupId, @ip", paramU, paramS, paramP, paramIp);
        }

        public string GetPhoneBookGroupName(int phoneBookGroupId)
        {
            // Returns null when no group has this ID.
            return context.PhoneBookGroups.Where(p => p.ID == phoneBookGroupId).Select(p => p.Name).FirstOrDefault();
        }

        public bool CkeckUsePhoneBookInPhonePadUser(int userId, int phoneBookId)
        {
            // True when any PhonePadUsers row links this user to this phone book group.
            return context.PhonePadUsers.Any(p => p.UserId == userId && p.PhoneBookGroupsId == phoneBookId);
        }

        public IEnumerable<PhoneBookGroup> GetList(int userId, bool useInSmsTab)
        {
            // Keeps only active groups created by the user whose UseInSMSTab flag equals
            // `useInSmsTab`, and materializes them with ToList.
            return context.PhoneBookGroups.Where(w => w.Users_ID_Creator == userId && w.UseInSMSTab == useInSmsTab && w.IsActive).ToList();
        }
    }
}

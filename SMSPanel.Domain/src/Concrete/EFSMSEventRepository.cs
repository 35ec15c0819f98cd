/*
 * Wraps the SMS event stored procedures: a paged, searchable list for a user with its total count,
 * setting an event's phone book groups, deleting an event and fetching the group ids linked to an
 * event. Each call builds named SqlParameters, runs a procedure through the shared context and
 * reads counts or success flags back from output parameters.
 */
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Helpers;
using SMSPanel.Domain.Models;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;

namespace SMSPanel.Domain.Concrete
{
    public class EFSMSEventRepository : EFRepository<SMSEvent>, ISMSEventRepository
    {
        public EFSMSEventRepository(ISmsPanelContext smsPanelContext)
            : base(smsPanelContext)
        {
        }

        public IEnumerable<SMSEventList> List(int userId, int pageNumber, int pageSize, string query, out int totalRecordsCount)
        {
            // A null or empty search becomes an empty string. Any other text goes through
            // Helper.RemoveInvalidChar, and either result is lowercased before it reaches the
            // procedure.
            query = !string.IsNullOrEmpty(query) ? Helper.RemoveInvalidChar(query) : "";
            query = query.ToLower();

            SqlParameter userIdParam = new SqlParameter { ParameterName = "userId", Value = userId };
            SqlParameter pageNumberParam = new SqlParameter { ParameterName = "pageNumber", Value = pageNumber };
            SqlParameter pageSizeParam = new SqlParameter { ParameterName = "pageSize", Value = pageSize };
            SqlParameter queryParam = new SqlParameter { ParameterName = "query", Value = query };
            SqlParameter totalRecordsCountParam = new SqlParameter { ParameterName = "totalRecordsCount", Value = 0, Direction = ParameterDirection.Output };
            // The procedure is called without exec, which SQL Server accepts when the call is the
            // first statement of the batch. ToList finishes reading the rows, so the output count
            // has been filled by the time it is read.
            List<SMSEventList> SMSEventList = context.Database.SqlQuery<SMSEventList>("dbo.uspSMSEvents_List @userId, @pageNumber, @pageSize, @query, @totalRecordsCount out", userIdParam, pageNumberParam, pageSizeParam, queryParam, totalRecordsCountParam).ToList();
            totalRecordsCount = (int)totalRecordsCountParam.Value;
            return SMSEventList;
        }

        public bool AddOrUpdatePhoneBookGroups(int smsEventId, string phoneBookGroupIds)
        {
            SqlParameter smsEventIdParameter = new SqlParameter { ParameterName = "smsEventId", Value = smsEventId };
            SqlParameter phoneBookGroupIdsParameter = new SqlParameter { ParameterName = "phoneBookGroupIds", Value = phoneBookGroupIds };
            SqlParameter resultParameter = new SqlParameter { ParameterName = "result", Value = true, Direction = ParameterDirection.Output };

            // With DoNotEnsureTransaction, EF opens no transaction of its own around the call, so
            // atomicity rests with the procedure. The group ids travel as one string.
            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction, "dbo.uspSMSEvents_AddOrUpdatePhoneBookGroups @smsEventId, @phoneBookGroupIds, @result out", smsEventIdParameter, phoneBookGroupIdsParameter, resultParameter);
            return (bool)resultParameter.Value;
        }

        public bool Delete(int id)
        {
            SqlParameter smsEventIdParam = new SqlParameter { ParameterName = "smsEventId", Value = id };
            SqlParameter resultParam = new SqlParameter { ParameterName = "result", Value = false, Direction = ParameterDirection.Output };
            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction, "dbo.uspSMSEvents_Delete @smsEventId, @result out", smsEventIdParam, resultParam);
            return (bool)resultParam.Value;
        }

        public IEnumerable<int> GetContactGroups(int id)
        {
            SqlParameter smsEventIdParam = new SqlParameter { ParameterName = "smsEventId", Value = id };
            // The query is deferred: it runs only when the caller enumerates the result, and it
            // runs again on each enumeration.
            return context.Database.SqlQuery<int>("dbo.uspSMSEvents_GetContactGroups @smsEventId", smsEventIdParam);
        }
    }
}

/*
 * Stores and queries age-and-sex SMS send records through the shared database context inherited
 * from the base repository. List and GetOperatorSmsIdList read through LINQ to Entities. Delete
 * and GetConfirmerPostId call stored procedures and read their results back from output
 * parameters. UpdateMessageStatus writes the status figures an operator reports back onto the
 * matching send rows. GetOperatorSmsIdList selects the sends whose delivery status can still be
 * refreshed, and UpdateMessageStatus accepts status items keyed by the same send IDs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using SMSPanel.Common;
using SMSPanel.Common.Enums;
using SMSPanel.Common.Extensions;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Entities;
using SMSPanel.Domain.Helpers;
using SMSPanel.Domain.Models;


namespace SMSPanel.Domain.Concrete
{
    public class EFAgeAndSexSendRepository : EFRepository<AgeAndSexSend>, IAgeAndSexSendRepository
    {
        public EFAgeAndSexSendRepository(ISmsPanelContext smsPanelContext) : base(smsPanelContext)
        {
        }

        public IEnumerable<AgeAndSexSend> List(int userId, SMSRoutes smsRoute, string query)
        {
            // A null or empty query becomes an empty string so that the ToLower call below cannot
            // throw. Any other query is first passed through Helper.RemoveInvalidChar.
            query = !string.IsNullOrEmpty(query) ? Helper.RemoveInvalidChar(query) : "";
            // Both the query and the searched columns are lowercased, so the match does not depend
            // on letter case or on the column collation.
            query = query.ToLower();
            // A row is kept when Content, State or City contains the query.
            return context.AgeAndSexSends.Include(x => x.SenderLine).AsNoTracking().Where(x => x.Users_ID_Creator == userId && x.SenderLine.SMSRoutes_ID == (int)smsRoute && (x.Content.ToLower().Contains(query) || x.State.ToLower().Contains(query) || x.City.ToLower().Contains(query))).OrderByDescending(x => x.ID).ToList();
        }

        public string Delete(string ids)
        {
            // The ID list is normalised before it goes to the procedure as one string parameter.
            ids = ids.FixInWhereClauseValues();
            SqlParameter idParam = new SqlParameter
            {
                ParameterName = "ids",
                Value = ids
            };
            // The procedure reports the IDs it did not delete through this output parameter. Size
            // is set to int.MaxValue so that a long list is not cut short.
            SqlParameter notDeletedIdsParam = new SqlParameter
            {
                ParameterName = "notDeletedIds",
                Value = string.Empty,
                Direction = ParameterDirection.Output,
                Size = int.MaxValue
            };
            // DoNotEnsureTransaction stops EF from wrapping the procedure call in its own
            // transaction.
            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction, "dbo.uspAgeAndSexSends_Delete @ids, @notDeletedIds output", idParam, notDeletedIdsParam);
            // A NULL output comes back as an empty string, so the caller always receives a string.
            if (notDeletedIdsParam.Value != DBNull.Value)
                return (string)notDeletedIdsParam.Value;
            else
                return string.Empty;
        }

        public void UpdateMessageStatus(IEnumerable<SLSMessagesStatus> updateMessageList)
        {
            // Each item is looked up by its own send ID and saved separately. An item whose ID
            // matches no row is skipped without an error.
            foreach (var item in updateMessageList)
            {
                AgeAndSexSend ageAndSexSend = context.AgeAndSexSends.Find(item.AgeAndSexSendId);
                if (ageAndSexSend != null)
                {
                    ageAndSexSend.OperatorStatus = item.Status;
                    ageAndSexSend.OperatorSmsId = item.SmsId;
                    ageAndSexSend.SentCount = item.SentCount;
                    ageAndSexSend.DeliveredCount = item.DeliveredCount;
                    Save(ageAndSexSend, EntityState.Unchanged);
                }
            }
        }

        public List<AgeAndSexSendOperatorSmsIdList> GetOperatorSmsIdList(IEnumerable<int> ids)
        {
            // The ID, operator-ID and 30-day filters run in SQL, and ToList then loads the rows.
            // The DisableRefreshStatus filter and GetSmsRoute run in memory, and a null flag
            // counts as enabled. For example, a send from ten days ago with operator ID 5 and a
            // null flag is kept, with DisableRefreshStatus false. A send from 31 days ago is
            // dropped. GetValueOrDefault on OperatorSmsId cannot hit a null here, because SQL has
            // already filtered nulls out.
            return context.AgeAndSexSends.Include(x => x.SenderLine).Select(x => new { x.ID, SenderLineNumber = x.SenderLine.Number, x.OperatorSmsId, x.SendDateTime, x.DisableRefreshStatus }).Where(x => ids.Any(item => item == x.ID) && x.OperatorSmsId != null && DbFunctions.AddDays(x.SendDateTime, 30) >= DateTime.Now).ToList().Where(x => x.DisableRefreshStatus != true).Select(x => new AgeAndSexSendOperatorSmsIdList { Route = CommonHelper.GetSmsRoute(x.SenderLineNumber), AgeAndSexSendId = x.ID, OperatorSmsId = x.OperatorSmsId.GetValueOrDefault(), DisableRefreshStatus = x.DisableRefreshStatus.GetValueOrDefault() }).ToList();
        }

        public int GetConfirmerPostId(int topParentUserId)
        {
            SqlParameter topParentUserIdParam = new SqlParameter
            {
                ParameterName = "topParentUserId",
                Value = topParentUserId,
            };
            // Setting Value to 0 makes SqlParameter infer an Int type, and the cast below depends
            // on that type.
            SqlParameter confirmerPostIdParam = new SqlParameter
            {
                ParameterName = "confirmerPostId",
                Value = 0,
                Direction = ParameterDirection.Output
            };
            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction, "dbo.uspAgeAndSexSends_GetConfirmerPostId @topParentUserId, @confirmerPostId out", topParentUserIdParam, confirmerPostIdParam);
            return (int)confirmerPostIdParam.Value;
        }
    }
}

/*
 * Reads and writes cartable items (assigned workflow tasks) for SMS panel users, mixing Entity
 * Framework entity queries with raw SQL calls to stored procedures and scalar functions on the
 * same context. List pages rows through a stored procedure that takes a table-valued parameter of
 * user IDs. DoSaveAndAutoAssgin saves a new item, makes it the head of its own trace chain, and
 * then fans out copies to the responsible posts set up for its creator and process type. The DoSet
 * methods each load one item by ID, stamp view, status or termination times with the local clock,
 * and save it again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Data.Entity;
using System.Data.SqlClient;
using SMSPanel.Common;
using SMSPanel.Common.Extensions;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Concrete
{
    /// <summary>
    /// Repository for Cartable entities that inherits the generic EFRepository save and lookup
    /// methods and adds workflow-specific queries.
    /// </summary>
    public class EFCartableRepository : EFRepository<Cartable>, ICartableRepository
    {
        public EFCartableRepository(ISmsPanelContext smsPanelContext)
            : base(smsPanelContext)
        {
        }

        /// <summary>
        /// Returns one page of cartable rows for the given users and filters. The total row count
        /// across all pages comes back through totalRecordsCount, taken from the first returned
        /// row.
        /// </summary>
        public IEnumerable<CartableList> List(string userIds, CartableInvokeType invokeType, int pageNumber, int pageSize, string query, string senderUserName, DateTime? startDateTime, DateTime? endDateTime, int processType, int taskStatus, CartableStatus cartableStatus, out int totalRecordsCount)
        {
            totalRecordsCount = 0;
            // Followable is not a single stored value, so it becomes the numeric values of Open,
            // NotViewed and WaitingReply joined by commas. Any other status is sent as its own
            // single value.
            string cartableStatusStr = cartableStatus == CartableStatus.Followable
                                           ? CartableStatus.Open.GetValue().ToString() + "," +
                                             CartableStatus.NotViewed.GetValue() + "," +
                                             CartableStatus.WaitingReply.GetValue()
                                           : cartableStatus.GetValue().ToString();

            // The comma-separated user IDs become rows of a one-column int table. Each piece must
            // convert to an int when added, and an empty string yields one piece.
            var tableUserIds = new DataTable();
            tableUserIds.Columns.Add("Id", typeof(int));
            foreach (string userId in userIds.Split(','))
            {
                tableUserIds.Rows.Add(userId);
            }

            // Structured parameter whose layout must match the dbo.IntegerArrayTableType table
            // type in the database.
            var prmUserIds = new SqlParameter
            {
                ParameterName = "userIds",
                SqlDbType = SqlDbType.Structured,
                Value = tableUserIds,
                TypeName = "dbo.IntegerArrayTableType"
            };

            var prmInvokeType = new SqlParameter { ParameterName = "invokeType", Value = invokeType };
            var prmPageNumber = new SqlParameter { ParameterName = "pageIndex", Value = pageNumber };
            var prmPageSize = new SqlParameter { ParameterName = "pageSize", Value = pageSize };
            // A null query is sent as an empty string, not as DBNull.
            var prmQuery = new SqlParameter { ParameterName = "query", Value = query ?? string.Empty };
            var prmSenderUserName = new SqlParameter { ParameterName = "senderUserName", Value = senderUserName };
            // Missing dates are sent as DBNull so the procedure receives SQL NULL rather than a
            // default DateTime.
            var prmStartAssignDate = new SqlParameter { ParameterName = "startAssignDate", SqlDbType = SqlDbType.DateTime, Value = startDateTime.HasValue ? startDateTime.Value : (object)DBNull.Value };
            var prmEndAssignDate = new SqlParameter { ParameterName = "endAssignDate", SqlDbType = SqlDbType.DateTime, Value = endDateTime.HasValue ? endDateTime.Value : (object)DBNull.Value };
            var prmProcessType = new SqlParameter { ParameterName = "processType", Value = processType };
            var prmTaskStatus = new SqlParameter { ParameterName = "taskStatus", Value = taskStatus };
            var prmCartableStatus = new SqlParameter { ParameterName = "cartableStatus", Value = cartableStatusStr };

            // The parameters are bound by name, so their order here only has to match the
            // placeholders in the command text.
            var result = context.Database
                .SqlQuery<CartableList>(
                    "dbo.uspCartable_List @userIds, @invokeType, @pageIndex, @pageSize, @query, @senderUserName, @startAssignDate, @endAssignDate, @processType, @taskStatus, @cartableStatus",
                    prmUserIds, prmInvokeType, prmPageNumber, prmPageSize, prmQuery, prmSenderUserName, prmStartAssignDate, prmEndAssignDate, prmProcessType, prmTaskStatus, prmCartableStatus)
                .ToList<CartableList>();

            // Every row carries the same total, so reading it from the first row is enough. An
            // empty page leaves the count at zero.
            CartableList first = result.FirstOrDefault<CartableList>();
            if (first != null)
                totalRecordsCount = first.TotalRecordsCount;

            return result;
        }

        /// <summary>
        /// Saves a cartable, routes it to the post set up for Action assignment, and creates one
        /// extra cartable for each other responsible post. Returns true only if every save affected
        /// at least one row.
        /// </summary>
        public bool DoSaveAndAutoAssgin(Cartable cartable, EntityState entityState = EntityState.Unchanged)
        {
            // Responsible posts are matched on the creator's user ID and the cartable's source
            // process type.
            var assignPosts = context.ResponsiblePosts.Where(x => x.Users_ID_Client == cartable.Users_ID_Creator && x.ActivityType == cartable.ProcessesType_From).ToList();
            // SingleOrDefault throws if more than one matching post has the Action assignment
            // type. With none, the target post is left as the caller set it.
            var actionAssgin = assignPosts.SingleOrDefault(x => x.AssignType == CartableAssignType.Action);
            if (actionAssgin != null)
            {
                cartable.OrganizationPosts_ID_To = actionAssgin.OrganizationPosts_ID;
                // The Action post is removed so the fan-out loop below does not copy the cartable
                // to it a second time.
                assignPosts.Remove(actionAssgin);
            }

            bool returnValue = Save(cartable, entityState) > 0;

            // The second save is needed because the item's own ID exists only after the first
            // save. Without it, a new item would have no trace ID to share with its copies.
            if (returnValue)
            {
                cartable.Cartable_ID_Trace = cartable.Cartable_ID_Trace ?? cartable.ID; //اولین جدول کارتابل خودشید دنباله رویی
                returnValue = Save(cartable, entityState) > 0;
            }

            // The copies are only made when both earlier saves succeeded.
            if (returnValue && assignPosts.Any())
            {
                foreach (ResponsiblePost item in assignPosts)
                {
                    // A failed copy does not stop the loop, but it makes the return value false.
                    try
                    {
                        // Each copy shares the original's trace ID and data but targets the
                        // responsible post. It takes that post's assignment type instead of the
                        // original's.
                        Cartable newCartable = new Cartable
                                                   {
                                                       Cartable_ID_Trace = cartable.Cartable_ID_Trace,
                                                       AssignPrivate = cartable.AssignPrivate,
                                                       ProcessesType_From = cartable.ProcessesType_From,
                                                       OrganizationPosts_ID_From = cartable.OrganizationPosts_ID_From,
                                                       OrganizationPosts_ID_To = item.OrganizationPosts_ID,
                                                       Payments_ID_From = cartable.Payments_ID_From,
                                                       Ticket_ID_From = cartable.Ticket_ID_From,
                                                       LineRequests_ID_From = cartable.LineRequests_ID_From,
                                                       aspnet_Users_UserId_From = cartable.aspnet_Users_UserId_From,

                                                       AssignType = item.AssignType,
                                                       AssignDateTime = cartable.AssignDateTime,
                                                       AssignDesc = cartable.AssignDesc,
                                                       ViewDateTime = cartable.ViewDateTime,
                                                       ChangeStatusDateTime = cartable.ChangeStatusDateTime,
                                                       TaskStatus = cartable.TaskStatus,
                                                       StartDate = cartable.StartDate,
                                                       DueDate = cartable.DueDate,
                                                       Priority = cartable.Priority,
                                                       IsArchive = cartable.IsArchive,

                                                       Users_ID_Creator = cartable.Users_ID_Creator,
                                                       Users_ID_LastChanger = cartable.Users_ID_LastChanger,
                                                       CreateDateTime = cartable.CreateDateTime,
                                                       LastChangeDateTime = cartable.LastChangeDateTime,
                                                       CreatorIP = cartable.CreatorIP,
                                                       LastChangerIP = cartable.LastChangerIP,

                                                       TerminateByReceiver = ((item.AssignType == CartableAssignType.Termination) || cartable.TerminateByReceiver),
                                                       UserDocuments_ID_From = cartable.UserDocuments_ID_From,
                                                       IrancellBTS_ID_From = cartable.IrancellBTS_ID_From,
                                                       AgeAndSexSends_ID_From = cartable.AgeAndSexSends_ID_From,
                                                       RenewPanelRequests_ID_From = cartable.RenewPanelRequests_ID_From
                                                   };

                        // Save is evaluated before returnValue, so a copy is still saved after an
                        // earlier copy failed.
                        returnValue = Save(newCartable, entityState) > 0 && returnValue;
                    }
                    catch (Exception)
                    {
                        returnValue = false;
                    }
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Runs the procedure, which returns its count through an output parameter. The batch then
        /// selects that variable so SqlQuery can read it as a one-row result.
        /// </summary>
        public int GetNewRequestCount(int userId)
        {
            var prmUserId = new SqlParameter { ParameterName = "userId", Value = userId };
            var sql = "declare @temp int " + "exec dbo.uspCartable_GetNewRequestCount @userId, @temp out " + "select @temp";

            return context.Database.SqlQuery<int>(sql, prmUserId).SingleOrDefault();
        }

        /// <summary>
        /// Sets a new task status with its description and time. A status change also marks the
        /// item as viewed if it had not been viewed yet.
        /// </summary>
        public bool DoChangeStatus(int id, CartableTaskStatus status, string desc)
        {

            Cartable cartable = GetByID(id);
            cartable.TaskStatus = status;
            cartable.ChangeStatusDesc = desc;
            cartable.ChangeStatusDateTime = DateTime.Now;
            if (!cartable.ViewDateTime.HasValue) //اگر بدون دیدن تغییر وضعیت داده بودند
                cartable.ViewDateTime = DateTime.Now;
            bool returnValue = Save(cartable) > 0;
            return returnValue;
        }

        /// <summary>
        /// Marks the first view only: the first call sets the view time and moves the task to
        /// UnderReview. Later calls save the item unchanged.
        /// </summary>
        public bool DoSetViewDateTime(int id)
        {
            Cartable cartable = GetByID(id);
            if (!cartable.ViewDateTime.HasValue)
            {
                cartable.ViewDateTime = DateTime.Now;
                cartable.TaskStatus = CartableTaskStatus.UnderReview;
                cartable.ChangeStatusDateTime = DateTime.Now;
            }
            bool returnValue = Save(cartable) > 0;
            return returnValue;
        }

        /// <summary>
        /// Termination is recorded only once: a second call keeps the first terminator post and
        /// time.
        /// </summary>
        public bool DoSetTerminateInfo(int id, int terminatorPostId)
        {
            Cartable cartable = GetByID(id);
            if (!cartable.TerminateDateTime.HasValue)
            {
                cartable.TerminateDateTime = DateTime.Now;
                if (!cartable.ViewDateTime.HasValue) //اگر بدون دیدن تغییر وضعیت داده بودند
                    cartable.ViewDateTime = DateTime.Now;
                cartable.OrganizationPosts_ID_Terminator = terminatorPostId;
            }
            bool returnValue = Save(cartable) > 0;
            return returnValue;
        }

        /// <summary>
        /// Undoes a termination anywhere in the item's trace chain. It finds the chain member that
        /// has a terminate time or terminator post and clears both.
        /// </summary>
        public bool DoSetRetriveInfo(int id)
        {
            var traceId = GetByID(id, true).Cartable_ID_Trace;
            // SingleOrDefault throws if more than one item in the chain still carries termination
            // data.
            var trace = context.Cartables.SingleOrDefault(x => x.Cartable_ID_Trace == traceId
                                                               && (!x.TerminateDateTime.Equals(null) ||
                                                                   !x.OrganizationPosts_ID_Terminator.Equals(null)));
            if (trace != null)
            {
                trace.TerminateDateTime = null;
                trace.OrganizationPosts_ID_Terminator = null;
                bool returnValue = Save(trace) > 0;
                return returnValue;
            }
            // False means no terminated item was found in the chain.
            return false;
        }

        /// <summary>
        /// Reads the current status from the database scalar function and casts the int to the
        /// enum.
        /// </summary>
        public CartableStatus GetLastCartableStatus(int id)
        {
            var prmId = new SqlParameter { ParameterName = "id", Value = id };
            string sql = "select dbo.ufnGetLastCartableStatus(@id)";

            // If the query yields no row, SingleOrDefault gives 0, which is cast to the enum as it
            // stands.
            return (CartableStatus)context.Database.SqlQuery<int>(sql, prmId).SingleOrDefault();
        }

        public CartableTaskStatus GetLastTaskStatus(int id)
        {
            var prmId = new SqlParameter { ParameterName = "id", Value = id };
            string sql = "select dbo.ufnGetLastCartableTaskStatus(@id)";

            // Same as GetLastCartableStatus, but for the task status function.
            return (CartableTaskStatus)context.Database.SqlQuery<int>(sql, prmId).SingleOrDefault();
        }

        /// <summary>
        /// SingleOrDefault throws if more than one cartable points at the same line request.
        /// </summary>
        public Cartable GetByLineRequestId(int lineRequestId)
        {
            return context.Cartables.SingleOrDefault(x => x.LineRequests_ID_From == lineRequestId);
        }

        /// <summary>
        /// Returns 0 when no cartable points at the line request. Unlike GetByLineRequestId, it
        /// never throws on duplicates.
        /// </summary>
        public int GetIdByLineRequestId(int lineRequestId)
        {
            return context.Cartables.Where(x => x.LineRequests_ID_From == lineRequestId).Select(x => x.ID).FirstOrDefault();
        }

        /// <summary>
        /// Records whether a reply was helpful and returns the procedure's boolean result.
        /// </summary>
        public bool SetReplyHelpfulQuestion(int cartableReplyAndRemindId, bool replyIsHelpful)
        {
            var prmCartableReplyAndRemindId = new SqlParameter { ParameterName = "cartableReplyAndRemindId", Value = cartableReplyAndRemindId };
            var prmReplyIsHelpful = new SqlParameter { ParameterName = "replyIsHelpful", Value = replyIsHelpful};
            // The initial false is only a placeholder. The value is replaced by what the procedure
            // writes back.
            var prmResult = new SqlParameter { ParameterName = "result", Value = false, Direction = ParameterDirection.Output };

            // DoNotEnsureTransaction stops Entity Framework from wrapping this single command in
            // its own transaction.
            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction, "dbo.uspCartable_SetReplyHelpfulQuestion @cartableReplyAndRemindId, @replyIsHelpful, @result out", prmCartableReplyAndRemindId, prmReplyIsHelpful, prmResult);

            // The output value is readable only after the command has run. The cast assumes the
            // procedure sets it to a non-null bit.
            bool result = (bool)prmResult.Value;

            return result;
        }

        /// <summary>
        /// Returns 0 when no cartable points at the renewal request.
        /// </summary>
        public int GetIdByRenewPanelRequestId(int renewPanelRequestId)
        {
            // FirstOrDefault returns the first matching ID, or 0 when none matches.
            return context.Cartables.Where(x => x.RenewPanelRequests_ID_From == renewPanelRequestId).Select(x => x.ID).FirstOrDefault();
        }

        /// <summary>
        /// SingleOrDefault throws if more than one cartable points at the same renewal request.
        /// </summary>
        public Cartable GetByRenewPanelRequestId(int renewPanelRequestId)
        {
            return context.Cartables.SingleOrDefault(x => x.RenewPanelRequests_ID_From == renewPanelRequestId);
        }

        /// <summary>
        /// Returns 0 when no cartable points at the payment.
        /// </summary>
        public int GetIdByPaymentId(int paymentId)
        {
            // FirstOrDefault returns the first matching ID, or 0 when none matches.
            return context.Cartables.Where(x => x.Payments_ID_From == paymentId).Select(x => x.ID).FirstOrDefault();
        }

        /// <summary>
        /// SingleOrDefault throws if more than one cartable points at the same payment.
        /// </summary>
        public Cartable GetByPaymentId(int paymentId)
        {
            return context.Cartables.SingleOrDefault(x => x.Payments_ID_From == paymentId);
        }
        /// <summary>
        /// Counts today's bank receipt payments that are waiting for confirmation and not marked
        /// for termination by the receiver. Only cartables whose creator has the fixed user ID 2201
        /// are counted.
        /// </summary>
        public int GetRegisteredBankReceiptCount()
        {
            // Taking Date gives today's midnight in local time, so assign times from the start of
            // the day onward match. It is computed outside the query so it is sent as a parameter.
            DateTime currentDateTime = DateTime.Now.Date;
            return context.Cartables.Where(c =>
                                        //UserId = 2201 ==> حساب مخصوص دست اندرکاران و نمایندگان
                                        c.Creator.Users_ID == 2201 &&
                                        c.AssignDateTime >= currentDateTime &&
                                        c.ProcessesType_From == CartableProcessType.BankReceiptPayment &&
                                        c.TaskStatus == CartableTaskStatus.WaitingForConfirm &&
                                        c.TerminateByReceiver == false).Count();
        }
    }
}

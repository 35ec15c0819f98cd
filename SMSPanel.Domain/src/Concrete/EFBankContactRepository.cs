/*
 * Reads and changes a per-user tree of contact nodes, where each row points to its parent through
 * BankContacts_ID, and the phone numbers stored under those nodes. Simple lookups are LINQ queries
 * on the shared context, while listing, deleting, counting and bulk loading go through stored
 * procedures, with results returned as rows or as output parameters. The cached NodeCount and
 * NumbersCount columns are recomputed only when DoUpdateNodeCount or DoUpdateNumbersCount is
 * called for a node. Every raw command passes DoNotEnsureTransaction, so EF does not open a
 * transaction of its own around it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Entities;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Models;
using SMSPanel.Common.Extensions;

namespace SMSPanel.Domain.Concrete
{
    public class EFBankContactRepository : EFRepository<BankContact>, IBankContactRepository
    {
        public EFBankContactRepository(ISmsPanelContext smsPanelContext) : base(smsPanelContext)
        {

        }

        /// <summary>
        /// In edit mode only the owner's rows under currentNodeId come back from a LINQ query;
        /// otherwise the procedure is called with the user id alone, so currentNodeId has no
        /// effect.
        /// </summary>
        public IEnumerable<BankContact> GetByUserAndParent(int userId, int? currentNodeId, bool inEditMode)
        {
			if(inEditMode)
				return context.BankContacts.Where(x => x.Users_ID_Owner == userId && x.BankContacts_ID.Equals(currentNodeId));
			var userIdParameter = new SqlParameter
			{
				ParameterName = "userId",
				Value = userId
			};

			// Database.SqlQuery is deferred, so the procedure runs each time the caller enumerates
			// the result, not when this method returns.
			return context.Database.SqlQuery<BankContact>("dbo.uspBankContacts_GetByUserAndParent @userId", userIdParameter);
        }

        /// <summary>
        /// Equals(null) on the parent id selects the user's top-level node; SingleOrDefault returns
        /// null when there is none and throws if the user has more than one.
        /// </summary>
        public BankContact GetBankContactRootNode(int userId)
        {
            return context.BankContacts.SingleOrDefault(x => x.Users_ID_Owner == userId && x.BankContacts_ID.Equals(null));
        }

        /// <summary>
        /// Gives direct children only, sorted by Name; the query runs when enumerated.
        /// </summary>
        public IEnumerable<BankContact> GetByParentID(int id)
        {
            return context.BankContacts.Where(x => x.BankContacts_ID == id).OrderBy(x => x.Name);
        }

        public bool Delete(int id)
        {
            var bankContactIdParameter = new SqlParameter
            {
                ParameterName = "bankContactId",
                Value = id
            };

            // The procedure writes its outcome into this output parameter, and the value can only
            // be read after ExecuteSqlCommand has finished.
            var resultParameter = new SqlParameter
            {
                ParameterName = "result",
                Value = false,
                Direction = ParameterDirection.Output
            };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction, "dbo.uspBankContacts_Delete @bankContactId, @result out", bankContactIdParameter, resultParameter);
            return (bool)resultParameter.Value;
        }

        /// <summary>
        /// GetByID and Save come from the base repository; only Name is changed before saving.
        /// </summary>
        public void RenameNode(int id, string newName)
        {
            var bankContact = GetByID(id);
            bankContact.Name = newName;
            Save(bankContact);
        }

        /// <summary>
        /// Sets NodeCount on one node to the number of rows whose parent is that node. For example,
        /// node 5 with three children gets NodeCount 3.
        /// </summary>
        public void DoUpdateNodeCount(int id)
        {
            string cmdText = "update b set b.NodeCount = (select count(*) from dbo.BankContacts where BankContacts_ID = b.ID) from dbo.BankContacts b " +
            string.Format("where (b.ID = {0})", id);
            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction, cmdText);
        }

        /// <summary>
        /// Same pattern as DoUpdateNodeCount, but it counts the numbers stored under the node into
        /// NumbersCount.
        /// </summary>
        public void DoUpdateNumbersCount(int id)
        {
            string cmdText = "update b set b.NumbersCount = (select count(*) from dbo.BankContactNumbers where BankContacts_ID = b.ID) from dbo.BankContacts b " +
            string.Format("where (b.ID = {0})", id);
            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction, cmdText);
        }

        /// <summary>
        /// The file path and both terminators are handed to the procedure unchanged, so the
        /// procedure itself reads the file; the method returns the procedure's integer output,
        /// preset to 0.
        /// </summary>
        public int BulkInsertNumbersFromFile(int id, string fileName, string fieldTerminator, string rowTerminator)
        {
            var bankContactIdParameter = new SqlParameter
            {
                ParameterName = "bankContactId",
                Value = id
            };
            var fileNameParameter = new SqlParameter
            {
                ParameterName = "fileName",
                Value = fileName
            };
            var fieldTerminatorParameter = new SqlParameter
            {
                ParameterName = "fieldTerminator",
                Value = fieldTerminator
            };
            var rowTerminatorParameter = new SqlParameter
            {
                ParameterName = "rowTerminator",
                Value = rowTerminator
            };

            var resultParameter = new SqlParameter
            {
                ParameterName = "result",
                Value = System.Convert.ToInt32(0),
                Direction = ParameterDirection.Output
            };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction, "dbo.uspBankContacts_BulkInsertNumbersFromFile @bankContactId, @fileName, @fieldTerminator, @rowTerminator, @result out",
                bankContactIdParameter, fileNameParameter, fieldTerminatorParameter, rowTerminatorParameter, resultParameter);
            return (int)resultParameter.Value;
        }

        /// <summary>
        /// Any and Count below are translated to SQL, so no rows are loaded into memory.
        /// </summary>
        public bool NodeHasNumbers(int id)
        {
            return context.BankContactNumbers.Any(x => x.BankContacts_ID == id);
        }

        public bool NodeHasChild(int id)
        {
            return context.BankContacts.Any(x => x.BankContacts_ID == id);
        }

        public int NodeNumbersCount(int id)
        {
            return context.BankContactNumbers.Count(x => x.BankContacts_ID == id);
        }

        /// <summary>
        /// Returns the procedure's integer output for a tree selection and filters; null strings
        /// and a null date are sent as DBNull, because ADO.NET treats a parameter whose Value is
        /// null as not supplied and the call would fail.
        /// </summary>
        public int CalcTreeSelectionNumbersCount(string selectedNodes, string numbersBeginAt, string numbersEndAt, MobileNumberFilterType mobileNumberFilterType, string mobileNumberFilterValue, bool userHasValidNumberOption, string userIds, DateTime? archiveFromDate)
        {
            var selectedNodesParameter = new SqlParameter
            {
                ParameterName = "selectedNodes",
                Value = selectedNodes
            };

            var numbersBeginAtParameter = new SqlParameter
            {
                ParameterName = "numbersBeginAt",
                Value = numbersBeginAt ?? System.DBNull.Value as object
            };
            var numbersEndAtParameter = new SqlParameter
            {
                ParameterName = "numbersEndAt",
                Value = numbersEndAt ?? System.DBNull.Value as object
            };
            var numberFilterTypeParameter = new SqlParameter
            {
                ParameterName = "numberFilterType",
                Value = (object)mobileNumberFilterType ?? DBNull.Value
            };
            var numberFilterValueParameter = new SqlParameter
            {
                ParameterName = "numberFilterValue",
                Value = mobileNumberFilterValue ?? System.DBNull.Value as object
            };
            var archiveNumbersFromDateParameter = new SqlParameter
            {
                ParameterName = "archiveNumbersFromDate",
                Value = (object)archiveFromDate ?? DBNull.Value
            };
            var userIdsParameter = new SqlParameter
            {
                ParameterName = "userIds",
                Value = userIds ?? System.DBNull.Value as object
            };

            // A bool never needs the DBNull fallback, so it is assigned directly.
            var userHasValidNumberOptionParameter = new SqlParameter
            {
                ParameterName = "userHasValidNumberOption",
                Value = userHasValidNumberOption
            };

            var resultParameter = new SqlParameter
            {
                ParameterName = "result",
                Value = 0,
                Direction = ParameterDirection.Output
            };


            // The call is positional, so the order of names in this text must match the
            // procedure's declared order; the order of the parameter objects after it does not
            // matter because they bind by name.
            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction, "dbo.uspBankContacts_GetNumbersCount @selectedNodes, @numbersBeginAt,@numbersEndAt,@numberFilterType,@numberFilterValue,@userHasValidNumberOption, @userIds, @archiveNumbersFromDate,  @result out "

            , selectedNodesParameter, numbersBeginAtParameter, numbersEndAtParameter,
            numberFilterTypeParameter, numberFilterValueParameter, userHasValidNumberOptionParameter,
            userIdsParameter, archiveNumbersFromDateParameter, resultParameter
            );

            return (int)resultParameter.Value;
        }

        /// <summary>
        /// Fetches one page of numbers for a regional send, from StartIndex for CountRequest rows.
        /// It uses the same null-to-DBNull mapping as CalcTreeSelectionNumbersCount, but has no
        /// valid-number option.
        /// </summary>
        public IEnumerable<RegionalSendBankContactNumber> GetBankContactNumbers(RegionalSendInfo model, string userIds, DateTime? dateTime)
        {
            var selectedNodesParameter = new SqlParameter
            {
                ParameterName = "selectedNodes",
                Value = model.TreeSelection
            };
            // SendType is turned into the value the procedure expects through
            // EnumExtensionMethods.GetValue.
            var sendOrderTypeParameter = new SqlParameter
            {
                ParameterName = "sendOrderType",
                Value = EnumExtensionMethods.GetValue(model.SendType)
            };
            var startIndexParameter = new SqlParameter
            {
                ParameterName = "startIndex",
                Value = model.StartIndex
            };
            var countRequestParameter = new SqlParameter
            {
                ParameterName = "countRequest",
                Value = model.CountRequest
            };

            var numbersBeginAtParameter = new SqlParameter
            {
                ParameterName = "numbersBeginAt",
                Value = model.NumbersBeginAt ?? System.DBNull.Value as object
            };
            var numbersEndAtParameter = new SqlParameter
            {
                ParameterName = "numbersEndAt",
                Value = model.NumbersEndAt ?? System.DBNull.Value as object
            };
            var numberFilterTypeParameter = new SqlParameter
            {
                ParameterName = "numberFilterType",
                Value = (object)(model.MobileNumberFilterType) ?? DBNull.Value
            };
            var numberFilterValueParameter = new SqlParameter
            {
                ParameterName = "numberFilterValue",
                Value = (object)model.MobileNumberFilterValue ?? System.DBNull.Value
            };
            var archiveNumbersFromDateParameter = new SqlParameter
            {
                ParameterName = "archiveNumbersFromDate",
                Value = (object)dateTime ?? DBNull.Value
            };
            var userIdsParameter = new SqlParameter
            {
                ParameterName = "userIds",
                Value = userIds ?? System.DBNull.Value as object
            };

            // The longer timeout is set on the context before the query, and ToList runs the query
            // right away so the timeout applies to it.
            context.SetCommandTimeout(5000);
            return context.Database.SqlQuery<RegionalSendBankContactNumber>("dbo.uspBankContacts_GetNumbers @selectedNodes, @sendOrderType, @startIndex, @countRequest,@numbersBeginAt,@numbersEndAt,@numberFilterType,@numberFilterValue, @archiveNumbersFromDate, @userIds",
            selectedNodesParameter, sendOrderTypeParameter, startIndexParameter, countRequestParameter,
            numbersBeginAtParameter, numbersEndAtParameter, numberFilterTypeParameter, numberFilterValueParameter, archiveNumbersFromDateParameter, userIdsParameter).ToList();

        }


        /// <summary>
        /// Works like GetByUserAndParent; outside edit mode a different procedure takes the search
        /// text, and a null query is sent as an empty string.
        /// </summary>
        public IEnumerable<BankContact> GetByUserAndSearch(int userId, string query, int? currentNodeId, bool inEditMode)
        {
			if (inEditMode)
				return context.BankContacts.Where(x => x.Users_ID_Owner == userId && x.BankContacts_ID.Equals(currentNodeId));
			var userIdParameter = new SqlParameter
			{
				ParameterName = "userId",
				Value = userId
			};

			var queryParameter = new SqlParameter
			{
				ParameterName = "query",
				Value = query ?? string.Empty
			};

			return context.Database.SqlQuery<BankContact>("dbo.uspBankContacts_GetTopLevel @userId, @query", userIdParameter, queryParameter);

        }

        /// <summary>
        /// index is 1-based. For example, index 3 with count 50 skips 100 rows and returns the
        /// Number of rows 101 to 150 in ID order.
        /// </summary>
        public IEnumerable<string> GetBankContactNumbers(int id, int index, int count)
        {
            return context.BankContactNumbers.Where(x => x.BankContacts_ID == id).OrderBy(x => x.ID).Skip((index - 1) * count).Take(count).Select(x => x.Number);
        }
    }
}

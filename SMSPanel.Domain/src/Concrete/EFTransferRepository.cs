/*
 * Wraps the transfer table and a set of stored procedures that list transfers and read or write
 * their recipients: numbers, push URLs and emails. Most methods build SqlParameter objects, run a
 * procedure through context.Database, and read the answer from output parameters after the call
 * returns. Arguments bind by parameter name, so each parameter array need not follow the order of
 * the command text. Title duplication is checked in LINQ, while receiver duplication is checked by
 * a procedure.
 */
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Helpers;
using SMSPanel.Domain.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;

namespace SMSPanel.Domain.Concrete
{
    public class EFTransferRepository : EFRepository<Transfer>, ITransferRepository
    {
        public EFTransferRepository(ISmsPanelContext smsPanelContext) : base(smsPanelContext)
        {
        }


        /// <summary>
        /// Returns one page of transfers of a given type for a user, filtered by a search text, and
        /// gives the full match count through totalRecordsCount.
        /// </summary>
        public IEnumerable<TransferList> List(TransferType transferType, int userId, int pageNumber, int pageSize, string query, out int totalRecordsCount)
        {
            // A null or empty query becomes an empty string, so the procedure always gets a
            // non-null, lowercased search value.
            query = !string.IsNullOrEmpty(query) ? Helper.RemoveInvalidChar(query) : "";
            query = query.ToLower();
            var pType = new SqlParameter { ParameterName = "transferType", Value = transferType };
            var pUserId = new SqlParameter { ParameterName = "userId", Value = userId };
            var pPageNumber = new SqlParameter { ParameterName = "pageNumber", Value = pageNumber };
            var pPageSize = new SqlParameter { ParameterName = "pageSize", Value = pageSize };
            var pQuery = new SqlParameter { ParameterName = "query", Value = query };
            var pTotalRecordsCount = new SqlParameter { ParameterName = "totalRecordsCount", Value = 0, Direction = ParameterDirection.Output };


            var data = context.Database.SqlQuery<TransferList>("dbo.uspTransfers_List @transferType, @userId, @pageNumber, @pageSize, @query, @totalRecordsCount out", pType, pUserId, pPageNumber, pPageSize, pQuery, pTotalRecordsCount).ToList();
            // The output value is read only after ToList has read every row, because SQL Server
            // sends output parameters after the result set has been consumed.
            totalRecordsCount = (int)pTotalRecordsCount.Value;
            return data;
        }

        public bool CheckDuplicateTitle(int id, int userId, TransferType transferType, string title)
        {

            // Excluding the transfer's own ID lets an edit keep its title; the title only has to
            // be unique among the same creator's transfers of the same type.
            return context.Transfers.Any(x => x.ID != id && x.Type == transferType && x.Users_ID_Creator == userId && x.Title == title);


        }
        public bool CheckDuplicateReceiver(int id, int userId, int? rceiverId, TransferType transferType, bool isActive)
        {
            var pUserId = new SqlParameter { ParameterName = "userId", Value = userId };
            var pTransferId = new SqlParameter { ParameterName = "transferId", Value = id };
            // A missing receiver is sent as DBNull, and the explicit Int type keeps the parameter
            // typed when its value is null.
            var pReceiverLineId = new SqlParameter { ParameterName = "receiverLineId", SqlDbType = SqlDbType.Int, Value = rceiverId ?? (object)DBNull.Value };
            var pTransferType = new SqlParameter { ParameterName = "transferType", Value = transferType };
            var pIsActive = new SqlParameter { ParameterName = "isActive", Value = isActive };
            var pResult = new SqlParameter { ParameterName = "result", Value = false, Direction = ParameterDirection.Output };

            context.Database.ExecuteSqlCommand("dbo.uspTransfers_CheckDuplicateReceiver @transferId, @userId, @receiverLineId, @transferType, @isActive, @result out", pTransferId, pUserId, pReceiverLineId, pTransferType, pIsActive, pResult);

            // The procedure sets result; the initial false only seeds the output parameter.
            return ((bool)pResult.Value);
        }


        public string GetTransferNumbers(int id)
        {
            var pTransferId = new SqlParameter { ParameterName = "transferId", Value = id };
            // A variable-length output parameter needs a Size, and int.MaxValue leaves the
            // returned text uncapped. If the procedure returns NULL, DBNull.ToString gives an
            // empty string.
            var pNumbers = new SqlParameter { ParameterName = "numbers", Value = string.Empty, Size = int.MaxValue, Direction = ParameterDirection.Output };

            context.Database.ExecuteSqlCommand("dbo.uspTransfers_GetNumbers @transferId, @numbers out", pTransferId, pNumbers);

            return pNumbers.Value.ToString();
        }

        /// <summary>
        /// Passes an Excel or text file name, with its field and row terminators, to the bulk
        /// procedure; null names and terminators are sent as NULL.
        /// </summary>
        public bool BulkInsertOrEditNumbers(int id, string excelFileName, string textFileName, string textFieldTerminator, string textRowTerminator, bool allowDuplicate, bool isEdit, out string errorMessage)
        {
            var pTransferId = new SqlParameter { ParameterName = "transferId", Value = id };
            var pExcelFileName = new SqlParameter { ParameterName = "excelFileName", Value = excelFileName ?? (object)DBNull.Value };
            var pTextFileName = new SqlParameter { ParameterName = "textFileName", Value = textFileName ?? (object)DBNull.Value };
            var pAllowDuplicate = new SqlParameter { ParameterName = "allowDuplicate", Value = allowDuplicate };
            var pIsEdit = new SqlParameter { ParameterName = "isEdit", Value = isEdit }; 
            var pTextFieldTerminator = new SqlParameter { ParameterName = "textFieldTerminator", Value = textFieldTerminator ?? (object)DBNull.Value };
            var pTextRowTerminator = new SqlParameter { ParameterName = "textRowTerminator", Value = textRowTerminator ?? (object)DBNull.Value };
            var pResult = new SqlParameter { ParameterName = "result", Value = true, Direction = ParameterDirection.Output };
            // The error text that comes back is limited to 1000 characters by this Size.
            var pErrorMessage = new SqlParameter { ParameterName = "errorMessage", Value = string.Empty, Size = 1000, Direction = ParameterDirection.Output };

            context.Database.ExecuteSqlCommand("dbo.uspTransferRecipientNumbers_BulkInsertOrEdit @transferId, @allowDuplicate, @excelFileName, @textFileName, @textFieldTerminator, @textRowTerminator, @isEdit, @result out, @errorMessage out", pTransferId, pAllowDuplicate,  pExcelFileName, pTextFileName, pTextFieldTerminator, pTextRowTerminator, pIsEdit, pResult, pErrorMessage);

            // errorMessage is set on every call, before the result flag is read, and it may be
            // empty on success.
            errorMessage = pErrorMessage.Value.ToString();

            return ((bool)pResult.Value);
        }

        /// <summary>
        /// Passes the push URL and whether SMS text sent to it is encoded; isEdit selects insert or
        /// edit inside the procedure.
        /// </summary>
        public bool InsertOrEditPushUrl(int id, string pushUrl, bool encodeSmsText, bool isEdit)
        {
            var pTransferId = new SqlParameter { ParameterName = "transferId", Value = id };
            var pPushUrl = new SqlParameter { ParameterName = "pushUrl", Value = pushUrl };
            var pEncodeSmsText = new SqlParameter { ParameterName = "encodeSmsText", Value = encodeSmsText };
            var pIsEdit = new SqlParameter { ParameterName = "isEdit", Value = isEdit, Size = 1000 };          
            var pResult = new SqlParameter { ParameterName = "result", Value = true, Direction = ParameterDirection.Output };

            context.Database.ExecuteSqlCommand("dbo.uspTransferRecipientPushUrls_InsertOrEdit @transferId, @pushUrl, @encodeSmsText, @isEdit, @result out", pTransferId, pPushUrl, pEncodeSmsText, pIsEdit, pResult);

            return ((bool)pResult.Value);
        }

        /// <summary>
        /// The whole email list travels as one string, and the procedure does any splitting.
        /// </summary>
        public bool InsertOrEditEmails(int id, string emails, bool isEdit)
        {
            var pTransferId = new SqlParameter { ParameterName = "transferId", Value = id };
            var pEmails = new SqlParameter { ParameterName = "emails", Value = emails };
            var pIsEdit = new SqlParameter { ParameterName = "isEdit", Value = isEdit, Size = 1000 };
            var pResult = new SqlParameter { ParameterName = "result", Value = true, Direction = ParameterDirection.Output };

            context.Database.ExecuteSqlCommand("dbo.uspTransferRecipientEmails_BulkInsertOrEdit @transferId, @emails , @isEdit, @result out", pTransferId, pEmails, pIsEdit, pResult);

            return ((bool)pResult.Value);
        }

        public string GetTransferPushUrl(int id)
        {
            var pTransferId = new SqlParameter { ParameterName = "transferId", Value = id };
            // Uses the same output pattern as GetTransferNumbers: an unbounded Size, and a NULL
            // result reads back as an empty string.
            var pPushUrl = new SqlParameter { ParameterName = "pushUrl", Value = string.Empty, Size = int.MaxValue, Direction = ParameterDirection.Output };

            context.Database.ExecuteSqlCommand("dbo.uspTransfers_GetPushUrl @transferId, @pushUrl out", pTransferId, pPushUrl);

            return pPushUrl.Value.ToString();
        }

        public string GetTransferEmails(int id)
        {
            var pTransferId = new SqlParameter { ParameterName = "transferId", Value = id };
            // The emails come back as one string, which is empty when the procedure returns NULL.
            var pEmails = new SqlParameter { ParameterName = "emails", Value = string.Empty, Size = int.MaxValue, Direction = ParameterDirection.Output };

            context.Database.ExecuteSqlCommand("dbo.uspTransfers_GetEmails @transferId, @emails out", pTransferId, pEmails);

            return pEmails.Value.ToString();
        }

        public bool PushUrlSmsContentIsEncoded(int id)
        {
            var pTransferId = new SqlParameter { ParameterName = "transferId", Value = id };
            // The result output is seeded with true; the value returned is whatever the procedure
            // writes back.
            var pReult = new SqlParameter { ParameterName = "result", Value = true, Direction = ParameterDirection.Output };

            context.Database.ExecuteSqlCommand("dbo.uspTransfers_PushUrlSmsContentIsEncoded @transferId, @result out", pTransferId, pReult);

            return ((bool)pReult.Value);
        }        
    }
}

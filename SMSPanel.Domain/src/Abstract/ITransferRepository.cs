/*
 * Declares transfer rule storage per TransferType. It covers paged listing, duplicate title and
 * receiver checks, and bulk number import from Excel or text files. It also stores push URLs and
 * email addresses for a transfer.
 */
using System.Collections.Generic;
using SMSPanel.Domain.Entities;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Abstract
{
    public interface ITransferRepository : IRepository<Transfer>
    {
        IEnumerable<TransferList> List(TransferType transferType, int userId, int pageNumber, int pageSize, string query, out int totalRecordsCount);
        bool CheckDuplicateTitle(int id, int userId, TransferType transferType, string title);

        /// <summary>
        /// smsLineId is nullable, so the receiver duplicate check can run without a line.
        /// </summary>
        bool CheckDuplicateReceiver(int id, int userId, int? smsLineId, TransferType transferType, bool isActive);

        string GetTransferNumbers(int id);

        /// <summary>
        /// Takes both an Excel and a text file name plus field and row terminators. Failure text
        /// comes back through errorMessage, and isEdit selects edit over insert.
        /// </summary>
        bool BulkInsertOrEditNumbers(int id, string excelFileName, string textFileName, string textFieldTerminator, string textRowTerminator, bool allowDuplicate, bool isEdit, out string errorMessage);

        /// <summary>
        /// encodeSmsText is stored with the URL, and PushUrlSmsContentIsEncoded reads that setting
        /// back.
        /// </summary>
        bool InsertOrEditPushUrl(int id, string pushUrl, bool encodeSmsText, bool isEdit);

        bool InsertOrEditEmails(int id, string emails, bool isEdit);

        string GetTransferPushUrl(int id);

        string GetTransferEmails(int id);

        bool PushUrlSmsContentIsEncoded(int id);
    }
}

/*
 * Extends the generic repository for operator credit with the last saved record, a paged
 * date-range listing whose total comes through an out parameter, one day's records, and paged
 * difference rows from a start date.
 */
using System;
using System.Collections.Generic;
using System.Data;
using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Abstract
{
    public interface IOperatorCreditRepository : IRepository<OperatorCredit>
    {
        OperatorCredit GetLastSavedCredit();
        IEnumerable<OperatorCreditList> List(int userId, int pageIndex, int pageSize, 
            DateTime startDateTime, DateTime endDateTime, out int totalRecordsCount);
        IEnumerable<OperatorCredit> GetCurrDayOperatorCredit(DateTime currDate);
        IEnumerable<OperatorCreditDifferenceList> GetOperatorCreditsDifference(DateTime startDate, int pageSize, int pageNumber);
        /// <summary>
        /// Takes a DataTable of rows and the acting user id and returns an int.
        /// </summary>
        int InsertDifferenceOperatorCreditAndOperatorConsumed(DataTable data, int userId);
    }
}

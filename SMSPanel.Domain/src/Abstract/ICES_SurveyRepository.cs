/*
 * Declares CES_Survey queries that return CesSurveyDetails for a date range and a user, optionally
 * filtered by score. It also declares a paged search that gives the full match count through an
 * out parameter.
 */
using SMSPanel.Domain.DTO;
using SMSPanel.Domain.Models;
using System;
using System.Collections.Generic;

namespace SMSPanel.Domain.Abstract
{
    public interface ICES_SurveyRepository : IRepository<CES_Survey>
    {
        IEnumerable<CesSurveyDetails> List(DateTime fromDate, DateTime toDate, int userId);

        IEnumerable<CesSurveyDetails> ListByScore(DateTime fromDate, DateTime toDate, int score, int userId);

        IEnumerable<CesSurveyDetails> Search(DateTime fromDate, DateTime toDate, int score, int userId, int pageNumber, int pageSize, string query, out int totalRecordsCount);
    }
}

/*
 * Reads CES survey rows from three stored procedures through the inherited context's raw SQL
 * queries. Each method builds named SqlParameters, and EF maps the result columns onto
 * CesSurveyDetails by property name. List returns its query without running it. ListByScore and
 * Search load their rows immediately. Search also gets a total row count back through an output
 * parameter.
 */
namespace SMSPanel.Domain.Concrete
{
    using Abstract;
    using DTO;
    using Models;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq;

    public class EFCES_SurveyRepository : EFRepository<CES_Survey>, ICES_SurveyRepository
    {
        public EFCES_SurveyRepository(ISmsPanelContext smsPanelContext)
            : base(smsPanelContext)
        {
        }

        public IEnumerable<CesSurveyDetails> List(DateTime fromDate, DateTime toDate, int userId)
        {
            var _userId = new SqlParameter { ParameterName = "userId", Value = userId };
            var _fromDate = new SqlParameter { ParameterName = "fromDate", Value = fromDate };
            var _toDate = new SqlParameter { ParameterName = "toDate", Value = toDate };

            // The raw query is returned without ToList, so the procedure runs each time the result
            // is enumerated. Enumeration only works while the context is still alive.
            return context.Database.SqlQuery<CesSurveyDetails>("dbo.uspCESSurvey_List @userId, @fromDate, @toDate", _userId, _fromDate, _toDate);
        }

        public IEnumerable<CesSurveyDetails> ListByScore(DateTime fromDate, DateTime toDate, int score, int userId)
        {
            var _userId = new SqlParameter { ParameterName = "userId", Value = userId };
            var _score = new SqlParameter { ParameterName = "score", Value = score };
            var _fromDate = new SqlParameter { ParameterName = "fromDate", Value = fromDate };
            var _toDate = new SqlParameter { ParameterName = "toDate", Value = toDate };

            return context.Database.SqlQuery<CesSurveyDetails>("dbo.uspCESSurvey_ListByScore @userId, @score, @fromDate, @toDate", _userId, _score, _fromDate, _toDate).ToList();
        }

        public IEnumerable<CesSurveyDetails> Search(DateTime fromDate, DateTime toDate, int score, int userId, int pageNumber, int pageSize, string query, out int totalRecordsCount)
        {
            var _userId = new SqlParameter { ParameterName = "userId", Value = userId };
            var _score = new SqlParameter { ParameterName = "score", Value = score };
            var _fromDate = new SqlParameter { ParameterName = "fromDate", Value = fromDate };
            var _toDate = new SqlParameter { ParameterName = "toDate", Value = toDate };
            var _pageNumber = new SqlParameter { ParameterName = "pageNumber", Value = pageNumber };
            var _pageSize = new SqlParameter { ParameterName = "pageSize", Value = pageSize };
            // A SqlParameter whose Value is null is not sent to the server at all, so a null query
            // is passed as an empty string instead.
            var _query = new SqlParameter { ParameterName = "query", Value = query ?? string.Empty };
            // This output parameter starts at 0 and is filled in by the procedure. Its value can
            // be read only after the result set has been fully read.
            var _totalRecordsCount = new SqlParameter { ParameterName = "totalRecordsCount", Value = 0, Direction = ParameterDirection.Output };
            // ToList must run before the output value is read, because it forces the rows to be
            // read through to the end.
            var result = context.Database.SqlQuery<CesSurveyDetails>("dbo.uspSurveySearch @userId, @score, @fromDate, @toDate,@pageNumber, @pageSize, @query, @totalRecordsCount out",
                _userId, _score, _fromDate, _toDate, _pageNumber, _pageSize, _query, _totalRecordsCount).ToList();
            // The pattern match falls back to 0 when the procedure leaves the count as DBNull or
            // returns a non-int value.
            totalRecordsCount = _totalRecordsCount.Value is int count ? count : 0;
            return result;
        }
    }
}

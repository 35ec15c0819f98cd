using Dapper;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Helpers;
using SMSPanel.Domain.Models;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace SMSPanel.Domain.Concrete
{
    /// <summary>
    /// Unlike the other repositories, this one does not derive from EFRepository. It keeps the
    /// context only for the paged list; everything else uses stored procedures over its own
    /// connection.
    /// </summary>
    public class EFSmsTopicRepository : ISmsTopicRepository
    {
        private readonly ISmsPanelContext context;

        public EFSmsTopicRepository(ISmsPanelContext smsPanelContext)
        {
            context = smsPanelContext;
        }

        /// <summary>
        ///  افزودن
        /// </summary>

        public void Create(SmsTopic template)
        {
            using (var connection = Helper.GetSmsPanelSqlDbConnection())
            {

                var queryParameters = new DynamicParameters();
                // Subject is trimmed and lowercased with the current culture, e.g. " News " is
                // stored as "news". A null Subject throws NullReferenceException.
                queryParameters.Add("@subject", template.Subject.Trim().ToLower(), System.Data.DbType.String);
                connection.Execute("dbo.uspCreateSmsTopic", queryParameters, commandTimeout: Helper.SqlCommandTimeout, commandType: System.Data.CommandType.StoredProcedure);
            }
        }

        /// <summary>
        /// ویرایش
        /// </summary>

        public void Update(SmsTopic template)
        {
            using (var connection = Helper.GetSmsPanelSqlDbConnection())
            {

                var queryParameters = new DynamicParameters();
                queryParameters.Add("@smsTopic_Id", template.SmsTopic_Id, System.Data.DbType.Int32);
                // Same normalisation as Create, so edited subjects stay comparable with new ones.
                queryParameters.Add("@subject", template.Subject.Trim().ToLower(), System.Data.DbType.String);

                connection.Execute("dbo.uspUpdateSmsTopic", queryParameters, commandTimeout: Helper.SqlCommandTimeout, commandType: System.Data.CommandType.StoredProcedure);
            }
        }

        /// <summary>
        ///  یافتن بر اساس آیدی
        /// </summary>

        public SmsTopic GetById(int id)
        {
            using (var connection = Helper.GetSmsPanelSqlDbConnection())
            {
                // The id goes into the command text as a text batch, e.g. "uspGetSmsTopicById 7";
                // null when no row comes back.
                return connection.Query<SmsTopic>($"uspGetSmsTopicById {id}", commandTimeout: Helper.SqlCommandTimeout).FirstOrDefault();
            }
        }
        /// <summary>
        /// حذف
        /// </summary>

        public void Delete(int id)
        {
            using (var connection = Helper.GetSmsPanelSqlDbConnection())
            {
                // Same text-batch form as GetById, e.g. "uspDeleteSmsTopic 7".
                connection.Execute($"uspDeleteSmsTopic {id}", commandTimeout: Helper.SqlCommandTimeout);
            }
        }

        /// <summary>
        /// لیست
        /// </summary>

        public IEnumerable<SmsTopic> List()
        {
            using (var connection = Helper.GetSmsPanelSqlDbConnection())
            {
                // Dapper buffers the rows before the connection is disposed.
                return connection.Query<SmsTopic>("uspListSmsTopic", commandTimeout: Helper.SqlCommandTimeout, commandType: System.Data.CommandType.StoredProcedure);
            }
        }

        public IEnumerable<SmsTopic> List(int pageNumber, int pageSize, string query, out int totalRecordsCount)
        {
            using (var connection = Helper.GetSmsPanelSqlDbConnection())
            {
                // Null or empty search text becomes ""; otherwise invalid characters are removed.
                // It is then lowercased to match the stored subjects.
                query = !string.IsNullOrEmpty(query) ? Helper.RemoveInvalidChar(query) : "";
                query = query.ToLower();

                SqlParameter parameter1 = new SqlParameter { ParameterName = "pageNumber", Value = pageNumber };
                SqlParameter parameter2 = new SqlParameter { ParameterName = "pageSize", Value = pageSize };
                SqlParameter parameter3 = new SqlParameter { ParameterName = "query", Value = query };
                SqlParameter parameter4 = new SqlParameter { ParameterName = "totalRecordsCount", Value = 0, Direction = System.Data.ParameterDirection.Output };
                // Parameters are passed positionally in the EXEC text, so their order must follow
                // the procedure.
                var templates= context.Database.SqlQuery<SmsTopic>("dbo.uspSmsTopic_List  @pageNumber, @pageSize, @query, @totalRecordsCount out", parameter1, parameter2, parameter3, parameter4).ToList();


                // Read after ToList(), once the reader has been consumed.
                totalRecordsCount = (int)parameter4.Value;

                return templates;
            }
        }
    }
}

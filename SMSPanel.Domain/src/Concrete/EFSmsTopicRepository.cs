/*
 * Manages SMS topics through stored procedures called with Dapper rather than through the Entity
 * Framework context. Each method opens its own connection from Helper.GetSmsPanelSqlDbConnection
 * and disposes it before returning. The paged List passes a cleaned, lower-cased search term and
 * reads the total count back through an output parameter.
 */
#region using

using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Dapper;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Helpers;
using SMSPanel.Domain.Models;

#endregion

namespace SMSPanel.Domain.Concrete
{
    public partial class EFSmsTopicRepository : ISmsTopicRepository
    {
        #region Implementation of ISmsTopicRepository

        public void Create(SmsTopic model)
        {
            using (var connection = Helper.GetSmsPanelSqlDbConnection())
            {
                var parameters = new DynamicParameters();
                // The creator id and IP are sent only on create; Update sends neither.
                parameters.Add("@topic", model.Topic, DbType.String);
                parameters.Add("@userId", model.Users_ID_Creator, DbType.Int32);
                parameters.Add("@smsline_id", model.SMSLine_Id, DbType.Int32);
                parameters.Add("@smsline_id_2", model.SMSLine_Id_2, DbType.Int32);
                parameters.Add("@ip", model.CreatorIP, DbType.String);
                connection.Execute("dbo.uspCreateSmsTopic", parameters, null, null, CommandType.StoredProcedure);
            }
        }

        public void Update(SmsTopic model)
        {
            using (var connection = Helper.GetSmsPanelSqlDbConnection())
            {
                var parameters = new DynamicParameters();
                parameters.Add("@id", model.Id, DbType.String);
                parameters.Add("@smsline_id", model.SMSLine_Id, DbType.Int32);
                parameters.Add("@smsline_id_2", model.SMSLine_Id_2, DbType.Int32);
                parameters.Add("@topic", model.Topic, DbType.String);
                connection.Execute("dbo.uspUpdateSmsTopic", parameters, null, null, CommandType.StoredProcedure);
            }
        }

        public void Delete(int id)
        {
            using (var connection = Helper.GetSmsPanelSqlDbConnection())
            {
                // The id is formatted into the command text, which runs as a plain text batch
                // calling the procedure.
                connection.Execute(string.Format("uspDeleteSmsTopic {0}", id));
            }
        }

        public IEnumerable<SmsTopic> List()
        {
            using (var connection = Helper.GetSmsPanelSqlDbConnection())
            {
                // Dapper's Query buffers rows by default, so the result is read before the using
                // block disposes the connection.
                return connection.Query<SmsTopic>("uspListSmsTopic");
            }
        }

        public IEnumerable<SmsTopic> List(int pageNumber, int pageSize, string query, out int totalRecordsCount)
        {
            // This using declaration disposes the connection when the method returns.
            using var connection = Helper.GetSmsPanelSqlDbConnection();
            // Null or empty input becomes an empty string, so ToLower below never sees null.
            query = !string.IsNullOrEmpty(query) ? Helper.RemoveInvalidChar(query) : "";
            query = query.ToLower();
            var parameters = new DynamicParameters();
            parameters.Add("@pageIndex", pageNumber, DbType.Int32);
            parameters.Add("@pageSize", pageSize, DbType.Int32);
            parameters.Add("@query", query, DbType.String);
            parameters.Add("@totalRecordsCount", null, DbType.Int32, ParameterDirection.Output);
            var items = connection.Query<SmsTopic>("dbo.uspSmsTopic_List", parameters, commandType: CommandType.StoredProcedure);
            // Read after Query has consumed the rows, which is when the output value is available.
            totalRecordsCount = parameters.Get<int>("totalRecordsCount");
            return items;
        }

        public SmsTopic GetById(int id)
        {
            using (var connection = Helper.GetSmsPanelSqlDbConnection())
            {
                // Returns null when the procedure yields no row.
                return connection.Query<SmsTopic>(string.Format("uspGetSmsTopicId {0}", id)).FirstOrDefault();
            }
        }

        #endregion
    }
}

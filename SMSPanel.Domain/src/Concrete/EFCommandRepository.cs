/*
 * Runs route lookups and operator status changes with Dapper on a new SqlConnection, built from
 * the "SmsPanelContext" connection string each time, rather than through the EF context passed in.
 */
using Dapper;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Models;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Linq;


namespace SMSPanel.Domain.Concrete
{

    public class EFCommandRepository : ICommandRepository
    {
        private readonly SmsPanelContext _context;

        public EFCommandRepository(ISmsPanelContext smsPanelContext)
        {
            _context = (SmsPanelContext)smsPanelContext;
        }
        /// <summary>
        /// Every read of this property creates a new, unopened connection that the caller must
        /// dispose; Dapper opens a closed connection itself for each call.
        /// </summary>
        private IDbConnection DbConnection
        {
            get
            {
                return new SqlConnection(ConfigurationManager.ConnectionStrings["SmsPanelContext"].ConnectionString);
            }
        }


        /// <summary>
        /// Returns the first route the procedure gives back, or null when there are none.
        /// </summary>
        public SMSRoute GetByRouteId(int routeId)
        {
            using (IDbConnection db = DbConnection)
            {
                var output =
                   (db.Query<SMSRoute>("dbo.uspGetRouteById @routeId", new { routeId = routeId })).FirstOrDefault();
                return output;
            }
        }

        public bool SetOperatorStatus(int userId, int smsRouteId, int isActive)
        {
            // The using block disposes a separate connection, so the EF context's own connection
            // stays usable for later work.
            using (var connection = DbConnection)
            {
               
                var parameters = new DynamicParameters();
                parameters.Add("@userId", userId, dbType: DbType.Int32);
                parameters.Add("@smsRouteId", smsRouteId, dbType: DbType.Int32);
                // Only isActive equal to 1 becomes true; 0 and every other value are sent as
                // false.
                parameters.Add("@isActive", isActive == 1, dbType: DbType.Boolean);
                parameters.Add("@result", false, dbType: DbType.Boolean, direction: ParameterDirection.Output);
                connection.Execute("dbo.uspSetOperatorStatus", parameters, commandType: CommandType.StoredProcedure);

                // Dapper fills output parameters only after Execute returns, and Get accepts the
                // name without the @ prefix.
                var result = parameters.Get<bool>("result");
                return result;
            }
        }


    }
}

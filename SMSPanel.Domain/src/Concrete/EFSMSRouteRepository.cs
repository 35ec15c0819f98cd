/*
 * Data access for SMSRoute records, using three channels. Entity Framework LINQ serves the
 * active-route list and the next code. Stored procedures are called through context.Database,
 * mostly returning a bit output flag. Dapper is used over a separate SqlConnection built from the
 * same connection string for loading one route by id. Each Dapper call gets its own connection and
 * disposes it, so it does not share the context's connection or transaction.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using SMSPanel.Domain.Models;
using SMSPanel.Domain.Abstract;
using SMSPanel.Common.Extensions;
using Slack.Services;
using System.Web;
using RouteType = SMSPanel.Domain.Models.SMSRoute;
using Dapper;
using System.Data.SqlClient;

namespace SMSPanel.Domain.Concrete
{
    public class EFSMSRouteRepository : EFRepository<RouteType>, ISMSRouteRepository
    {
        /// <summary>
        /// Each read creates a new, unopened connection, so the caller owns it and must dispose it,
        /// as GetByRouteId does with using. Dapper opens a closed connection for the call and
        /// closes it afterwards.
        /// </summary>
        private IDbConnection DbConnection
        {
            get
            {
                return new SqlConnection(context.Database.Connection.ConnectionString);
            }
        }


        public EFSMSRouteRepository(ISmsPanelContext smsPanelContext) : base(smsPanelContext)
        {
        }

        public SMSRoute GetByRouteId(int routId)
        {
            using (IDbConnection db = DbConnection)
            {
                // Returns null when the procedure yields no row.
                return db.Query<SMSRoute>("uspGetRouteById @id", new { id = routId }).FirstOrDefault();
            }
        }

        public IEnumerable<SMSRoute> List()
        {
            // Only routes with IsActive set. The query is deferred until the caller enumerates it.
            return context.SMSRoutes
                    .Where(s =>s.IsActive);
        }

        public IEnumerable<SMSRoute> List(int userId)
        {
            var userIdPrm = new SqlParameter()
            {
                ParameterName = "userId",
                Value = userId
            };
            // Returned without ToList, so the procedure runs when the caller enumerates the
            // result, and again on each new enumeration.
            return context.Database.SqlQuery<SMSRoute>("dbo.uspSMSRoutes_List @userId", userIdPrm);
        }
       
        /// <summary>
        /// Next code is the highest ID plus one, or 1 for an empty table. For example, IDs 3 and 7
        /// give 8. It takes two queries, Any and then Max.
        /// </summary>
        public int GetMaxCode()
        {
            if (!context.SMSRoutes.Any())
            {
                return 1;
            }
            return context.SMSRoutes.Max(x => x.ID) + 1;
        }

        public SMSRouteUsers GetSmsRouteUser(int userId , int smsRouteId)
        {
            // Only IsActive and Desc are selected, so every other SMSRouteUsers property stays at
            // its default. The two ids are formatted into the SQL text. Returns null when no row
            // exists.
            string sql = $@"select IsActive, [Desc] from dbo.SMSRouteUsers where (Users_ID = {userId}) and (SMSRoutes_ID = {smsRouteId})";
            return context.Database.SqlQuery<SMSRouteUsers>(sql).FirstOrDefault();
        }

        public bool SaveOrUpdateSmsRouteUser(int userId, int smsRouteId, bool isActive, string desc)
        {
            var userIdPrm = new SqlParameter()
            {
                ParameterName = "userId",
                Value = userId
            };
            var smsRouteIdPrm = new SqlParameter()
            {
                ParameterName = "smsRouteId",
                Value = smsRouteId
            };
            var isActivePrm = new SqlParameter()
            {
                ParameterName = "isActive",
                Value = isActive
            };
            var descPrm = new SqlParameter()
            {
                ParameterName = "desc",
                Size = 200,
                Value = desc ?? string.Empty
            };
            // The initial false gives the output parameter a bit type, so its value after the call
            // can be cast to bool.
            var resultPrm = new SqlParameter()
            {
                ParameterName = "result",
                Value = false,
                Direction = ParameterDirection.Output
            };

            context.Database.ExecuteSqlCommand("dbo.uspSMSRouteUsers_SaveOrUpdate @userId, @smsRouteId, @isActive, @desc, @result out", userIdPrm, smsRouteIdPrm, isActivePrm, descPrm, resultPrm);
            return (bool)resultPrm.Value;

        }


        /// <summary>
        /// Whether the SIM card counts as active is decided entirely by the procedure; this method
        /// returns its output flag.
        /// </summary>
        public bool SimCardIsActive(int userId)
        {
            var userIdPrm = new SqlParameter()
            {
                ParameterName = "userId",
                Value = userId
            };
            var resultPrm = new SqlParameter()
            {
                ParameterName = "result",
                Value = false,
                Direction = ParameterDirection.Output
            };

            context.Database.ExecuteSqlCommand("dbo.uspSMSRoutes_SimCardIsActive @userId, @result out", userIdPrm , resultPrm);
            return (bool)resultPrm.Value;
        }

        public bool WebServiceCanSendWhenUserRouteIsDeactivated(int userId , int smsRouteId)
        {
            var userIdPrm = new SqlParameter()
            {
                ParameterName = "userId",
                Value = userId
            };

            var smsRouteIdPrm = new SqlParameter()
            {
                ParameterName = "smsRouteId",
                Value = smsRouteId
            };

            var resultPrm = new SqlParameter()
            {
                ParameterName = "result",
                Value = false,
                Direction = ParameterDirection.Output
            };
            // The output flag is read only after ExecuteSqlCommand has returned, when SqlClient
            // has filled it in.
            context.Database.ExecuteSqlCommand("dbo.uspSMSRouteUsers_WebServiceCanSendWhenUserRouteIsDeactivated @userId, @smsRouteId, @result out", userIdPrm , smsRouteIdPrm , resultPrm);
            return (bool)resultPrm.Value;
        }
    }
}

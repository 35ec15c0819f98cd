/*
 * Extends the SMSRoute repository with listing of all routes or per user, the maximum code,
 * reading and saving a per-user route assignment, and activity checks by user and route.
 */
using SMSPanel.Domain.Models;
using System.Collections.Generic;

namespace SMSPanel.Domain.Abstract
{
    public interface ISMSRouteRepository : IRepository<SMSRoute>
    {
        /// <summary>
        /// Parameterless overload next to List(int userId), which hides the inherited List(int) of
        /// the same signature.
        /// </summary>
        IEnumerable<SMSRoute> List();

        IEnumerable<SMSRoute> List(int userId);

        int GetMaxCode();

        SMSRouteUsers GetSmsRouteUser(int userId, int smsRouteId);

        SMSRoute GetByRouteId(int routId);

        /// <summary>
        /// Takes the whole assignment (user, route, active flag, description) and returns a bool
        /// rather than the saved entity.
        /// </summary>
        bool SaveOrUpdateSmsRouteUser(int userId, int smsRouteId, bool isActive, string desc);

        bool SimCardIsActive(int userId);

        bool WebServiceCanSendWhenUserRouteIsDeactivated(int userId, int smsRouteId);
    }
}

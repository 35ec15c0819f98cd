/*
 * Declares setting a user's status on an SMS route and looking up a route by id.
 */
using SMSPanel.Domain.Models;

namespace SMSPanel.Service.Abstract
{
    public interface ICommandService
    {

        bool SetOperatorStatus(int userId, int smsRouteId, int isActive);

        SMSRoute GetByRouteId(int smsRouteId);
    }
}

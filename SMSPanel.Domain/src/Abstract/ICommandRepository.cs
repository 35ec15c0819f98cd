using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Abstract
{
    public interface ICommandRepository
    {
        bool SetOperatorStatus(int userId, int smsRouteId, int isActive);

        SMSRoute GetByRouteId(int routeId);
    }
}

/*
 * Passes operator-status updates and route lookups straight to the injected ICommandRepository and
 * adds no logic of its own.
 */
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Helpers;
using SMSPanel.Domain.Models;
using SMSPanel.Service.Abstract;

namespace SMSPanel.Service.Concrete
{
    public class CommandService:ICommandService
    {
        private readonly ICommandRepository _commandRepository;

        public CommandService(ICommandRepository CommandRepository)
        {
            _commandRepository = CommandRepository;
        }

        /// <summary>
        /// isActive is an int passed on unchanged, and the repository decides how its values are
        /// read.
        /// </summary>
        public bool SetOperatorStatus(int userId, int smsRouteId, int isActive)
        {
            return _commandRepository.SetOperatorStatus(userId, smsRouteId, isActive);
        }

        public SMSRoute GetByRouteId(int smsRouteId)
        {
            return _commandRepository.GetByRouteId(smsRouteId);
        }
    }
}

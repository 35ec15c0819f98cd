/*
 * Gives EFSmsTopicRepository, a partial class implementing ISmsTopicRepository, the
 * ISmsPanelContext that it stores once at construction.
 */
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Concrete
{
    public partial class EFSmsTopicRepository : ISmsTopicRepository
    {
        private readonly ISmsPanelContext context;

        public EFSmsTopicRepository(ISmsPanelContext smsPanelContext)
        {
            context = smsPanelContext;
        }
    }
}

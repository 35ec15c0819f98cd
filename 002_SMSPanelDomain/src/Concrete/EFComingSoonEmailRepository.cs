using System.Linq;
using SMSPanel.Common;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Concrete
{
    public class EFComingSoonEmailRepository : EFRepository<ComingSoonEmail>, IComingSoonEmailRepository
    {
        public EFComingSoonEmailRepository(ISmsPanelContext smsPanelContext)
            : base(smsPanelContext)
        {
        }

        public ComingSoonEmail GetByEmail(string email)
        {
            // Only the argument is trimmed, so stored values with spaces will not match; a null
            // email throws.
            return context.ComingSoonEmails.FirstOrDefault(x => x.Email == email.Trim());
        }
    }
}

using SMSPanel.Domain.Models;
using System.Collections.Generic;

namespace SMSPanel.Domain.Abstract
{
    public interface IComingSoonEmailRepository : IRepository<ComingSoonEmail>
    {
        IEnumerable<ComingSoonEmail> ListComingSoonEmails(int userId, string query,string group);

        ComingSoonEmail GetByEmail(string email);
    }
}

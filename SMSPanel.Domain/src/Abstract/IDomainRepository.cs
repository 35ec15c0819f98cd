/*
 * Extends the generic repository for domains with a paged listing whose total comes through an out
 * parameter, an existence check, per-user domains, and lookups by domain name, including its
 * protocol type.
 */
using System.Collections.Generic;
using SMSPanel.Domain.Enums;

namespace SMSPanel.Domain.Abstract
{
    public interface IDomainRepository : IRepository<Models.Domain>
    {
        IEnumerable<Models.DomainList> List(int userId, int pageNumber, int pageSize, string query, out int totalRecordsCount);
        bool ExistDomain(Models.Domain domain);
        IEnumerable<Models.Domain> GetUserDomains(int userId);
        Models.Domain GetByDomainName(string domainName);
        DomainProtocolType GetProtocolByDomainName(string domainName);
    }
}

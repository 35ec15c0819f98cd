/*
 * Manages users' domain records: paging them through a stored procedure, checking for duplicate
 * names per owner, and looking up the protocol for a domain name. The protocol lookup stores its
 * result in CacheProvider under a key built from the domain name, so repeated lookups skip the
 * database until the entry expires.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Data.SqlClient;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Models;
using SMSPanel.MemCache;
using SMSPanel.MemCache.Enums;

namespace SMSPanel.Domain.Concrete
{
    public class EFDomainRepository : EFRepository<Models.Domain>, IDomainRepository
    {
        public EFDomainRepository(ISmsPanelContext smsPanelContext)
            : base(smsPanelContext)
        { }

        /// <summary>
        /// Returns one page of the user's domains that match the query. The total across all pages
        /// comes back through the procedure's output parameter.
        /// </summary>
        public IEnumerable<DomainList> List(int userId, int pageNumber, int pageSize, string query, out int totalRecordsCount)
        {
            var prmUserId = new SqlParameter { ParameterName = "userId", Value = userId };
            var prmPageNumber = new SqlParameter { ParameterName = "pageNumber", Value = pageNumber };
            var prmPageSize = new SqlParameter { ParameterName = "pageSize", Value = pageSize };
            var prmQuery = new SqlParameter { ParameterName = "query", Value = query ?? string.Empty };
            var prmTotalRecordsCount = new SqlParameter { ParameterName = "totalRecordsCount", Value = 0, Direction = ParameterDirection.Output };

            // ToList must come first: the output parameter is filled only after the result rows
            // have been read.
            var result = context.Database.SqlQuery<DomainList>("dbo.uspDomains_List @userId, @pageNumber, @pageSize, @query, @totalRecordsCount out", prmUserId, prmPageNumber, prmPageSize, prmQuery, prmTotalRecordsCount).ToList();

            totalRecordsCount = (int)prmTotalRecordsCount.Value;

            return result;
        }

        public bool ExistDomain(Models.Domain domain)
        {
            // The record's own ID is excluded, so saving an existing domain unchanged does not
            // count as a duplicate. Names are compared after trimming the new value, and only
            // within the same owner.
            bool exist = context.Domains.Any(
                x => x.ID != domain.ID 
                && x.DomainName == domain.DomainName.Trim() 
                && x.Users_ID_Owner == domain.Users_ID_Owner);

            return exist;
        }

        public IEnumerable<Models.Domain> GetUserDomains(int userId)
        {
            // Returns a query that runs each time it is enumerated, not a loaded list.
            return context.Domains.Where(x => x.Users_ID_Owner == userId);
        }

        public Models.Domain GetByDomainName(string domainName)
        {
            return context.Domains.FirstOrDefault(x => x.DomainName == domainName);
        }

        /// <summary>
        /// Result starts as Http but is always replaced, either by the cached value or by the
        /// database result.
        /// </summary>
        public DomainProtocolType GetProtocolByDomainName(string domainName)
        {
            var result = DomainProtocolType.Http;
            string cacheKey = CacheProvider.GenerateCacheKey(StaticCacheKeysPrefixes.DomainRepository, "GetProtocolByDomainName",
                                                            domainName);

            if (CacheProvider.IsSet(cacheKey))
                result =
                    (DomainProtocolType)CacheProvider.GetObject(cacheKey);
            else
            {
                // SingleOrDefault throws if two records share the domain name. With none, it
                // yields the enum's default value, and that value is cached too.
                result = context.Domains.Where(c => c.DomainName.Equals(domainName)).Select(c => c.Protocol).SingleOrDefault();
                CacheProvider.Set(cacheKey, result, 180, false);
            }
            return result;
        }
    }
}

/*
 * Entity Framework repository for NoneCapitalPrefixes that only forwards its context to
 * EFRepository and adds no members of its own.
 */
using System.Data.SqlClient;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Concrete
{
    public class EFNoneCapitalPrefixesRepository : EFRepository<NoneCapitalPrefixes>, INoneCapitalPrefixesRepository
    {
        public EFNoneCapitalPrefixesRepository(ISmsPanelContext smsPanelContext) : base(smsPanelContext)
        {
        }
    }
}

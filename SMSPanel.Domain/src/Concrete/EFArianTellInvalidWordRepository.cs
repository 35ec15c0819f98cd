/*
 * Entity Framework repository for ArianTellInvalidWord that hands its context to EFRepository and
 * adds GetAll.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Concrete
{
    public class EFArianTellInvalidWordRepository : EFRepository<ArianTellInvalidWord>, IArianTellInvalidWordRepository
    {
        public EFArianTellInvalidWordRepository(ISmsPanelContext smsPanelContext) : base(smsPanelContext)
        {
        }

        public IEnumerable<string> GetAll()
        {
            // Keeps only active rows and projects just Word. ToList runs the query here, so the
            // caller gets a filled list.
            var list = context.AriantellInvalidWords.Where(a => a.IsActive).Select(s => s.Word).ToList();
            return list;
        }
    }
}

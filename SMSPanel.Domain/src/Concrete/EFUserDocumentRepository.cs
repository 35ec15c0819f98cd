/*
 * Reads a user's documents, either as a searchable list or as the single document of a given type.
 */
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Helpers;
using SMSPanel.Domain.Models;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace SMSPanel.Domain.Concrete
{
    public class EFUserDocumentRepository : EFRepository<UserDocument>, IUserDocumentRepository
    {
        public EFUserDocumentRepository(ISmsPanelContext smsPanelContext) : base(smsPanelContext)
        {

        }

        public IEnumerable<UserDocument> List(int userId, string query)
        {
            query = !string.IsNullOrEmpty(query) ? Helper.RemoveInvalidChar(query).Trim().ToLower() : "";
            // An empty query matches every document; otherwise the lowercased description must
            // contain it. Rows are untracked and returned newest ID first.
            return context.UserDocuments.AsNoTracking().Where(x => x.Users_ID_Creator == userId && (x.Desc.ToLower().Contains(query) || string.IsNullOrEmpty(query))).OrderByDescending(x=>x.ID);          
        }

        public UserDocument GetByUserIdAndDocType(int userId, DocumentType documentType)
        {
            // SingleOrDefault returns null when nothing matches and throws if the user has two
            // documents of the same type.
            return context.UserDocuments.SingleOrDefault(x => x.Users_ID_Creator == userId && x.Type == documentType);
        }
    }
}

/*
 * Lists and checks the posts assigned to users. List runs a stored procedure and materializes its
 * rows, while ExistResponsiblePost looks for a matching assignment through LINQ.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Models;
using System.Data.SqlClient;

namespace SMSPanel.Domain.Concrete
{
    public class EFResponsiblePostRepository : EFRepository<ResponsiblePost>, IResponsiblePostRepository
    {
        public EFResponsiblePostRepository(ISmsPanelContext smsPanelContext) : base(smsPanelContext)
        {
        }
        public IEnumerable<ResponsiblePostList> List(int userId)
        {
            var userIdSqlParameter = new SqlParameter
            {
                ParameterName = "userId",
                Value = userId
            };

            return context.Database.SqlQuery<ResponsiblePostList>("dbo.uspResponsiblePosts_List @userId", userIdSqlParameter).ToList();
        }
        public bool ExistResponsiblePost(ResponsiblePost responsiblePost)
        {
            // A match needs the same client, activity type and assign type. The ID is not
            // compared, so an already saved record matches itself.
            return context.ResponsiblePosts.Any(x => x.Users_ID_Client == responsiblePost.Users_ID_Client && x.ActivityType == responsiblePost.ActivityType && x.AssignType == responsiblePost.AssignType);
        }
    }
}

/*
 * Reads and marks as viewed the reply and reminder entries attached to a cartable, using a stored
 * procedure for the user's list and direct updates for view times.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Concrete
{
    public class EFCartableReplyAndRemindRepository : EFRepository<CartableReplyAndRemind>, ICartableReplyAndRemindRepository
    {
        public EFCartableReplyAndRemindRepository(ISmsPanelContext smsPanelContext) : base(smsPanelContext)
        {
        }

        public IEnumerable<CartableReplyAndRemindList> List(int userId, int cartableId)
        {
            // EF turns {0} and {1} into SQL parameters, so the ids are not pasted into the command
            // text.
            IEnumerable<CartableReplyAndRemindList> data= context.Database.SqlQuery<CartableReplyAndRemindList>("dbo.uspCartableReplyAndRemind_List {0}, {1}", userId, cartableId);
			return data ?? new List<CartableReplyAndRemindList>();
        }

        public IEnumerable<CartableReplyAndRemind> List(int id)
        {
            return context.CartableReplyAndReminds.Where(x => x.Cartable_ID == id);
        }


        /// <summary>
        /// Marks one entry, and the cartable it belongs to, as viewed. Include loads Cartable in
        /// the same query so its ViewDateTime can be checked. Times already set are kept, and true
        /// means Save reported more than zero affected rows.
        /// </summary>
        public bool SetViewDateTime(int id)
        {
            var cartableReplyAndRemind = context.CartableReplyAndReminds.Include(x => x.Cartable).SingleOrDefault(x => x.ID == id);
            if (cartableReplyAndRemind != null)
            {
                if (!cartableReplyAndRemind.ViewDateTime.HasValue)
                {
                    cartableReplyAndRemind.ViewDateTime = DateTime.Now;
                }
                if (!cartableReplyAndRemind.Cartable.ViewDateTime.HasValue)
                {
                    cartableReplyAndRemind.Cartable.ViewDateTime = DateTime.Now;
                }

                return Save(cartableReplyAndRemind) > 0;
            }
            return false;

        }


        /// <summary>
        /// Stamps every unviewed entry of one type sent to one post in a cartable with the database
        /// server's clock (getdate), not the application's DateTime.Now.
        /// </summary>
        public void DoAutoSetViewDateTime(int cartableId, int toPostId, CartableReplyAndRemindType type)
        {
            // Remind is stored as 2 and Reply as 1; any other type keeps -10, so the update only
            // touches rows whose Type is -10.
            int typeInt = -10;
            switch (type)
            {
                case CartableReplyAndRemindType.Remind:
                    typeInt = 2;
                    break;
                case CartableReplyAndRemindType.Reply:
                    typeInt = 1;
                    break;
            }
            // The condition ViewDateTime is null stops the update from overwriting earlier view
            // times.
            string cmdText = string.Format("update dbo.CartableReplyAndRemind set ViewDateTime = getdate() where (Cartable_ID = {0}) and (OrganizationPosts_ID_To = {1}) and (Type = {2}) and (ViewDateTime is null)",
                cartableId, toPostId, typeInt);
            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction, cmdText);
        }
    }
}

/*
 * Contract for CartableReplyAndRemind entries. It has two List overloads, one by user and cartable
 * and one by a single id, plus a view-time setter and automatic view-time marking by cartable,
 * target post and type.
 */
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Models;
using System.Collections.Generic;

namespace SMSPanel.Domain.Abstract
{
    public interface ICartableReplyAndRemindRepository : IRepository<CartableReplyAndRemind>
    {
        IEnumerable<CartableReplyAndRemindList> List(int userId, int cartableId);

        IEnumerable<CartableReplyAndRemind> List(int id);

        bool SetViewDateTime(int id);

        void DoAutoSetViewDateTime(int cartableId,int toPostId, CartableReplyAndRemindType type);
    }
}

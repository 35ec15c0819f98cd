/*
 * Extends the generic repository for messages with per-user listings, an int lookup by title, and
 * announcements for a user and place. Lookups by product or user id take and return nullable ints.
 */
using System.Collections.Generic;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Abstract
{
    public interface IMessageRepository : IRepository<Message>
    {
        IEnumerable<MessageList> List(int userId);
        int FindByTitle(string messageName);
        IEnumerable<Message> MessageList(int userId);
        IList<Message> GetAnnouncements(int userId,MessagePlace place);
        int? GetByProductId(int? productId);
        int? GetByUserId(int? userId);
    }
}

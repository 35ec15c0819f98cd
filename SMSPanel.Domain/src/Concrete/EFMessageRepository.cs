/*
 * Reads Message entities for users, both through Entity Framework queries and through stored
 * procedures that return message lists and announcements. Some methods return a query that runs
 * only when enumerated, while others load the results immediately.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Data.SqlClient;
using System.Data.Entity;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Concrete
{
    public class EFMessageRepository : EFRepository<Message>, IMessageRepository
    {
        public EFMessageRepository(ISmsPanelContext smsPanelContext)
            : base(smsPanelContext)
        {
        }

        /// <summary>
        /// Explicit interface member, so it is reached only through an IMessageRepository
        /// reference. The stored procedure runs each time the result is enumerated.
        /// </summary>
        IEnumerable<MessageList> IMessageRepository.List(int userId)
        {
            SqlParameter prmUserId = new SqlParameter { ParameterName = "userId", Value = userId };
            return context.Database.SqlQuery<MessageList>("dbo.uspMessages_List @userId", prmUserId);
        }

        public int FindByTitle(string messageName)
        {
            var msg = context.Messages.FirstOrDefault(p => p.Title == messageName.Trim());
            // Returns -1 rather than 0 when no message has the trimmed title.
            return (msg == null) ? -1 : msg.ID;
        }

        /// <summary>
        /// Overrides the base List to return only messages created by the user, as a query that is
        /// not yet run.
        /// </summary>
        public override IEnumerable<Models.Message> List(int userId)
        {
            return context.Messages.Where(x => x.Users_ID_Creator == userId);
        }

        /// <summary>
        /// Returns every message, whatever userId is passed.
        /// </summary>
        public IEnumerable<Models.Message> MessageList(int userId)
        {
            return context.Messages;
        }

        public IList<Message> GetAnnouncements(int userId, MessagePlace place)
        {
            SqlParameter prmUserId = new SqlParameter { ParameterName = "userId", Value = userId };
            // The procedure returns all of the user's announcements. The place filter is applied
            // in memory after they are read.
            return context.Database.SqlQuery<Message>("dbo.uspMessages_GetAnnouncements @userId", prmUserId).Where(x => x.Place == place).ToList();
        }

        public int? GetByProductId(int? productId)
        {
            var msg = context.Messages.FirstOrDefault(x => x.Products_ID == productId);
            // Null means no message is linked to the product.
            return msg == null ? null : (int?)msg.ID;
        }

        public int? GetByUserId(int? userId)
        {
            var msg = context.Messages.FirstOrDefault(x => x.Users_ID == userId);
            // Null means no message is linked to the user.
            return msg == null ? null : (int?)msg.ID;
        }
    }
}

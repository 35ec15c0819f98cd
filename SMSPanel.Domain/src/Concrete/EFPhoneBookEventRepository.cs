/*
 * Lists a phone book's events and asks dbo.uspPhoneBookEvents_CheckDuplicate about an event ID,
 * phone book and event type. The procedure's answer comes back as a bit in an output parameter.
 */
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Helpers;
using SMSPanel.Domain.Models;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;

namespace SMSPanel.Domain.Concrete
{
    public class EFPhoneBookEventRepository : EFRepository<PhoneBookEvent>, IPhoneBookEventRepository
    {
        public EFPhoneBookEventRepository(ISmsPanelContext smsPanelContext) : base(smsPanelContext)
        {
        }

        public IEnumerable<PhoneBookEvent> List(int phoneBookId)
        {
            // The query is deferred and untracked. It runs when the caller enumerates it, so the
            // context must still be open at that point.
            return context.PhoneBookEvents.AsNoTracking()
                .Where(x => x.PhoneBooks_ID == phoneBookId);
        }

        public bool CheckDuplicate(int id, int phoneBookId, PhoneBookEventType phoneBookEventType)
        {
            SqlParameter paramPhoneBookEventId = new SqlParameter
            {
                ParameterName = "phoneBookEventId",
                Value = id
            };
            SqlParameter paramPhoneBookId = new SqlParameter
            {
                ParameterName = "phoneBookId",
                Value = phoneBookId
            };
            SqlParameter paramPhoneBookEventType = new SqlParameter
            {
                ParameterName = "phoneBookEventType",
                Value = phoneBookEventType
            };
            SqlParameter paramResult = new SqlParameter
            {
                ParameterName = "result",
                Value = false,
                Direction = ParameterDirection.Output
            };
            // The command text passes phoneBookId before phoneBookEventId, and that text decides
            // positions, not the declaration order. The cast throws if @result comes back NULL.
            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction, "dbo.uspPhoneBookEvents_CheckDuplicate @phoneBookId, @phoneBookEventId, @phoneBookEventType, @result out", paramPhoneBookId, paramPhoneBookEventId, paramPhoneBookEventType, paramResult);
            return (bool)paramResult.Value;
        }
    }
}

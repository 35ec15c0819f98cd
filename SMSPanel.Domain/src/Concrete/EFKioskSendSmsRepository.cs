/*
 * Lists kiosk SMS rows through one stored procedure and passes an id and a send time to another
 * procedure that records the send. Both calls go through the inherited context.
 */
namespace SMSPanel.Domain.Concrete
{
    using Abstract;
    using DTO;
    using Models;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq;

    public class EFKioskSendSmsRepository : EFRepository<KioskSendSms>, IKioskSendSmsRepository
    {
        public EFKioskSendSmsRepository(ISmsPanelContext smsPanelContext)
            : base(smsPanelContext)
        {
        }

        public List<KioskSendSmsViewModel> GetSendSms()
        {
            // ToList runs the procedure immediately rather than returning a deferred query.
            var sendSms = context.Database.SqlQuery<KioskSendSmsViewModel>("dbo.uspKioskSendSms_List").ToList();

            return sendSms;
        }

        public void SendSms(int Id, DateTime sendDateTime)
        {
            var IDParameter = new SqlParameter { ParameterName = "id", Value = Id, SqlDbType = SqlDbType.Int };
            // SqlDbType.DateTime cannot hold dates before the year 1753, so DateTime.MinValue
            // would be rejected here.
            var sendDateTimeParameter = new SqlParameter { ParameterName = "sendDateTime", Value = sendDateTime, SqlDbType = SqlDbType.DateTime };

            // The command runs at once and does not depend on SaveChanges. The affected-row count
            // is discarded.
            context.Database.ExecuteSqlCommand("dbo.uspKioskSendSms_SetSend @id, @sendDateTime", IDParameter, sendDateTimeParameter);
        }
    }
}

/*
 * Looks up SMSQRSendAndReceive rows by line and user through context.sMSQRSendAndReceives.
 */
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Models;
using System.Collections.Generic;
using System.Linq;


namespace SMSPanel.Domain.Concrete
{
    public class EFSMSQRSendAndReceiveRepository : EFRepository<SMSQRSendAndReceive>, ISMSQRSendAndReceiveRepository
    {
        public EFSMSQRSendAndReceiveRepository(ISmsPanelContext smsPanelContext) : base(smsPanelContext)
        {
        }

        /// <summary>
        /// Both the line id and the user id must match. Returns null when no row does.
        /// </summary>
        public SMSQRSendAndReceive GetBySmsLineId(int smsLinesId,int userId)
        {
            return context.sMSQRSendAndReceives.Where(s => s.SmsLines_Id == smsLinesId && s.UserId == userId).FirstOrDefault();
        }

        /// <summary>
        /// Rows with a null UserId are included for every user. The query is deferred and tracked.
        /// </summary>
        public IEnumerable<SMSQRSendAndReceive> GetSMSQRSendAndReceiveList(int userId)
        {
            return context.sMSQRSendAndReceives.Where(s => s.UserId == userId || s.UserId == null);
        }
    }
}

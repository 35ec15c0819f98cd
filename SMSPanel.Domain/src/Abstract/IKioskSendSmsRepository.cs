/*
 * Declares listing KioskSendSms entries as view models, and a SendSms operation that takes an
 * entry id and a send date and time.
 */
using SMSPanel.Domain.DTO;
using SMSPanel.Domain.Models;
using System;
using System.Collections.Generic;

namespace SMSPanel.Domain.Abstract
{
    public interface IKioskSendSmsRepository : IRepository<KioskSendSms>
    {
        List<KioskSendSmsViewModel> GetSendSms();

        void SendSms(int Id, DateTime sendDateTime);
    }
}

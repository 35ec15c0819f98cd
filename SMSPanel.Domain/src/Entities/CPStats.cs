/*
 * Holds one statistics row: an SMS route, a SIM card SMS provider, a day kept as text, and a page
 * count.
 */
using System;
using SMSPanel.Common.Enums;
using SMSPanel.Domain.Enums;

namespace SMSPanel.Domain.Entities
{
    public class CPStats
    {
        public SMSRoutes SMSRoute { get; set; }
        public SimCardSmsProvider SimCardSmsProvider { get; set; }
        public String Day{ get; set; }
        public int TotalPages{ get; set; }
 }
}

/*
 * Collects a group send's outcome: a success flag, a flag for whether the status changed to
 * sending, and one result slot per provider. The slots mix SOAP response types, long arrays and
 * sequences of ID and Mobile models.
 */
using SMSPanel.Domain.Helpers;
using System.Collections.Generic;

namespace SMSPanel.Service.Models
{
    public class GroupSendResultModel
    {
        public bool Success;
        public bool StatusChangedToSending;

        public RahyabSendResultModel RahyabSendResult;

        /// <summary>
        /// Magfa results are raw long values rather than a model type.
        /// </summary>
        public long[] MagfaSendResult;

        public SlsSendResultModel SlsSendResult;

        public SMSPanel.Service.AsanakWebService.sendSmsResponse AsnakSendResult;

        public SimCardSendResultModel SimCardSendResult;

        public SMSPanel.RPGWebService.RpgSendSmsResponse Rpg5000SendSmsResponse;

        public IEnumerable<CandooSendResultModel> CandooSendResult;

        public IEnumerable<ArianTellsendResultModel> ArianTellSendResults;

        public IEnumerable<ArmaghansendResultModel> ArmaghanSendResults;

        public IEnumerable<FanapSendResultModel> FanapSendResults;

        public ZarinCallResultModel ZarinCallResultModel;

        public IEnumerable<PMeliSendResultModel> PMeliResultModel;
    }

}

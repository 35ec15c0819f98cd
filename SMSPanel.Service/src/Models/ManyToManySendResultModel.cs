/*
 * Mirrors the group send result for many-to-many sends: Rahyab results are plain strings, the RPG
 * slot holds a like-to-like response, and there is no StatusChangedToSending or ZarinCall slot.
 */
using System.Collections.Generic;

namespace SMSPanel.Service.Models
{
    public class ManyToManySendResultModel
    {
        public bool Success;

        public string[] RahyabSendResult;

        public long[] MagfaSendResult;

        public SlsSendResultModel SlsSendResult;

        public SMSPanel.Service.AsanakWebService.sendSmsResponse AsnakSendResult;

        public SimCardSendResultModel SimCardSendResult;

        public SMSPanel.RPGWebService.RpgSendSmsLikeToLikeResponse Rpg5000SendSmsLikeToLikeResponse;

        public IEnumerable<CandooSendResultModel> CandooSendResult;

        public IEnumerable<ArianTellsendResultModel> ArianTellsendResults;

        public IEnumerable<ArmaghansendResultModel> ArmaghansendResults;

        public IEnumerable<FanapSendResultModel> FanapSendResults;

        public IEnumerable<PMeliSendResultModel> PMeliResultModel;
    }

}

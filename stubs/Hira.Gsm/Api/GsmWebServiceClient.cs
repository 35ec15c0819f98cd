// Stand-in for Hira.Gsm.Api.GsmWebServiceClient from the outside Hira.Gsm.Api library, the client of the
// GSM-modem gateway web service. The gateway is a device with SIM cards, which cannot be had here, so this is
// a plain stand-in: it keeps the address it is given and answers every call the way the callers handle a
// gateway that does not answer. No reply is made up.
using System;
using Hira.Gsm.Api.Models;

namespace Hira.Gsm.Api
{
    public class GsmWebServiceClient
    {
        public GsmWebServiceClient(string url)
        {
            Url = url;
        }

        /// <summary>
        /// Address of the gateway web service, as the caller passed it (the WebOneSimcardApiUrl setting).
        /// </summary>
        public string Url { get; }

        /// <summary>
        /// Queues one message per item (many-to-many send). Null: no gateway answered, which
        /// GsmSmsManager logs and reports as a failed send.
        /// </summary>
        public EnqueueLikeToLikeResponseModel EnqueueLikeToLike(EnqueueLikeToLikeRequestModel request)
        {
            return null;
        }

        /// <summary>
        /// Queues one message body for all mobiles. Null: no gateway answered.
        /// </summary>
        public EnqueueResponseModel Enqueue(int refId, int creatorUserId, string body, int sendLanguage, int pagesCount,
            int sendMethod, int aggregateType, string refId2, string[] mobiles, bool sendBySmsGateway)
        {
            return null;
        }

        /// <summary>
        /// Queues one message body for all mobiles on a given SMS-gateway device. Null: no gateway
        /// answered.
        /// </summary>
        public EnqueueResponseModel EnqueueEx(int refId, int creatorUserId, string body, int sendLanguage, int pagesCount,
            int sendMethod, int aggregateType, string refId2, string[] mobiles, int simCardDeviceSender,
            int simCardSmsGatewayDeviceNumber)
        {
            return null;
        }

        public SmsgatewayGetPeriorityResponseModel SmsgatewayGetPeriority(SmsgatewayGetPeriorityRequestModel request)
        {
            return new SmsgatewayGetPeriorityResponseModel { Success = false, Message = NoGatewayMessage() };
        }

        public SmsgatewaySetPeriorityResponseModel SmsgatewaySetPeriority(SmsgatewaySetPeriorityRequestModel request)
        {
            return new SmsgatewaySetPeriorityResponseModel { Success = false, Message = NoGatewayMessage() };
        }

        public SmsgatewayQueueStatusResponseModel GetSmsgatewayQueueStatus()
        {
            return new SmsgatewayQueueStatusResponseModel { Success = false, Message = NoGatewayMessage() };
        }

        public DeliverySummaryResponseModel DeliverySummary(int smsPanelOutboxId)
        {
            return new DeliverySummaryResponseModel { Success = false, Message = NoGatewayMessage() };
        }

        private string NoGatewayMessage()
        {
            return "No GSM gateway device answered at " + (string.IsNullOrEmpty(Url) ? "(no address)" : Url);
        }
    }
}

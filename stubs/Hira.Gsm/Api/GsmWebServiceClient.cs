// Stand-in for Hira.Gsm.Api.GsmWebServiceClient from the outside Hira.Gsm.Api library, the client of the
// GSM-modem gateway web service. The gateway is a device with SIM cards, which cannot be had here, so this is
// a plain stand-in for the device: it keeps the gateway's queue in memory for the life of the process (static,
// as each caller makes a new client) and answers each call from what that queue holds. Nothing is sent.
using System.Collections.Generic;
using System.Linq;
using Hira.Gsm.Api.Models;

namespace Hira.Gsm.Api
{
    public class GsmWebServiceClient
    {
        private static readonly object Sync = new object();

        /// <summary>
        /// Queued mobiles per outbox id, in the order they were queued.
        /// </summary>
        private static readonly Dictionary<int, List<string>> Queue = new Dictionary<int, List<string>>();

        private static readonly Dictionary<int, int> Priorities = new Dictionary<int, int>();

        private static long _lastReference;

        public GsmWebServiceClient(string url)
        {
            Url = url;
        }

        /// <summary>
        /// Address of the gateway web service, as the caller passed it (the WebOneSimcardApiUrl setting).
        /// </summary>
        public string Url { get; }

        /// <summary>
        /// Queues one message per item (many-to-many send) under the item's outbox id; one answer
        /// per item, in the order given.
        /// </summary>
        public EnqueueLikeToLikeResponseModel EnqueueLikeToLike(EnqueueLikeToLikeRequestModel request)
        {
            return new EnqueueLikeToLikeResponseModel
            {
                SendResult = request.Items.Select(x => Add(x.OutboxNumberId, x.Mobile)).ToList()
            };
        }

        /// <summary>
        /// Queues one message body for all mobiles under refId.
        /// </summary>
        public EnqueueResponseModel Enqueue(int refId, int creatorUserId, string body, int sendLanguage, int pagesCount,
            int sendMethod, int aggregateType, string refId2, string[] mobiles, bool sendBySmsGateway)
        {
            return new EnqueueResponseModel { SendResult = mobiles.Select(x => Add(refId, x)).ToList() };
        }

        /// <summary>
        /// Queues one message body for all mobiles on a given SMS-gateway device, under refId.
        /// </summary>
        public EnqueueResponseModel EnqueueEx(int refId, int creatorUserId, string body, int sendLanguage, int pagesCount,
            int sendMethod, int aggregateType, string refId2, string[] mobiles, int simCardDeviceSender,
            int simCardSmsGatewayDeviceNumber)
        {
            return new EnqueueResponseModel { SendResult = mobiles.Select(x => Add(refId, x)).ToList() };
        }

        public SmsgatewayGetPeriorityResponseModel SmsgatewayGetPeriority(SmsgatewayGetPeriorityRequestModel request)
        {
            lock (Sync)
            {
                return Priorities.TryGetValue(request.smsPanelOutboxId, out var priority)
                    ? new SmsgatewayGetPeriorityResponseModel { Success = true, Message = priority.ToString() }
                    : new SmsgatewayGetPeriorityResponseModel { Success = false, Message = NotHeld(request.smsPanelOutboxId) };
            }
        }

        public SmsgatewaySetPeriorityResponseModel SmsgatewaySetPeriority(SmsgatewaySetPeriorityRequestModel request)
        {
            lock (Sync)
            {
                if (!Queue.ContainsKey(request.smsPanelOutboxId))
                    return new SmsgatewaySetPeriorityResponseModel { Success = false, Message = NotHeld(request.smsPanelOutboxId) };
                Priorities[request.smsPanelOutboxId] = request.priority;
                return new SmsgatewaySetPeriorityResponseModel { Success = true, Message = request.priority.ToString() };
            }
        }

        /// <summary>
        /// How many messages and outboxes the queue holds.
        /// </summary>
        public SmsgatewayQueueStatusResponseModel GetSmsgatewayQueueStatus()
        {
            lock (Sync)
            {
                return new SmsgatewayQueueStatusResponseModel
                {
                    Success = true,
                    Message = Queue.Values.Sum(x => x.Count) + " messages in " + Queue.Count + " outboxes"
                };
            }
        }

        /// <summary>
        /// How many messages the queue holds for the outbox.
        /// </summary>
        public DeliverySummaryResponseModel DeliverySummary(int smsPanelOutboxId)
        {
            lock (Sync)
            {
                return Queue.TryGetValue(smsPanelOutboxId, out var mobiles)
                    ? new DeliverySummaryResponseModel { Success = true, Message = mobiles.Count.ToString() }
                    : new DeliverySummaryResponseModel { Success = false, Message = NotHeld(smsPanelOutboxId) };
            }
        }

        private static EnqueueSendResultModel Add(int outboxId, string mobile)
        {
            lock (Sync)
            {
                if (!Queue.TryGetValue(outboxId, out var mobiles))
                    Queue[outboxId] = mobiles = new List<string>();
                mobiles.Add(mobile);
                return new EnqueueSendResultModel { RefId = (++_lastReference).ToString(), Mobile = mobile };
            }
        }

        private static string NotHeld(int outboxId)
        {
            return "The gateway holds nothing for outbox " + outboxId;
        }
    }
}

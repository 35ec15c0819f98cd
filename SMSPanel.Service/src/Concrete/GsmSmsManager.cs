/*
 * Sends outgoing messages to a GSM web service through GsmWebServiceClient and turns its reply
 * into a SimCardSendResultModel. GsmManyToManySend queues one item per recipient, each with its
 * own body. GsmGroupSend queues one body for many mobiles and picks between two client calls by
 * the sender provider. Both start with Success false, set it true only when the service returns a
 * non-null response, and log when it does not.
 */
using Hira.Gsm.Api;
using Hira.Gsm.Api.Models;
using SMSPanel.Common;
using SMSPanel.Common.Enums;
using SMSPanel.Common.Extensions;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Helpers;
using SMSPanel.Domain.Models;
using SMSPanel.Service.Models;
using System;
using System.Linq;

namespace SMSPanel.Service.Concrete
{
    public static class GsmSmsManager
    {
        public static SimCardSendResultModel GsmManyToManySend(string apiUrl, ManyToManySmsInfo smsInfo)
        {
            SimCardSendResultModel result = new() { Success = false };
            // MobileNumbers sets the item count. SmsInOutBoxIds and Contents are read at the same
            // index, so they must be at least as long or the loop throws.
            int count = smsInfo.MobileNumbers.Length;
            GsmWebServiceClient client = new(url: apiUrl);
            EnqueueLikeToLikeRequestModel request = new()
            {
                LikeToLikeType = (int)smsInfo.EntityType,
                LikeToLikeId = smsInfo.EntityId,
                LikeToLikeCreatorUserId = smsInfo.EntityCreatorUserId,
                LikeToLikeSimCardDeviceSender = (int)smsInfo.EntitySimCardDeviceSender,
                Items = []
            };
            for (var i = 0; i < count; i++)
            {
                // Language and page count are worked out per item from that item's own content.
                // The page count always uses the SLS_FESTIVAL237 route name, whatever SMSRoute the
                // info holds.
                request.Items.Add(new EnqueueLikeToLikeItemInfoModel(outboxNumberId: smsInfo.SmsInOutBoxIds[i], mobile: smsInfo.MobileNumbers[i], body: smsInfo.Contents[i], smsLanguage: (int)CommonHelper.GetSmsLang(smsInfo.Contents[i]), pagesCount: CommonHelper.GetSmsPageCount(content: smsInfo.Contents[i], pricePerPage: SMSPanel.Common.Enums.SMSRoutes.SLS_FESTIVAL237.GetName())));
            }

            EnqueueLikeToLikeResponseModel response = client.EnqueueLikeToLike(request);

            if (response != null)
            {
                result.Success = true;
                // Each returned RefId becomes one result ID, in the order the service lists them.
                result.ManyToManyResult = response.SendResult.Select(x => new SimCardMultipleSendResponse { ID = x.RefId }).ToArray();
            }
            else
                QuickLog.Log(subject: nameof(GsmManyToManySend), description: "سرویس Gsm جواب نمی دهد");
            return result;
        }

        public static SimCardSendResultModel GsmGroupSend(string apiUrl, string[] destMobiles, int smsPanelOutboxNumbersCount, SmsInfo smsInfo, bool sendBySmsGateway)
        {
            SimCardSendResultModel result = new() { Success = false };
            GsmWebServiceClient client = new(url: apiUrl);
            // This is the language code sent to the service: 1 for Persian text, 2 otherwise.
            int lang = smsInfo.IsPersian ? 1 : 2;

            try
            {
                EnqueueResponseModel response;

                // Gateway-device senders go through EnqueueEx, which also carries the provider and
                // the device number. Every other provider uses Enqueue with the sendBySmsGateway
                // flag.
                if (smsInfo.SmsOutboxSimCardSmsProvider == SimCardSmsProvider.SmsGatewayDevice)
                {
                    response = client.EnqueueEx(
                    refId: smsInfo.SmsInOutBoxId,
                    creatorUserId: smsInfo.SmsOutboxCreatorUserId,
                    body: smsInfo.Message,
                    sendLanguage: lang,
                    pagesCount: smsInfo.SmsParts.PageCount,
                    sendMethod: (int)smsInfo.SendMethod,
                    aggregateType: smsPanelOutboxNumbersCount,
                    refId2: null,
                    mobiles: destMobiles,
                    simCardDeviceSender: (int)smsInfo.SmsOutboxSimCardSmsProvider,
                    simCardSmsGatewayDeviceNumber: smsInfo.SmsOutboxSimCardSmsGatewayDeviceNumber);
                }
                else
                {

                    response = client.Enqueue(
                        refId: smsInfo.SmsInOutBoxId,
                        creatorUserId: smsInfo.SmsOutboxCreatorUserId,
                        body: smsInfo.Message,
                        sendLanguage: lang,
                        pagesCount: smsInfo.SmsParts.PageCount,
                        sendMethod: (int)smsInfo.SendMethod,
                        aggregateType: smsPanelOutboxNumbersCount,
                        refId2: null,
                        mobiles: destMobiles,
                        sendBySmsGateway: sendBySmsGateway
                        );
                }

                if (response != null)
                {
                    result.Success = true;
                    // Each service result keeps both its RefId and its mobile, so callers can
                    // match IDs to recipients.
                    result.Result = response.SendResult.Select(x => new SimCardSendResponse { ID = x.RefId, Mobile = x.Mobile }).ToArray();
                }
                else
                    QuickLog.Log(subject: nameof(GsmGroupSend), description: "سرویس Gsm جواب نمی دهد");
                return result;
            }
            catch (Exception ex)
            {
                // Logs the stack trace and rethrows, so callers still see the failure. A null
                // response, by contrast, returns Success false without throwing.
                QuickLog.Log(subject: "GsmGroupSend_Ex", description: ex.StackTrace);
                throw;
            }
        }
    }
}

using Newtonsoft.Json.Linq;
using SMSPanel.Common.Helpers;
using SMSPanel.Domain.Models;
using SMSPanel.Domain.RahyabSendWebService;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net;
using System.ServiceModel.Configuration;
using System.Text;
using System.Xml.Linq;
using ArianTellSmsDelivery = SMSPanel.Domain.Enums.ArianTellSmsDelivery;
using AsanakSmsDelivery = SMSPanel.Domain.Enums.AsanakSmsDelivery;
using CandooSmsDelivery = SMSPanel.Domain.Enums.CandooSmsDelivery;
using MagfaSMSDelivery = SMSPanel.Domain.Enums.MagfaSMSDelivery;
using RahyabSMSDelivery = SMSPanel.Domain.Enums.RahyabSMSDelivery;
using RpgSmsDelivery = SMSPanel.Domain.Enums.RpgSmsDelivery;
using SimCardSmsDelivery = SMSPanel.Domain.Enums.SimCardSmsDelivery;
using SlsSmsDelivery = SMSPanel.Domain.Enums.SlsSmsDelivery;

namespace SMSPanel.Domain.Helpers
{
    /// <summary>
    /// Delivery status reads from each carrier. Every call asks the carrier for the message ids of
    /// one page of recipients and hands back one row per recipient. Each carrier's status codes are
    /// mapped onto the Domain delivery enum of that carrier member by member (the numbers of the
    /// lists differ, so no int is cast across lists); only Rahyab keeps its raw status text, which
    /// callers pass to RahyabDeliverConvert.
    /// </summary>
    public static partial class Helper
    {
        #region Rahyab

        /// <summary>
        /// Statuses of one Rahyab batch (smsInfo.vBatchId), one row per recipient, with the number
        /// in international form ("+989121234567") and the carrier's status text.
        /// </summary>
        public static ArrayList GetRahyabSmsStatus(SmsInfo smsInfo, string user, string password, string ipAddress, string company)
        {
            var result = new ArrayList();
            var resultMessage = string.Empty;
            var client = new SendWebServiceSoapClient();
            try
            {
                var statuses = client.StatusSMS(RahyabServiceId, RahyabServiceToken, user, password, company, ipAddress, smsInfo.vBatchId, ref resultMessage);
                client.Close();

                if (statuses != null)
                {
                    foreach (var status in statuses.Where(x => x != null))
                    {
                        result.Add(new ClsStatus.STC_SMSStatus
                        {
                            ReceiveNumber = InternationalNumber(status.RecipientNumber),
                            DeliveryStatus = status.DeliveryStatus,
                            RefId = smsInfo.vBatchId,
                            SendDate = status.SendDate
                        });
                    }
                }
            }
            catch (Exception)
            {
                client.Abort();
                throw;
            }

            return result;
        }

        /// <summary>
        /// Rahyab status text to RahyabSMSDelivery. Both the polled texts (CHECK_OK, MT_DELIVERED,
        /// CHECK_ERROR, SMS_FAILED) and the notification texts (PENDING, GW-FAILED, FAILED,
        /// SMSSEND_FAILED) are known; anything else is Unknown.
        /// </summary>
        public static RahyabSMSDelivery RahyabDeliverConvert(ClsStatus.STC_SMSStatus smsStatus)
        {
            var status = (smsStatus?.DeliveryStatus ?? string.Empty).Trim().ToUpperInvariant();
            switch (status)
            {
                case "CHECK_OK":
                case "PENDING":
                    return RahyabSMSDelivery.Check_OK;
                case "MT_DELIVERED":
                case "DELIVERED":
                    return RahyabSMSDelivery.MT_Delivered;
                case "CHECK_ERROR":
                case "GW-FAILED":
                    return RahyabSMSDelivery.Check_Error;
                case "SMS_FAILED":
                case "FAILED":
                case "SMSSEND_FAILED":
                    return RahyabSMSDelivery.SMS_Failed;
                default:
                    return RahyabSMSDelivery.Unknown;
            }
        }

        #endregion

        #region Magfa

        /// <summary>
        /// Statuses of the recipients in smsInfo.RefItems (RefId is the Magfa message id), one row
        /// each, with the number in national form and the MagfaSMSDelivery value. RefIds that are not
        /// numbers are not asked.
        /// </summary>
        public static ArrayList GetMagfaSmsStatus(SmsInfo smsInfo, string userName, string password)
        {
            var result = new ArrayList();
            var items = NumericRefItems(smsInfo);
            if (items.Count == 0)
            {
                return result;
            }

            int[] statuses;
            using (var service = new com.magfa.sms.SoapSmsQueuableImplementationService())
            {
                service.Credentials = new NetworkCredential(userName, password);
                service.PreAuthenticate = true;
                statuses = service.getRealMessageStatuses(items.Select(x => x.Id).ToArray());
            }

            // The carrier answers one status per id, in the order asked.
            for (var i = 0; statuses != null && i < items.Count && i < statuses.Length; i++)
            {
                result.Add(NewStatus(NationalNumber(items[i].Number), items[i].RefId, (int)MagfaDelivery(statuses[i])));
            }

            return result;
        }

        /// <summary>
        /// Magfa's real-status codes: 1 delivered, 2 not delivered, 8 at the telecom, 16 not at the
        /// telecom, 0 unknown, -1 not trackable.
        /// </summary>
        public static MagfaSMSDelivery MagfaDelivery(int magfaStatus)
        {
            switch (magfaStatus)
            {
                case -1:
                    return MagfaSMSDelivery.NotSent;
                case 0:
                    return MagfaSMSDelivery.Unknown;
                case 1:
                    return MagfaSMSDelivery.Delivered;
                case 2:
                    return MagfaSMSDelivery.NotDelivered;
                case 8:
                    return MagfaSMSDelivery.RecievedITC;
                case 16:
                    return MagfaSMSDelivery.NotRecievedITC;
                default:
                    return MagfaSMSDelivery.Unknown;
            }
        }

        #endregion

        #region Asanak

        /// <summary>
        /// Statuses of the recipients in smsInfo.RefItems (RefId is the Asanak message id) from the
        /// gateway's report by message id, one row each, with the number in national form and the
        /// AsanakSmsDelivery value.
        /// </summary>
        public static ArrayList GetAsanakSmsStatus(SmsInfo smsInfo, string userName, string password)
        {
            var result = new ArrayList();
            var items = NumericRefItems(smsInfo);
            if (items.Count == 0)
            {
                return result;
            }

            var client = new AsanakServiceReference.CompositeSmsGatewayClient();
            try
            {
                var credential = new AsanakServiceReference.userCredential { username = userName, password = password };
                var report = client.getReportByMsgId(credential, items.Select(x => x.Id).Distinct().ToArray());
                client.Close();

                if (report?.reportItems != null)
                {
                    foreach (var reportItem in report.reportItems.Where(x => x != null))
                    {
                        var delivery = (int)AsanakDelivery(reportItem.status);
                        foreach (var item in items.Where(x => x.Id == reportItem.msgId))
                        {
                            result.Add(NewStatus(NationalNumber(item.Number), item.RefId, delivery));
                        }
                    }
                }
            }
            catch (Exception)
            {
                client.Abort();
                throw;
            }

            return result;
        }

        /// <summary>
        /// Asanak report codes to AsanakSmsDelivery; a code the list does not know is Unknown.
        /// </summary>
        public static AsanakSmsDelivery AsanakDelivery(int asanakStatus)
        {
            switch (asanakStatus)
            {
                case -1:
                    return AsanakSmsDelivery.MessageNotFound;
                case 1:
                    return AsanakSmsDelivery.InQueuedSend;
                case 2:
                    return AsanakSmsDelivery.TelecomsWasDelivered;
                case 4:
                    return AsanakSmsDelivery.Sending;
                case 5:
                    return AsanakSmsDelivery.NotDelivered;
                case 6:
                    return AsanakSmsDelivery.Delivered;
                case 7:
                    return AsanakSmsDelivery.TelecomsWasNotDelivered;
                case 8:
                    return AsanakSmsDelivery.TelecomsWasReject;
                case 9:
                    return AsanakSmsDelivery.BeingDelivered;
                case 10:
                    return AsanakSmsDelivery.TelecomsWasDeliveredPartOfMessage;
                case 11:
                    return AsanakSmsDelivery.SendingNotCompleted;
                case 12:
                    return AsanakSmsDelivery.DeliveredPartOfMessage;
                case 13:
                    return AsanakSmsDelivery.TelecomsNoDeliveryReport;
                default:
                    return AsanakSmsDelivery.Unknown;
            }
        }

        #endregion

        #region SLS

        /// <summary>
        /// Status of one SLS message (smsInfo.vBatchId) from the SLS web service, as rows with the
        /// number without its leading zero and the SlsSmsDelivery value. A single-recipient message
        /// (smsInfo.MobileNumbers) gives that number's row; the SLS service reports one status for a
        /// bulk message, so a bulk message gives that status for each number sent under the
        /// message id in SMSInOutBoxDetails.
        /// </summary>
        public static ArrayList GetSlsSmsStatus(SmsInfo smsInfo, int userId, string password, BulkDetailPageType bulkDetailPageType = BulkDetailPageType.Sms)
        {
            var result = new ArrayList();
            long messageId;
            if (!long.TryParse(smsInfo.vBatchId, out messageId))
            {
                return result;
            }

            var messageStatus = SLS.SmartSms.Samples.Logic.SmsWebService.GetMessagesStatus(userId, password, new[] { messageId })?
                .FirstOrDefault(x => x != null && x.SmsId == messageId);
            if (messageStatus == null)
            {
                return result;
            }

            var delivery = (int)SlsDelivery(Convert.ToInt32(messageStatus.Status));
            var isBulk = smsInfo.IsBulk || bulkDetailPageType == BulkDetailPageType.BulkSms || bulkDetailPageType == BulkDetailPageType.DeliveryBulkDetail;

            IEnumerable<string> numbers;
            if (!isBulk && !string.IsNullOrWhiteSpace(smsInfo.MobileNumbers))
            {
                numbers = FormatDirectNumber(smsInfo.MobileNumbers);
            }
            else
            {
                numbers = GetNumbersByRefId(smsInfo.vBatchId);
            }

            foreach (var number in numbers.Distinct())
            {
                var national = NationalNumber(number);
                result.Add(NewStatus(national.StartsWith("0") ? national.Substring(1) : national, smsInfo.vBatchId, delivery));
            }

            return result;
        }

        /// <summary>
        /// SLS message status codes (39 to 58, 86 to 100, -1 while reporting, 6900 up for send errors)
        /// to SlsSmsDelivery; other codes are Unknown. 95 to 100 are the statuses the RPG age-and-sex
        /// service's texts are read as, which come back through the same MessageStatus.
        /// </summary>
        public static SlsSmsDelivery SlsDelivery(int slsStatus)
        {
            switch (slsStatus)
            {
                case -1:
                    return SlsSmsDelivery.InReportingProcess;
                case 40:
                    return SlsSmsDelivery.WaitForSend;
                case 41:
                    return SlsSmsDelivery.Sent;
                case 42:
                    return SlsSmsDelivery.NotSent;
                case 43:
                    return SlsSmsDelivery.Expired;
                case 44:
                    return SlsSmsDelivery.Sending;
                case 45:
                    return SlsSmsDelivery.Canceled;
                case 46:
                    return SlsSmsDelivery.BlackList;
                case 47:
                    return SlsSmsDelivery.SendError;
                case 48:
                    return SlsSmsDelivery.Delivered;
                case 49:
                    return SlsSmsDelivery.InDelivery;
                case 50:
                    return SlsSmsDelivery.NoReaded;
                case 51:
                    return SlsSmsDelivery.Readed;
                case 52:
                    return SlsSmsDelivery.Deleted;
                case 53:
                    return SlsSmsDelivery.Pending;
                case 54:
                    return SlsSmsDelivery.ReadyToSend;
                case 55:
                    return SlsSmsDelivery.NoCredit;
                case 56:
                    return SlsSmsDelivery.IsPending;
                case 57:
                    return SlsSmsDelivery.PreparedForSend;
                case 58:
                    return SlsSmsDelivery.IsPreparing;
                case 86:
                    return SlsSmsDelivery.NotDeliveredToPhone;
                case 87:
                    return SlsSmsDelivery.Success;
                case 88:
                    return SlsSmsDelivery.ToReceiverProviderErr;
                case 89:
                    return SlsSmsDelivery.ToReceiverError;
                case 90:
                    return SlsSmsDelivery.BatchDeliveryOperatorRulesViolatedError;
                case 91:
                    return SlsSmsDelivery.SMS_IS_SENT;
                case 92:
                    return SlsSmsDelivery.IS_ON_THE_WAY_TODAY;
                case 93:
                    return SlsSmsDelivery.READING_ERROR;
                case 94:
                    return SlsSmsDelivery.MESSAGE_RECEIVED_TO_BE_SENT;
                case 95:
                    return SlsSmsDelivery.ScheduledAndNotApproved;
                case 96:
                    return SlsSmsDelivery.ScheduledButDisapproved;
                case 97:
                    return SlsSmsDelivery.ScheduledForLaterSending;
                case 98:
                    return SlsSmsDelivery.NotFound;
                case 99:
                    return SlsSmsDelivery.Error;
                case 100:
                    return SlsSmsDelivery.Invalid;
                default:
                    return slsStatus >= 6900 ? SlsSmsDelivery.StartRangeError : SlsSmsDelivery.Unknown;
            }
        }

        /// <summary>
        /// Recipient numbers sent under one carrier message id.
        /// </summary>
        private static IEnumerable<string> GetNumbersByRefId(string refId)
        {
            var numbers = new List<string>();
            using (var cn = GetSmsPanelSqlDbConnection())
            {
                using (var cmd = new System.Data.SqlClient.SqlCommand("select d.Number from dbo.SMSInOutBoxDetails d with(nolock) where d.RefId = @refId", cn))
                {
                    cmd.CommandTimeout = SqlCommandTimeout;
                    cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter { ParameterName = "refId", Value = refId });
                    cn.Open();
                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            if (!reader.IsDBNull(0))
                            {
                                numbers.Add(reader.GetString(0));
                            }
                        }
                    }
                }
            }

            return numbers;
        }

        #endregion

        #region RPG 5000

        private static readonly XNamespace SoapEnvelopeNamespace = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace Rpg5000Namespace = "http://srv-pardis.sms1000.ir/";

        /// <summary>
        /// Statuses of the recipients in smsInfo.RefItems (RefId is the RPG return id) from the RPG
        /// 5000 service's doGetDelivery, one per recipient the service reported, with the
        /// RpgSmsDelivery value. The service's delivery call takes the user name only. Its address is
        /// the client endpoint configured for Rpg5000WebService.smsSoap, or appSettings
        /// "Rpg5000WebServiceUrl".
        /// </summary>
        public static IEnumerable<Rpg5000SmsStatus> GetRpg5000SmsStatus(SmsInfo smsInfo, string username, string password)
        {
            var result = new List<Rpg5000SmsStatus>();
            if (smsInfo.RefItems == null)
            {
                return result;
            }

            var items = smsInfo.RefItems.Where(x => !string.IsNullOrWhiteSpace(x.RefId)).Select(x => new { x.Number, RefId = x.RefId.Trim() }).ToList();
            var ids = items.Select(x => x.RefId).Distinct().ToList();
            if (ids.Count == 0)
            {
                return result;
            }

            var request = new XDocument(
                new XElement(SoapEnvelopeNamespace + "Envelope",
                    new XAttribute(XNamespace.Xmlns + "soap", SoapEnvelopeNamespace),
                    new XElement(SoapEnvelopeNamespace + "Body",
                        new XElement(Rpg5000Namespace + "doGetDelivery",
                            new XElement(Rpg5000Namespace + "uUsername", username),
                            new XElement(Rpg5000Namespace + "uReturnIDs", string.Join(",", ids))))));

            string response;
            using (var client = new WebClient { Encoding = Encoding.UTF8 })
            {
                client.Headers[HttpRequestHeader.ContentType] = "text/xml; charset=utf-8";
                client.Headers["SOAPAction"] = "\"" + Rpg5000Namespace.NamespaceName + "doGetDelivery\"";
                response = client.UploadString(Rpg5000WebServiceUrl(), request.ToString(SaveOptions.DisableFormatting));
            }

            var deliveryText = XDocument.Parse(response).Descendants(Rpg5000Namespace + "doGetDeliveryResult").FirstOrDefault()?.Value;
            var statuses = ParseRpg5000Delivery(deliveryText, ids);

            foreach (var item in items)
            {
                int code;
                if (statuses.TryGetValue(item.RefId, out code))
                {
                    result.Add(new Rpg5000SmsStatus { RefId = item.RefId, Number = item.Number, DeliveryStatus = (int)Rpg5000Delivery(code) });
                }
            }

            return result;
        }

        /// <summary>
        /// Reads the doGetDelivery answer: a list of codes separated by commas, semicolons or white
        /// space, either "id:code" pairs or bare codes in the order of the ids asked. Items that are
        /// not numbers are left out.
        /// </summary>
        public static IDictionary<string, int> ParseRpg5000Delivery(string deliveryText, IList<string> askedIds)
        {
            var result = new Dictionary<string, int>();
            if (string.IsNullOrWhiteSpace(deliveryText))
            {
                return result;
            }

            var tokens = deliveryText.Split(new[] { ',', ';', ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            for (var i = 0; i < tokens.Length; i++)
            {
                var pair = tokens[i].Split(new[] { ':', '=' }, 2);
                int code;
                if (pair.Length == 2)
                {
                    if (int.TryParse(pair[1].Trim(), out code))
                    {
                        result[pair[0].Trim()] = code;
                    }
                }
                else if (i < askedIds.Count && int.TryParse(pair[0].Trim(), out code))
                {
                    result[askedIds[i]] = code;
                }
            }

            return result;
        }

        /// <summary>
        /// RPG delivery codes: 0 at the telecom, 2 delivered, 5 not delivered, 9 rejected by the
        /// telecom; any other code is Unknown.
        /// </summary>
        public static RpgSmsDelivery Rpg5000Delivery(int rpgStatus)
        {
            switch (rpgStatus)
            {
                case 0:
                    return RpgSmsDelivery.Pending;
                case 2:
                    return RpgSmsDelivery.SendSuccessfully;
                case 5:
                    return RpgSmsDelivery.Failed;
                case 9:
                    return RpgSmsDelivery.Rejected;
                default:
                    return RpgSmsDelivery.Unknown;
            }
        }

        private static string Rpg5000WebServiceUrl()
        {
            var client = ConfigurationManager.GetSection("system.serviceModel/client") as ClientSection;
            if (client != null)
            {
                foreach (ChannelEndpointElement endpoint in client.Endpoints)
                {
                    if (endpoint.Address != null && endpoint.Contract != null && endpoint.Contract.EndsWith("Rpg5000WebService.smsSoap", StringComparison.Ordinal))
                    {
                        return endpoint.Address.ToString();
                    }
                }
            }

            return AppSetting("Rpg5000WebServiceUrl");
        }

        #endregion

        #region SIM card gateways and Candoo

        /// <summary>
        /// Statuses of the recipients in smsInfo.RefItems from the SIM-card gateway at apiUrl
        /// (WebOne, Zallazo or ElvaTec), one row per reported recipient with the number in national
        /// form and the SimCardSmsDelivery value. isSwap asks for the swapped (MTN) lines.
        /// </summary>
        public static ArrayList GetSimCardSmsStatus(SmsInfo smsInfo, string userName, string password, string apiUrl, bool isSwap)
        {
            var result = new ArrayList();
            foreach (var report in GetGatewayDeliveries(smsInfo, userName, password, apiUrl, smsInfo.SmsOutboxSimCardSmsProvider.ToString(), isSwap, false))
            {
                result.Add(NewStatus(NationalNumber(report.Item1), report.Item2, (int)SimCardDelivery(report.Item3)));
            }

            return result;
        }

        /// <summary>
        /// Statuses of Candoo SIM-card messages, asked through the SIM-card gateway at apiUrl; isVip
        /// asks the Candoo VIP channel. Rows carry the number in national form and the
        /// CandooSmsDelivery value.
        /// </summary>
        public static ArrayList GetCandooSmsStatus(SmsInfo smsInfo, string userName, string password, string apiUrl, bool isVip)
        {
            var result = new ArrayList();
            foreach (var report in GetGatewayDeliveries(smsInfo, userName, password, apiUrl, "Candoo", false, isVip))
            {
                result.Add(NewStatus(NationalNumber(report.Item1), report.Item2, (int)CandooDelivery(report.Item3)));
            }

            return result;
        }

        /// <summary>
        /// SIM-card gateway codes: 1 delivered, 2 at the telecom, 3 not delivered, 4 queued, 5 not at
        /// the telecom, 6 not sent; other codes are None (sent, no report yet).
        /// </summary>
        public static SimCardSmsDelivery SimCardDelivery(int gatewayStatus)
        {
            switch (gatewayStatus)
            {
                case 1:
                    return SimCardSmsDelivery.SendSuccessfully;
                case 2:
                    return SimCardSmsDelivery.Pending;
                case 3:
                    return SimCardSmsDelivery.Failed;
                case 4:
                    return SimCardSmsDelivery.PendingInQueue;
                case 5:
                    return SimCardSmsDelivery.Rejected;
                case 6:
                    return SimCardSmsDelivery.ErrorInSend;
                default:
                    return SimCardSmsDelivery.None;
            }
        }

        /// <summary>
        /// Candoo delivery codes: 1 delivered, 2 at the telecom, 3 not delivered, 4 queued, 5 not at
        /// the telecom, 6 not sent, 7 id not found, 10 archived; other codes are None.
        /// </summary>
        public static CandooSmsDelivery CandooDelivery(int candooStatus)
        {
            switch (candooStatus)
            {
                case 1:
                    return CandooSmsDelivery.SendSuccessfully;
                case 2:
                    return CandooSmsDelivery.Pending;
                case 3:
                    return CandooSmsDelivery.Failed;
                case 4:
                    return CandooSmsDelivery.PendingInQueue;
                case 5:
                    return CandooSmsDelivery.Rejected;
                case 6:
                    return CandooSmsDelivery.ErrorInSend;
                case 7:
                    return CandooSmsDelivery.E8;
                case 10:
                    return CandooSmsDelivery.Archived;
                default:
                    return CandooSmsDelivery.None;
            }
        }

        /// <summary>
        /// Posts the ref ids of smsInfo.RefItems as JSON to the gateway's delivery call
        /// ({apiUrl}/delivery) and reads back (mobile, refId, status) items from a JSON array, or
        /// from the "data" array of a JSON object.
        /// </summary>
        private static List<Tuple<string, string, int>> GetGatewayDeliveries(SmsInfo smsInfo, string userName, string password, string apiUrl, string provider, bool isSwap, bool isVip)
        {
            var result = new List<Tuple<string, string, int>>();
            if (smsInfo.RefItems == null || string.IsNullOrWhiteSpace(apiUrl))
            {
                return result;
            }

            var refIds = smsInfo.RefItems.Where(x => !string.IsNullOrWhiteSpace(x.RefId)).Select(x => x.RefId.Trim()).Distinct().ToArray();
            if (refIds.Length == 0)
            {
                return result;
            }

            var request = new
            {
                username = userName,
                password,
                provider,
                senderNumber = smsInfo.vNumber,
                isSwap,
                isVip,
                refIds
            };

            var response = JsonApiClient.Post<JToken>(apiUrl, "delivery", request).GetAwaiter().GetResult();
            foreach (var item in JsonItems(response))
            {
                int status;
                var mobile = (string)item["mobile"];
                var refId = (string)item["refId"];
                if (mobile != null && int.TryParse((string)item["status"], out status))
                {
                    result.Add(Tuple.Create(mobile, refId, status));
                }
            }

            return result;
        }

        #endregion

        #region ArianTell

        /// <summary>
        /// Delivery of the recipients in smsInfo.RefItems (RefId is the ArianTell message id) from
        /// the ArianTell API (ArianTellApiUrl), as rows for UpdateBatchDelivery: the outbox detail id
        /// from smsInfo.Ids at the same index, and the ArianTellSmsDelivery value.
        /// </summary>
        public static List<BatchDeliveryModel> GetArianTellSmsStatus(SmsInfo smsInfo, string userName, string password)
        {
            var result = new List<BatchDeliveryModel>();
            if (smsInfo.RefItems == null || smsInfo.Ids == null)
            {
                return result;
            }

            var refItems = smsInfo.RefItems.ToArray();
            var ids = smsInfo.Ids.ToArray();
            var refIds = refItems.Where(x => !string.IsNullOrWhiteSpace(x.RefId)).Select(x => x.RefId.Trim()).Distinct().ToArray();
            if (refIds.Length == 0)
            {
                return result;
            }

            var response = JsonApiClient.Post<JToken>(ArianTellApiUrl, "delivery", new { username = userName, password, messageIds = refIds }).GetAwaiter().GetResult();
            foreach (var item in JsonItems(response))
            {
                int status;
                var refId = (string)item["id"];
                if (refId == null || !int.TryParse((string)item["deliveryStatus"], out status))
                {
                    continue;
                }

                var delivery = (int)ArianTellDelivery(status);
                for (var i = 0; i < refItems.Length && i < ids.Length; i++)
                {
                    if (string.Equals(refItems[i].RefId?.Trim(), refId, StringComparison.Ordinal))
                    {
                        result.Add(new BatchDeliveryModel { Id = ids[i], DeliveryStatus = delivery });
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// ArianTell delivery codes to ArianTellSmsDelivery; 15 (filtered) is Filtered. Codes the list
        /// has no member for go to the member of the same outcome: 5 and 11 (rejected, expired) are
        /// Undeliverable, 6 and 13 (not received by the server, cancelled) are NotSent; anything else
        /// is Unknown.
        /// </summary>
        public static ArianTellSmsDelivery ArianTellDelivery(int arianTellStatus)
        {
            switch (arianTellStatus)
            {
                case 1:
                    return ArianTellSmsDelivery.Delivered;
                case 2:
                    return ArianTellSmsDelivery.UnDelivered;
                case 3:
                    return ArianTellSmsDelivery.Accepted;
                case 4:
                    return ArianTellSmsDelivery.ReceivedByUpstream;
                case 5:
                case 11:
                    return ArianTellSmsDelivery.Undeliverable;
                case 6:
                case 13:
                    return ArianTellSmsDelivery.NotSent;
                case 7:
                    return ArianTellSmsDelivery.ErrorInSending;
                case 8:
                    return ArianTellSmsDelivery.WaitingForSend;
                case 9:
                    return ArianTellSmsDelivery.Sent;
                case 10:
                    return ArianTellSmsDelivery.NotSent;
                case 12:
                    return ArianTellSmsDelivery.IsSending;
                case 14:
                    return ArianTellSmsDelivery.BlackList;
                case 15:
                    return ArianTellSmsDelivery.Filtered;
                case 27:
                    return ArianTellSmsDelivery.InvalidMobile;
                case 30:
                    return ArianTellSmsDelivery.BlackListTable;
                case 33:
                    return ArianTellSmsDelivery.Enroute;
                case 34:
                    return ArianTellSmsDelivery.Undeliverable;
                case 100:
                    return ArianTellSmsDelivery.Archived;
                default:
                    return ArianTellSmsDelivery.Unknown;
            }
        }

        #endregion

        #region Shared

        private static ClsStatus.STC_SMSStatus NewStatus(string receiveNumber, string refId, int deliveryStatus)
        {
            return new ClsStatus.STC_SMSStatus
            {
                ReceiveNumber = receiveNumber,
                RefId = refId,
                DeliveryStatus = deliveryStatus.ToString()
            };
        }

        /// <summary>
        /// The RefItems whose RefId is a number, with that number.
        /// </summary>
        private static List<(string Number, string RefId, long Id)> NumericRefItems(SmsInfo smsInfo)
        {
            var result = new List<(string Number, string RefId, long Id)>();
            if (smsInfo.RefItems == null)
            {
                return result;
            }

            foreach (var item in smsInfo.RefItems)
            {
                long id;
                if (item.RefId != null && long.TryParse(item.RefId.Trim(), out id))
                {
                    result.Add((item.Number, item.RefId, id));
                }
            }

            return result;
        }

        /// <summary>
        /// A mobile number in national form with its leading zero ("09121234567").
        /// </summary>
        private static string NationalNumber(string number)
        {
            return string.IsNullOrWhiteSpace(number) ? string.Empty : FormatMobileNumber(number);
        }

        /// <summary>
        /// A mobile number in international form ("+989121234567").
        /// </summary>
        private static string InternationalNumber(string number)
        {
            var national = NationalNumber(number);
            return national.StartsWith("0") ? "+98" + national.Substring(1) : national;
        }

        /// <summary>
        /// The objects of a JSON array answer, or of the "data" array of a JSON object answer.
        /// </summary>
        private static IEnumerable<JObject> JsonItems(JToken token)
        {
            var array = token as JArray ?? (token as JObject)?["data"] as JArray;
            return array == null ? Enumerable.Empty<JObject>() : array.OfType<JObject>();
        }

        #endregion
    }
}

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using SMSPanel.Common.Helpers;
using SMSPanel.Domain.Helpers;
using SMSPanel.Domain.Models;
using SMSPanel.Domain.RahyabSendWebService;
using SMSPanel.Service.Models;

namespace SMSPanel.Service.Concrete
{
    /// <summary>
    /// Rahyab: the SOAP service SendWebServiceSoapClient, whose endpoint the application
    /// configuration names. Every call carries the panel's service id and token (appSettings
    /// "RahyabServiceId" and "RahyabServiceToken", the same keys the Domain's Rahyab status query
    /// reads) and the line's account: user, password and company from the Rahyab setting.
    /// </summary>
    public static partial class SmsOperatorSend
    {
        /// <summary>
        /// Numbers per SendSMS_Batch_Normal call. Each call is one batch of the result, and the
        /// callers give each batch the next BatchLength detail ids in order.
        /// </summary>
        private const int RahyabBatchSize = 100;

        private const string RahyabSentStatus = "CHECK_OK";

        private static readonly string[] RahyabPerNumberRefusals =
        {
            "CDATA[BLACKLISTED_DESTINATION", "CDATA[BLACKLISTED_SOURCE_ADDRESS", "CDATA[INVALID_DEST_NETWORK"
        };

        /// <summary>
        /// Sends smsInfo.Message to mobileNumbers in batches of RahyabBatchSize. Each batch gives one
        /// SendResult entry: Status "CHECK_OK" with the carrier's batch id when Rahyab took it;
        /// otherwise Status "False" and, in BatchId, Rahyab's result message without its CDATA
        /// markup (for example "CDATA[BLACKLISTED_DESTINATION"). smsInfo gets the account and line
        /// used, and vBatchId the batch id of the first batch taken, which the status query reads.
        /// </summary>
        public static RahyabSendResultModel RahyabGroupSend(string[] mobileNumbers, ref SmsInfo smsInfo, RahyabSetting rahyabSetting)
        {
            UseRahyabAccount(ref smsInfo, rahyabSetting);

            var batches = new List<RahyabBatchSendResult>();
            var client = new SendWebServiceSoapClient();
            try
            {
                for (var start = 0; start < mobileNumbers.Length; start += RahyabBatchSize)
                {
                    var batch = mobileNumbers.Skip(start).Take(RahyabBatchSize).ToArray();
                    var recipients = new ArrayOfString();
                    recipients.AddRange(batch);
                    var batchIds = new ArrayOfString();
                    var resultMessage = string.Empty;

                    var sent = client.SendSMS_Batch_Normal(JsonApiClient.RequiredSetting("RahyabServiceId"), JsonApiClient.RequiredSetting("RahyabServiceToken"),
                        smsInfo.Message, recipients, smsInfo.vNumber, smsInfo.vUser, smsInfo.vPass, smsInfo.vCompany,
                        ref batchIds, ref resultMessage);

                    batches.Add(new RahyabBatchSendResult
                    {
                        Status = RahyabStatus(sent),
                        BatchId = sent ? batchIds?.FirstOrDefault() : RahyabResultText(resultMessage),
                        BatchLength = batch.Length
                    });
                }

                client.Close();
            }
            catch (Exception)
            {
                client.Abort();
                throw;
            }

            var firstTaken = batches.FirstOrDefault(x => x.Status == RahyabSentStatus);
            if (firstTaken != null)
                smsInfo.vBatchId = firstTaken.BatchId;

            return new RahyabSendResultModel { SendResult = batches };
        }

        /// <summary>
        /// Sends smsInfo.Contents[i] to smsInfo.MobileNumbers[i] in one SendSMS_LikeToLike call.
        /// Answers two strings: the status ("CHECK_OK" when Rahyab took the send, "False" when not)
        /// and Rahyab's result message without its CDATA markup, which is the batch id of a taken
        /// send and the reason of a refused one.
        /// </summary>
        public static string[] RahyabManyToManySend(ref ManyToManySmsInfo smsInfo, RahyabSetting rahyabSetting)
        {
            smsInfo.vUser = rahyabSetting.User;
            smsInfo.vPass = rahyabSetting.Password;
            smsInfo.vCompany = rahyabSetting.Company;
            smsInfo.vIpAddress = rahyabSetting.IpAddress;
            smsInfo.vPort = rahyabSetting.Port.ToString(CultureInfo.InvariantCulture);
            smsInfo.vNumber = SenderNumber(smsInfo.vNumber, rahyabSetting.DefaultNumber);

            var messages = new ArrayOfString();
            messages.AddRange(smsInfo.Contents);
            var recipients = new ArrayOfString();
            recipients.AddRange(smsInfo.MobileNumbers);
            var resultMessage = string.Empty;

            bool sent;
            var client = new SendWebServiceSoapClient();
            try
            {
                sent = client.SendSMS_LikeToLike(JsonApiClient.RequiredSetting("RahyabServiceId"), JsonApiClient.RequiredSetting("RahyabServiceToken"),
                    messages, recipients, smsInfo.vNumber, smsInfo.vUser, smsInfo.vPass, smsInfo.vCompany, smsInfo.vIpAddress,
                    ref resultMessage);
                client.Close();
            }
            catch (Exception)
            {
                client.Abort();
                throw;
            }

            var batchId = RahyabResultText(resultMessage);
            if (sent)
                smsInfo.vBatchId = batchId;

            return new[] { RahyabStatus(sent), batchId };
        }

        /// <summary>
        /// A batch that Rahyab did not take is an error, except the refusals that concern the
        /// number or line (black-listed destination or source, destination network), which the
        /// result handlers record per number and refund.
        /// </summary>
        private static bool RahyabHasError(RahyabSendResultModel result)
        {
            return result.SendResult == null
                   || !result.SendResult.Any()
                   || result.SendResult.Any(x => x.Status != RahyabSentStatus && !IsRahyabPerNumberRefusal(x.Status, x.BatchId));
        }

        private static bool RahyabHasError(string[] result)
        {
            return result.Length < 2 || (result[0] != RahyabSentStatus && !IsRahyabPerNumberRefusal(result[0], result[1]));
        }

        private static bool IsRahyabPerNumberRefusal(string status, string batchId)
        {
            return string.Equals(status, bool.FalseString, StringComparison.OrdinalIgnoreCase)
                   && RahyabPerNumberRefusals.Contains((batchId ?? string.Empty).ToUpper());
        }

        /// <summary>
        /// "CHECK_OK" for a taken send, "False" for a refused one.
        /// </summary>
        private static string RahyabStatus(bool sent)
        {
            return sent ? RahyabSentStatus : sent.ToString();
        }

        /// <summary>
        /// Rahyab wraps its result text as "&lt;![CDATA[TEXT]]&gt;"; the outer "&lt;![" and "]]&gt;"
        /// are dropped, leaving "CDATA[TEXT" as the callers compare it.
        /// </summary>
        private static string RahyabResultText(string resultMessage)
        {
            return (resultMessage ?? string.Empty).Trim().Trim('<', '>', '!', '[', ']').Trim();
        }

        /// <summary>
        /// The send uses the Rahyab setting's account, and its default line when smsInfo names none.
        /// </summary>
        private static void UseRahyabAccount(ref SmsInfo smsInfo, RahyabSetting rahyabSetting)
        {
            smsInfo.vUser = rahyabSetting.User;
            smsInfo.vPass = rahyabSetting.Password;
            smsInfo.vCompany = rahyabSetting.Company;
            smsInfo.vIpAddress = rahyabSetting.IpAddress;
            smsInfo.vPort = rahyabSetting.Port.ToString(CultureInfo.InvariantCulture);
            smsInfo.vNumber = SenderNumber(smsInfo.vNumber, rahyabSetting.DefaultNumber);
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using SMSPanel.Common;
using SMSPanel.Common.Enums;
using SMSPanel.Common.Extensions;
using SMSPanel.Service.Models;

namespace SMSPanel.Service.Concrete
{
    /// <summary>
    /// Hands one send to a carrier through that carrier's client and turns its answer into the
    /// result model the callers read back (one partial file per carrier). smsInfo is passed by ref
    /// because a send fills in what it took from the carrier setting (sender line, account), so the
    /// caller's later steps see what was really used. A transport failure (the carrier did not
    /// answer, an HTTP or SOAP fault) is thrown on to the caller, whose catch retries or refunds;
    /// a carrier that answered with a refusal is reported in the result, where GroupSendHasError
    /// and ManyToManySendHasError find it.
    /// </summary>
    public static partial class SmsOperatorSend
    {
        /// <summary>
        /// True when the carrier that was used refused the send as a whole, so the caller retries
        /// or refunds it instead of applying per-number results. Only the field of the route that
        /// sent is set; fields left null (other routes, or a route with no send) are no error.
        /// Refusals the result handlers treat per number (a Rahyab black-listed destination or
        /// source, a Magfa or Asanak error code for one number) are not an error here.
        /// </summary>
        public static bool GroupSendHasError(GroupSendResultModel result)
        {
            if (result == null)
                return true;

            if (result.RahyabSendResult != null && RahyabHasError(result.RahyabSendResult))
                return true;

            if (result.MagfaSendResult != null && !result.MagfaSendResult.Any(x => x >= MagfaFirstMessageId))
                return true;

            if (result.SlsSendResult != null && SlsHasError(result.SlsSendResult))
                return true;

            if (result.AsnakSendResult != null && AsanakHasError(result.AsnakSendResult))
                return true;

            if (result.SimCardSendResult != null && (!result.SimCardSendResult.Success || result.SimCardSendResult.Result == null))
                return true;

            if (result.Rpg5000SendSmsResponse != null && RpgHasError(result.Rpg5000SendSmsResponse))
                return true;

            return NoRecipientAnswered(result.CandooSendResult, x => x.ID)
                   || NoRecipientAnswered(result.ArianTellSendResults, x => x.ID)
                   || NoRecipientAnswered(result.ArmaghanSendResults, x => x.ID)
                   || NoRecipientAnswered(result.FanapSendResults, x => x.ID)
                   || NoRecipientAnswered(result.PMeliResultModel, x => x.ID);
        }

        /// <summary>
        /// Many-to-many form of GroupSendHasError, over the fields of ManyToManySendResultModel.
        /// </summary>
        public static bool ManyToManySendHasError(ManyToManySendResultModel result)
        {
            if (result == null)
                return true;

            if (result.RahyabSendResult != null && RahyabHasError(result.RahyabSendResult))
                return true;

            if (result.MagfaSendResult != null && !result.MagfaSendResult.Any(x => x >= MagfaFirstMessageId))
                return true;

            if (result.SlsSendResult != null && SlsHasError(result.SlsSendResult))
                return true;

            if (result.AsnakSendResult != null && AsanakHasError(result.AsnakSendResult))
                return true;

            if (result.SimCardSendResult != null && (!result.SimCardSendResult.Success || result.SimCardSendResult.ManyToManyResult == null))
                return true;

            if (result.Rpg5000SendSmsLikeToLikeResponse != null
                && (!(result.Rpg5000SendSmsLikeToLikeResponse is SMSPanel.RPGWebService.RpgSendSmsResponse rpgResponse) || RpgHasError(rpgResponse)))
                return true;

            return NoRecipientAnswered(result.CandooSendResult, x => x.ID)
                   || NoRecipientAnswered(result.ArianTellsendResults, x => x.ID)
                   || NoRecipientAnswered(result.ArmaghansendResults, x => x.ID)
                   || NoRecipientAnswered(result.FanapSendResults, x => x.ID)
                   || NoRecipientAnswered(result.PMeliResultModel, x => x.ID);
        }

        /// <summary>
        /// A REST carrier's answer is an error when it holds no recipient with an id: the carrier
        /// took none of the numbers. A null list is a route that did not send.
        /// </summary>
        private static bool NoRecipientAnswered<T>(IEnumerable<T> results, Func<T, string> id)
        {
            return results != null && !results.Any(x => !string.IsNullOrEmpty(id(x)));
        }

        private static bool SlsHasError(SlsSendResultModel result)
        {
            if (result.IsManyToMany)
                return result.ManyToManySendSmsModel == null || result.ManyToManySendSmsModel.Count == 0;

            if (result.IsBulk)
                return result.BulkSendSmsModel == null || result.BulkSendSmsModel.Message == null;

            return result.SimpleSendSmsModel == null;
        }

        /// <summary>
        /// Asanak fills errorMsg when it refused the request or some of its messages ("Invalid
        /// message(s)"); a reply with no result at all is an error as well.
        /// </summary>
        private static bool AsanakHasError(SMSPanel.Service.AsanakWebService.sendSmsResponse response)
        {
            return response.@return == null
                   || !string.IsNullOrEmpty(response.@return.errorMsg)
                   || response.@return.msgIdArray == null;
        }

        private static bool RpgHasError(SMSPanel.RPGWebService.RpgSendSmsResponse response)
        {
            return response.RefIds == null || !response.RefIds.Any(x => x.ToLong() > 0);
        }

        /// <summary>
        /// The sender line of a send: the line the caller put in smsInfo, or else the default line
        /// of the carrier setting.
        /// </summary>
        private static string SenderNumber(string vNumber, string defaultNumber)
        {
            return string.IsNullOrWhiteSpace(vNumber) ? defaultNumber : vNumber;
        }

        /// <summary>
        /// count copies of value, for carriers that take one text or sender per recipient.
        /// </summary>
        private static T[] Repeat<T>(T value, int count)
        {
            return Enumerable.Repeat(value, count).ToArray();
        }

        /// <summary>
        /// The number among sent that a carrier's answer names: the same text, or the same last ten
        /// digits (the carrier may answer 98912..., 0912... or 912...). An answer with no number,
        /// or one that matches none, is taken for the recipient at the same position.
        /// </summary>
        private static string SentNumber(IList<string> sent, string answered, int index)
        {
            if (!string.IsNullOrWhiteSpace(answered))
            {
                var exact = sent.FirstOrDefault(x => x == answered);
                if (exact != null)
                    return exact;

                var digits = new string(answered.Where(char.IsDigit).ToArray());
                if (digits.Length >= 10)
                {
                    var tail = digits.Substring(digits.Length - 10);
                    var match = sent.FirstOrDefault(x => x != null && x.EndsWith(tail, StringComparison.Ordinal));
                    if (match != null)
                        return match;
                }
            }

            return index < sent.Count ? sent[index] : answered;
        }

        /// <summary>
        /// Sends messages[i] to sent[i] through a REST carrier's client and pairs its answer with the
        /// numbers sent, as (Mobile, ID) in answer order.
        /// </summary>
        private static List<TResult> RestSend<TResult>(RestSmsManager manager, string sender, string[] sent, string[] messages,
            Func<string, string, TResult> create)
        {
            var answers = manager.SendSms(sender, sent, messages).GetAwaiter().GetResult();
            var results = new List<TResult>();
            for (var i = 0; i < answers.Count; i++)
            {
                results.Add(create(SentNumber(sent, answers[i].Mobile, i), answers[i].Id));
            }

            return results;
        }

        /// <summary>
        /// Logs a failed send with the outbox it belonged to, then lets the caller's catch have it.
        /// </summary>
        private static void LogSendError(string procedure, int smsInOutBoxId, Exception ex)
        {
            QuickLog.Log(procedure, $"smsInOutBoxId : {smsInOutBoxId} , " + QuickLog.GetExceptionErrorMessage(ex), "");
        }

        /// <summary>
        /// Whether text goes out as UCS-2 (Persian and any text outside the GSM alphabet).
        /// </summary>
        private static bool IsUnicode(string text)
        {
            return CommonHelper.GetSmsLang(text) != SMSLang.EN;
        }
    }
}

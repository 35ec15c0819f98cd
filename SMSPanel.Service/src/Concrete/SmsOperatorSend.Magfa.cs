using System.Collections.Generic;
using System.Linq;
using System.Net;
using SMSPanel.Domain.com.magfa.sms;
using SMSPanel.Domain.Models;

namespace SMSPanel.Service.Concrete
{
    /// <summary>
    /// Magfa: the Domain's SOAP client SoapSmsQueuableImplementationService (address from the
    /// appSettings key "SMSPanel_Domain_com_magfa_sms_SoapSmsQueuableImplementationService"), with
    /// the Magfa setting's user and password as HTTP credentials and its domain in each call.
    /// </summary>
    public static partial class SmsOperatorSend
    {
        /// <summary>
        /// Magfa answers a message id of 1000 or more for a queued message and an error code below
        /// 1000 for a refused one (27: invalid recipient).
        /// </summary>
        private const long MagfaFirstMessageId = 1000;

        /// <summary>
        /// Messages per enqueue call.
        /// </summary>
        private const int MagfaBatchSize = 100;

        private const int MagfaLatinEncoding = 1;
        private const int MagfaUnicodeEncoding = 2;
        private const int MagfaFlashClass = 0;
        private const int MagfaNormalClass = 1;
        private const int MagfaPriority = 1;

        /// <summary>
        /// Queues smsInfo.Message for each of mobileNumbers. Answers one value per number in the
        /// same order: the Magfa message id, or Magfa's error code for that number.
        /// </summary>
        public static long[] MagfaGroupSend(string[] mobileNumbers, ref SmsInfo smsInfo, MagfaSetting magfaSetting)
        {
            smsInfo.vUser = magfaSetting.User;
            smsInfo.vPass = magfaSetting.Password;
            smsInfo.vNumber = SenderNumber(smsInfo.vNumber, magfaSetting.DefaultNumber);

            return MagfaEnqueue(magfaSetting, mobileNumbers, Repeat(smsInfo.Message, mobileNumbers.Length), smsInfo.vNumber, smsInfo.IsFlash);
        }

        /// <summary>
        /// Queues smsInfo.Contents[i] for smsInfo.MobileNumbers[i]; answers as MagfaGroupSend.
        /// </summary>
        public static long[] MagfaManyToManySend(ref ManyToManySmsInfo smsInfo, MagfaSetting magfaSetting)
        {
            smsInfo.vUser = magfaSetting.User;
            smsInfo.vPass = magfaSetting.Password;
            smsInfo.vNumber = SenderNumber(smsInfo.vNumber, magfaSetting.DefaultNumber);

            return MagfaEnqueue(magfaSetting, smsInfo.MobileNumbers, smsInfo.Contents, smsInfo.vNumber, smsInfo.IsFlash);
        }

        private static long[] MagfaEnqueue(MagfaSetting magfaSetting, string[] mobileNumbers, string[] messages, string sender, bool isFlash)
        {
            var result = new List<long>();
            using (var service = new SoapSmsQueuableImplementationService())
            {
                service.Credentials = new NetworkCredential(magfaSetting.User, magfaSetting.Password);
                service.PreAuthenticate = true;

                for (var start = 0; start < mobileNumbers.Length; start += MagfaBatchSize)
                {
                    var recipients = mobileNumbers.Skip(start).Take(MagfaBatchSize).ToArray();
                    var bodies = messages.Skip(start).Take(MagfaBatchSize).ToArray();
                    var count = recipients.Length;

                    var ids = service.enqueue(magfaSetting.Domain,
                        bodies,
                        recipients,
                        Repeat(sender, count),
                        bodies.Select(x => IsUnicode(x) ? MagfaUnicodeEncoding : MagfaLatinEncoding).ToArray(),
                        Repeat(string.Empty, count),
                        Repeat(isFlash ? MagfaFlashClass : MagfaNormalClass, count),
                        Repeat(MagfaPriority, count),
                        null);

                    // A request Magfa refuses as a whole is answered with one error code; it stands
                    // for every message of the batch, so the answer stays one value per number.
                    if (ids != null && ids.Length == 1 && count > 1 && ids[0] < MagfaFirstMessageId)
                        result.AddRange(Repeat(ids[0], count));
                    else if (ids != null)
                        result.AddRange(ids);
                }
            }

            return result.ToArray();
        }
    }
}

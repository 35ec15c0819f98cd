using System;
using System.Linq;
using SMSPanel.Domain.Models;
using SMSPanel.RPGWebService;
using SMSPanel.RPGWebService.Rpg5000WebService;
using SMSPanel.Service.Rpg5000WebService;

namespace SMSPanel.Service.Concrete
{
    /// <summary>
    /// RPG 5000 lines: the SOAP client smsSoapClient, whose endpoint the application configuration
    /// names for the contract Rpg5000WebService.smsSoap, with the RPG5000 setting's user name and
    /// password.
    /// </summary>
    public static partial class SmsOperatorSend
    {
        private static readonly char[] RpgRefIdSeparators = { ',', ';', ' ', '\r', '\n' };

        /// <summary>
        /// Sends smsInfo.Message to mobileNumbers (comma separated) with doSendSMS. RefIds has one
        /// value per number in the order sent: RPG's reference id when it took the message, its
        /// error code when not.
        /// </summary>
        public static RpgSendSmsResponse Rpg5000GroupSend(string[] mobileNumbers, ref SmsInfo smsInfo, Rpg5000Setting rpg5000Setting)
        {
            smsInfo.vUser = rpg5000Setting.Username;
            smsInfo.vPass = rpg5000Setting.Password;

            string answer;
            var client = new smsSoapClient();
            try
            {
                answer = client.doSendSMS(rpg5000Setting.Username, rpg5000Setting.Password, smsInfo.vNumber,
                    string.Join(",", mobileNumbers), smsInfo.Message, smsInfo.IsPersian, false, smsInfo.IsFlash, string.Empty);
                client.Close();
            }
            catch (Exception)
            {
                client.Abort();
                throw;
            }

            return new RpgSendSmsResponse { RefIds = RpgRefIds(answer, mobileNumbers.Length) };
        }

        /// <summary>
        /// Sends smsInfo.Contents[i] to smsInfo.MobileNumbers[i] with doSendArraySMS, and answers an
        /// RpgSendSmsResponse (the like-to-like result the callers cast back) with one reference id
        /// or error code per message.
        /// </summary>
        public static RpgSendSmsLikeToLikeResponse Rpg5000ManyToManySend(ref ManyToManySmsInfo smsInfo, Rpg5000Setting rpg5000Setting)
        {
            smsInfo.vUser = rpg5000Setting.Username;
            smsInfo.vPass = rpg5000Setting.Password;

            var count = smsInfo.MobileNumbers.Length;
            var senders = new ArrayOfString();
            senders.AddRange(Repeat(smsInfo.vNumber, count));
            var cellphones = new ArrayOfString();
            cellphones.AddRange(smsInfo.MobileNumbers);
            var messages = new ArrayOfString();
            messages.AddRange(smsInfo.Contents);
            var farsi = new ArrayOfBoolean();
            farsi.AddRange(smsInfo.Contents.Select(IsUnicode));
            var topic = new ArrayOfBoolean();
            topic.AddRange(Repeat(false, count));
            var flash = new ArrayOfBoolean();
            flash.AddRange(Repeat(smsInfo.IsFlash, count));
            var udh = new ArrayOfString();
            udh.AddRange(Repeat(string.Empty, count));

            string answer;
            var client = new smsSoapClient();
            try
            {
                answer = client.doSendArraySMS(rpg5000Setting.Username, rpg5000Setting.Password, senders, cellphones, messages, farsi, topic, flash, udh);
                client.Close();
            }
            catch (Exception)
            {
                client.Abort();
                throw;
            }

            return new RpgSendSmsResponse { RefIds = RpgRefIds(answer, count) };
        }

        /// <summary>
        /// RPG answers the reference ids separated by commas, one per number; a request it refuses
        /// as a whole gets a single error code, which then stands for every number.
        /// </summary>
        private static string[] RpgRefIds(string answer, int count)
        {
            var refIds = (answer ?? string.Empty).Split(RpgRefIdSeparators, StringSplitOptions.RemoveEmptyEntries)
                .Select(x => x.Trim())
                .ToArray();

            if (refIds.Length == 1 && count > 1)
                return Repeat(refIds[0], count);

            return refIds;
        }
    }
}

using System.Collections.Generic;
using System.Linq;
using SMSPanel.ArianTellWebService;
using SMSPanel.CandooWebService;
using SMSPanel.Common;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Helpers;
using SMSPanel.Domain.Models;
using SMSPanel.FanapWebService.Services;
using SMSPanel.HodHodWebService;
using SMSPanel.PMeliWebService;
using SMSPanel.Service.Models;
using SMSPanel.SignalWebService;

namespace SMSPanel.Service.Concrete
{
    /// <summary>
    /// SIM card lines. The provider of the send picks the way out: Signal, HodHod, Candoo, PMeli
    /// and ArianTell through their REST clients with the account the SIM card setting holds for
    /// them, Fanap through its client, and every other provider (the GSM modem devices and the SMS
    /// gateway) through the GSM gateway service at appSettings "WebOneSimcardApiUrl"
    /// (Helper.WebOneSimcardApiUrl), as GsmSmsManager sends.
    /// </summary>
    public static partial class SmsOperatorSend
    {
        /// <summary>
        /// Sends smsInfo.Message to destMobiles through smsInfo.SmsOutboxSimCardSmsProvider. Result
        /// has one entry per recipient answered, with the number as sent and the provider's id.
        /// </summary>
        public static SimCardSendResultModel SimCardGroupSend(string[] destMobiles, ref SmsInfo smsInfo, SimCardSetting simCardSetting)
        {
            var provider = smsInfo.SmsOutboxSimCardSmsProvider;
            var messages = Repeat(smsInfo.Message, destMobiles.Length);

            SimCardSendResultModel result;
            switch (provider)
            {
                case SimCardSmsProvider.Signal:
                case SimCardSmsProvider.HodHod:
                case SimCardSmsProvider.Candoo:
                case SimCardSmsProvider.PMeli:
                case SimCardSmsProvider.ArianTell:
                case SimCardSmsProvider.Fanap:
                    var sender = SimCardSender(provider, smsInfo.vNumber, simCardSetting);
                    smsInfo.vNumber = sender;
                    result = new SimCardSendResultModel
                    {
                        Success = true,
                        Result = SimCardProviderSend(provider, simCardSetting, sender, destMobiles, messages)
                            .Select(x => new SimCardSendResponse { Mobile = x.Key, ID = x.Value }).ToArray()
                    };
                    break;
                default:
                    result = GsmSmsManager.GsmGroupSend(Helper.WebOneSimcardApiUrl, destMobiles, smsInfo.SmsOutboxNumbersCount, smsInfo,
                        sendBySmsGateway: provider == SimCardSmsProvider.SmsGateway);
                    break;
            }

            result.SimCardSmsProvider = provider;
            return result;
        }

        /// <summary>
        /// Sends smsInfo.Contents[i] to smsInfo.MobileNumbers[i] through
        /// smsInfo.EntitySimCardDeviceSender. ManyToManyResult has one entry per message answered;
        /// the GSM gateway answers them in the order sent.
        /// </summary>
        public static SimCardSendResultModel SimCardManyToManySend(ref ManyToManySmsInfo smsInfo, SimCardSetting simCardSetting)
        {
            var provider = smsInfo.EntitySimCardDeviceSender;

            SimCardSendResultModel result;
            switch (provider)
            {
                case SimCardSmsProvider.Signal:
                case SimCardSmsProvider.HodHod:
                case SimCardSmsProvider.Candoo:
                case SimCardSmsProvider.PMeli:
                case SimCardSmsProvider.ArianTell:
                case SimCardSmsProvider.Fanap:
                    var sender = SimCardSender(provider, smsInfo.vNumber, simCardSetting);
                    smsInfo.vNumber = sender;
                    result = new SimCardSendResultModel
                    {
                        Success = true,
                        ManyToManyResult = SimCardProviderSend(provider, simCardSetting, sender, smsInfo.MobileNumbers, smsInfo.Contents)
                            .Select(x => new SimCardMultipleSendResponse { Mobile = x.Key, ID = x.Value }).ToArray()
                    };
                    break;
                default:
                    result = GsmSmsManager.GsmManyToManySend(Helper.WebOneSimcardApiUrl, smsInfo);
                    // The gateway answers in the order sent; the numbers are put beside its ids.
                    if (result.ManyToManyResult != null)
                    {
                        for (var i = 0; i < result.ManyToManyResult.Length && i < smsInfo.MobileNumbers.Length; i++)
                            result.ManyToManyResult[i].Mobile = smsInfo.MobileNumbers[i];
                    }
                    break;
            }

            result.SimCardSmsProvider = provider;
            return result;
        }

        /// <summary>
        /// The SIM line: smsInfo's line, or for Signal the default line of the Signal account.
        /// </summary>
        private static string SimCardSender(SimCardSmsProvider provider, string vNumber, SimCardSetting simCardSetting)
        {
            return provider == SimCardSmsProvider.Signal ? SenderNumber(vNumber, simCardSetting.SignalDefaultNumber) : vNumber;
        }

        /// <summary>
        /// Sends through the REST client of provider and answers (number as sent, provider's id) per
        /// recipient answered.
        /// </summary>
        private static List<KeyValuePair<string, string>> SimCardProviderSend(SimCardSmsProvider provider, SimCardSetting simCardSetting,
            string sender, string[] mobileNumbers, string[] messages)
        {
            return RestSend(SimCardSmsManager(provider, simCardSetting), sender, mobileNumbers, messages,
                (mobile, id) => new KeyValuePair<string, string>(mobile, id));
        }

        /// <summary>
        /// The REST client of provider, with the account the SIM card setting holds for it.
        /// </summary>
        private static RestSmsManager SimCardSmsManager(SimCardSmsProvider provider, SimCardSetting simCardSetting)
        {
            switch (provider)
            {
                case SimCardSmsProvider.Signal:
                    return new SignalSmsManager(simCardSetting.SignalUser, simCardSetting.SignalPassword);
                case SimCardSmsProvider.HodHod:
                    return new HodHodSmsManager(simCardSetting.HodHodUser, simCardSetting.HodHodPassword);
                case SimCardSmsProvider.Candoo:
                    return new CandooSmsManager(simCardSetting.CandooUser, simCardSetting.CandooPassword);
                case SimCardSmsProvider.PMeli:
                    return new PMeliSmsManager(simCardSetting.PMeliUser, simCardSetting.PMeliPassword);
                case SimCardSmsProvider.ArianTell:
                    return new ArianTellSmsManager(simCardSetting.ArianTellUser, simCardSetting.ArianTellPassword);
                default:
                    return new FanapSmsManager();
            }
        }
    }
}

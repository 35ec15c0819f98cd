/*
 * Validates and records an outgoing quick SMS, and sends it at once only for BaleOTP.
 * DoSimpleSendSms normalizes the sender and recipients, then rejects the request for empty
 * content, too many or invalid recipients, a bad sender line, forbidden words, blacklisted numbers
 * or too little credit, with a Persian message in errorMessage. Otherwise it builds one
 * SMSInOutBox with a detail row and cost per recipient, picks its initial status from the send
 * method and route, and saves it. For BaleOTP it loads the route's operator settings and calls
 * TryDoGroupSendSms, which sends through DoGroupSendSms and marks the record InProgress or Error.
 * The retry counters are instance fields, so their values carry over between calls on the same
 * service object.
 */
using SLS.SmartSms.Samples.Logic;
using SMSPanel.Common;
using SMSPanel.Common.Enums;
using SMSPanel.Common.Extensions;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Helpers;
using SMSPanel.Domain.Models;
using SMSPanel.Service.Abstract;
using SMSPanel.Service.Enums;
using SMSPanel.Service.Models;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;
using ZarinCallService;

namespace SMSPanel.Service.Concrete
{
    public partial class SmsInOutBoxService : ISmsInOutBoxService
    {
        #region Fields & Declares

       

        /// <summary>
        /// Retry limit and counter for the simple send path; being instance fields, the count
        /// persists across calls on the same service instance.
        /// </summary>
        private int _maxRetry = 10;
        private int _simpleSendRetryCount = 0;

        /// <summary>
        /// Data access for outbox records, users, lines, tariffs, settings, lists and products, all
        /// supplied through the constructor.
        /// </summary>
        private readonly ISMSInOutBoxDetailRepository _smsInOutBoxDetailRepository;
        private readonly ISmsInOutBoxRepository _smsInOutBoxRepository;
        private readonly ITransactionRepository _transactionRepository;
        private readonly IUserRepository _userRepository;
        private readonly ISMSInvalidWordRepository _smsInvalidWordRepository;
        private readonly IUserLineRepository _userLineRepository;
        private readonly ITariffPriceRepository _tariffPriceRepository;
        private readonly ISettingRepository _settingRepository;
        private readonly ISpecialListRepository _specialListRepository;
        private readonly ISMSLineRepository _smsLineRepository;
        private readonly ICorrespondingSendRepository _correspondingSendRepository;
        private readonly IIntelligentSendRepository _intelligentSendRepository;
        private readonly IUserOTPLineRepository _userOTPLineRepository;
        private readonly IProductRepository _productRepository;

        /// <summary>
        /// Retry counter and limit for decreasing send cost, kept per instance like the other
        /// counters.
        /// </summary>
        private int _DoDecSendSmsCostRetryCount = 0;
        private int _DoDecSendSmsCostMaxRetry = 10;
        #endregion

        #region Ctor

        /// <summary>
        /// Stores each injected repository as given, without checking for null, so a missing
        /// dependency only shows up when a method first uses it.
        /// </summary>
        public SmsInOutBoxService(
            ISmsInOutBoxRepository smsInOutBoxRepository,
            ISMSInOutBoxDetailRepository smsInOutBoxDetailRepository,
            ITransactionRepository transactionRepository,
            IUserRepository userRepository,
            ISMSInvalidWordRepository smsInvalidWordRepository,
            IUserLineRepository userLineRepository,
            ITariffPriceRepository tariffPriceRepository,
            ISettingRepository settingRepository,
            ISpecialListRepository specialListRepository,
            ISMSLineRepository smsLineRepository,
            ICorrespondingSendRepository correspondingSendRepository,
            IIntelligentSendRepository intelligentSendRepository,
            IUserOTPLineRepository userOTPLineRepository,
            IProductRepository productRepository
            )
        {
            _smsInOutBoxRepository = smsInOutBoxRepository;
            _smsInOutBoxRepository = smsInOutBoxRepository;
            _transactionRepository = transactionRepository;
            _userRepository = userRepository;
            _smsInvalidWordRepository = smsInvalidWordRepository;
            _userLineRepository = userLineRepository;
            _tariffPriceRepository = tariffPriceRepository;
            _settingRepository = settingRepository;
            _specialListRepository = specialListRepository;
            _smsLineRepository = smsLineRepository;
            _correspondingSendRepository = correspondingSendRepository;
            _intelligentSendRepository = intelligentSendRepository;
            _smsInOutBoxDetailRepository = smsInOutBoxDetailRepository;
            _userOTPLineRepository = userOTPLineRepository;
            _productRepository = productRepository;
        }

        #endregion


        #region Private

        /// <summary>
        /// Returns an empty string when the content has no forbidden words for this user; otherwise
        /// returns a Persian, HTML-formatted message naming the send method and listing the words.
        /// </summary>
        private string GetValidateSmsContentMessage(int userId, string content, SMSSendMethod sendMethod)
        {
            var errorMessage = string.Empty;
            var hasInvalidWord = GetSmsContentInvaidWords(userId, content).ToArray();
            if (hasInvalidWord.Length > 0)
            {
                // Aggregate without a seed throws on an empty sequence; the length check above
                // ensures at least one word. For words "a" and "b" the result is "a، b".
                string words = hasInvalidWord.Aggregate((current, next) => current + "، " + next);
                // Picks the plural or singular Persian noun by count, so a single forbidden word
                // gets the singular form.
                string wordWord = hasInvalidWord.Length > 1 ? "کلمات" : "کلمه";
                errorMessage = "به علت استفاده از " + wordWord + " غیرمجاز امکان ارسال " + sendMethod.GetDescription() +
                               " وجود ندارد";
                // Uses an HTML line break, so the message is meant to be shown as HTML.
                errorMessage += "<br/>" + wordWord + " غیرمجاز: " + words;
            }
            return errorMessage;
        }



        /// <summary>
        /// Returns false with a message on any failed check. On success it saves the outbox and
        /// returns true, unless BaleOTP's immediate send fails. A true result can still carry a
        /// sender-number message when the caller is SendCreditLimitWarningSMS.
        /// </summary>
        public bool DoSimpleSendSms(QuickSmsInfo quickSmsInfo, SMSSendMethod sendMethod, out string errorMessage, string desc = "", int smsCodeReaderStatus = 0)
        {
            // Reads the immediate caller's method name from the stack; it is used later to let
            // SendCreditLimitWarningSMS continue past a sender-number error.
            var callerMethodName = new StackFrame(1).GetMethod().Name;
            // The top parent user is the owner whose SIM card config and operator settings are
            // loaded further down.
            var topUserId = _userRepository.GetTopParent(quickSmsInfo.User.ID);
            var senderNumber = quickSmsInfo.From;
            // For the SimCard route, lines starting with "1000" and service lines, the content is
            // passed through RemoveOffWords and a fixed line is appended. From must be non-null
            // here, because StartsWith is called on it.
            if (quickSmsInfo.From == "SimCard" || quickSmsInfo.From.StartsWith("1000") || _smsLineRepository.IsServiceLine(quickSmsInfo.From))
            {
                quickSmsInfo.Content = Helper.RemoveOffWords(quickSmsInfo.Content);                         
                quickSmsInfo.Content += "\nلغو11";

            }
            int botDrararelLss = 21000;

            // senderNumber holds From as it was on entry. Either that value or a case-insensitive
            // match on the SimCard route name turns From into the exact SimCard name.
            var isBotDrararelSayResponse = senderNumber == botDrararelLss.ToString()
                || String.Equals(quickSmsInfo.From, SMSRoutes.SimCard.GetName(), StringComparison.InvariantCultureIgnoreCase);


            if (isBotDrararelSayResponse)
            {
                quickSmsInfo.From = SMSRoutes.SimCard.GetName();
            }

            var isSuccess = true;
            // A null To becomes empty, so the regex and the later emptiness checks can run; an
            // empty To yields zero recipients and passes the recipient checks.
            quickSmsInfo.To = quickSmsInfo.To ?? string.Empty;

            // The route is derived after From may have been rewritten to the SimCard name, so such
            // senders resolve to that route.
            quickSmsInfo.SmsRoute = CommonHelper.GetSmsRoute(quickSmsInfo.From);

            // Finds every mobile-number form in To, whether +989, 989, 00989, 0989, 09 or 9,
            // followed by nine digits, then normalizes and deduplicates them.
            // "09121234567,09121234567" yields one entry.
            var destNumbers = Regex.Matches(quickSmsInfo.To, @"((\+989)|(989)|(00989)|(0989)|09|9)\d{9}")
                                              .Cast<Match>()
                                              .Select(m => m.Value.FixMobileNumberWithZeroPrefix())
                                              .Distinct()
                                              .ToArray();

            errorMessage = string.Empty;
            // Content is checked first, so an empty message is reported even when the recipients
            // are also invalid.
            if (string.IsNullOrEmpty(quickSmsInfo.Content))
            {
                errorMessage = "متن پیامک را وارد نمایید";
                return false;
            }

            // Only RandomSimple may target several numbers, and at most 20 of them; every other
            // method accepts zero or one.
            if (sendMethod != SMSSendMethod.RandomSimple && destNumbers.Length > 1)
            {
                errorMessage = "ارسال به بیش از یک شماره ممکن نیست";
                return false;
            }

            // A non-empty To in which the regex found nothing is rejected.
            if (!string.IsNullOrEmpty(quickSmsInfo.To) && !destNumbers.Any())
            {
                errorMessage = "شماره گیرنده نامعتبر است";
                return false;
            }
            if (sendMethod == SMSSendMethod.RandomSimple && destNumbers.Length > 20)
            {
                errorMessage = "توجه! تعداد گیرندگان حداکثر 20 شماره می باشد";
                return false;
            }

            var message = string.Empty;
            // BaleOTP and CorrespondingSend skip sender-line validation.
            if (sendMethod != SMSSendMethod.BaleOTP
                && sendMethod != SMSSendMethod.CorrespondingSend)
            {
                message = GetValidateSenderNumberMessage(quickSmsInfo.From, quickSmsInfo.User.ID);
            }


            // For SendCreditLimitWarningSMS the sender error stays in errorMessage but processing
            // continues.
            if (!string.IsNullOrEmpty(message))
            {
                errorMessage = message;
                if (!callerMethodName.Equals(nameof(SendCreditLimitWarningSMS)))
                {
                    return false;
                }
            }
            // Simple sends already flagged HasInvalidWords skip the word check here and are later
            // given TransferredToCellphone status.
            var bypassForceUnicodeChars =
                (sendMethod == SMSSendMethod.RegularSimple || sendMethod == SMSSendMethod.RandomSimple)
                && quickSmsInfo.HasInvalidWords;

            // DisableCheckSmsInvalidWords also skips the check for any method.
            if (!bypassForceUnicodeChars && !quickSmsInfo.DisableCheckSmsInvalidWords)
            {
                message = GetValidateSmsContentMessage(quickSmsInfo.User.ID, quickSmsInfo.Content, sendMethod);
                if (!string.IsNullOrEmpty(message))
                {
                    errorMessage = message;
                    return false;
                }
            }

            if (sendMethod == SMSSendMethod.RandomSimple || sendMethod == SMSSendMethod.RegularSimple)
            {
                // Only the two simple methods check the blacklist; the recipients are passed as
                // one comma-joined string.
                var blackListsNumbers = _specialListRepository.GetNumbersInBlackList(quickSmsInfo.User.ID, string.Join(",", destNumbers)).ToList();

                var blackListsNumbersCount = blackListsNumbers.Count;
                if (blackListsNumbersCount > 0)
                {
                    // One blacklisted number is named inline; several are listed after an HTML
                    // break.
                    if (blackListsNumbersCount == 1)
                    {
                        errorMessage = "شماره " + blackListsNumbers.FirstOrDefault() + " در لیست سیاه می باشد";
                    }
                    else
                    {
                        errorMessage = "شماره های زیر در لیست سیاه می باشند";
                        errorMessage += "<br/>";
                        errorMessage += string.Join(",", blackListsNumbers);
                    }


                    return false;
                }
            }

            // بررسی اعتبار برای ارسال
            var groupSendCost = GetGroupSendSmsCost(quickSmsInfo.User, quickSmsInfo.From, destNumbers, quickSmsInfo.Content, false);
            // The send fails only when cost is strictly greater than credit; with cost 100 and
            // credit 100 it proceeds.
            var credit = Helper.GetUserCredit(quickSmsInfo.User.ID);

            if (groupSendCost > credit)
            {
                errorMessage = "اعتبار شما برای این ارسال کافی نمی باشد";
                return false;
            }

            // Parsing the content gives the language and page count, which are stored on the
            // outbox.
            quickSmsInfo.SmsParts = Helper.ParseSms(quickSmsInfo.Content, quickSmsInfo.From);

            // Carries the message to the sender; a blank title defaults to a Persian "send" prefix
            // plus the method description.
            var smsInfo = new SmsInfo
            {
                Title = string.IsNullOrWhiteSpace(quickSmsInfo.Title) ? "ارسال " + sendMethod.GetDescription() : quickSmsInfo.Title,
                SendMethod = sendMethod,
                Message = quickSmsInfo.Content,
                MobileNumbers = quickSmsInfo.To,
                vNumber = quickSmsInfo.From,
                IsPersian = quickSmsInfo.SmsParts.SMSLanguage == SMSLang.Persian,
                IsFlash = quickSmsInfo.Flash,
                SMSRoute = quickSmsInfo.SmsRoute,
                SmsParts = quickSmsInfo.SmsParts
            };

            // Stays false except for BaleOTP, so every other method is only saved here and not
            // sent by this method.
            var sendSmsManual = false;

            var isApi = quickSmsInfo.SmsRoute == SMSRoutes.Api;


            var ICNLdedicated = _userLineRepository.LineIsDedicated(quickSmsInfo.User.ID, quickSmsInfo.From);
            // Starts as UnKnow; each later rule overwrites it, so the last matching rule wins.
            // CorrespondingSend over SimCard is first set to TransferredToCellphone and then to
            // CreatedModerating.
            SMSStatus statusSendSmsManual = SMSStatus.UnKnow;

            if (isApi)
            {
                statusSendSmsManual = SMSStatus.CreatedModerating;
            }
            if (bypassForceUnicodeChars)
            {
                statusSendSmsManual = SMSStatus.TransferredToCellphone;
            }

            if (sendMethod == SMSSendMethod.RandomSimple || sendMethod == SMSSendMethod.RegularSimple)
            {
                // Simple sends on a line not dedicated to this user, or on a system number
                // containing a star, go to TransferredToCellphone.
                if (!ICNLdedicated || Helper.SystemSenderNumbersContainStar.Contains(quickSmsInfo.From))
                {
                    statusSendSmsManual = SMSStatus.TransferredToCellphone;
                }
            }

            if (smsInfo.vNumber == "News" || smsInfo.SMSRoute == SMSRoutes.SimCard)
            {
                statusSendSmsManual = SMSStatus.TransferredToCellphone;
            }

            // Alerts are flagged only for the two simple send methods.
            int needAlert = (sendMethod == SMSSendMethod.RegularSimple || sendMethod == SMSSendMethod.RandomSimple) ? 1 : 0;

            SMSRoutes valSuffixKashtSMSRoute = CommonHelper.GetSmsRoute(smsInfo.vNumber);
            TariffPriceRefundCostType? refundCostType = null;

            // A refund cost type is looked up only for these four routes; every other route stores
            // null.
            switch (valSuffixKashtSMSRoute)
            {
                case SMSRoutes.Ersal24RpgIpgLine:
                case SMSRoutes.Rahyab:
                case SMSRoutes.Rpg5000Line:
                case SMSRoutes.Sls:
                    refundCostType =
                        _productRepository.GetRefundCostTypeByUserId(quickSmsInfo.User.ID, valSuffixKashtSMSRoute);
                    break;
            }

            if (sendMethod == SMSSendMethod.BaleOTP)
            {
                sendSmsManual = true;
            }

            if (sendMethod == SMSSendMethod.CorrespondingSend)
            {
                statusSendSmsManual = SMSStatus.CreatedModerating;
            }

            // SendAndScan is set to CreatedModerating only when the code-reader status equals the
            // Valid enum value.
            if (sendMethod == SMSSendMethod.SendAndScan && smsCodeReaderStatus == DeviceReplyMessageStatus.Valid.GetValue())
            {
                statusSendSmsManual = SMSStatus.CreatedModerating;
            }

            // ActionDateTime uses this captured time, while the create and change times read the
            // clock again and may differ slightly.
            var now = DateTime.Now;
            var smsInOutBox = new SMSInOutBox
            {
                Title = smsInfo.Title,
                Lang = smsInfo.SmsParts.SMSLanguage,
                From = smsInfo.vNumber,
                Content = smsInfo.Message.Trim().ToArabic(),
                Count = destNumbers.Length,
                Status = statusSendSmsManual,
                DirectionType = SMSDirectionType.Outbox,
                Deleted = false,
                NeedAlert = needAlert,
                SendMethod = sendMethod,
                Pages = smsInfo.SmsParts.PageCount,
                Flash = smsInfo.IsFlash,
                Users_ID_Creator = quickSmsInfo.User.ID,
                Users_ID_LastChanger = quickSmsInfo.User.ID,
                ActionDateTime = now,
                CreateDateTime = DateTime.Now,
                LastChangeDateTime = DateTime.Now,
                CreatorIP = quickSmsInfo.Ip,
                LastChangerIP = quickSmsInfo.Ip,
                DecreaseCostIsDone = false,
                HasInvalidWords = quickSmsInfo.HasInvalidWords,
                Desc = desc,
                RefundCostType = refundCostType,
            };
            // For the SimCard route, the top user's provider and gateway device number go onto
            // both the record and quickSmsInfo, which TryDoGroupSendSms later passes on.
            if (quickSmsInfo.SmsRoute == SMSRoutes.SimCard)
            {
                SimCardConfig config = SimCardConfigManager.GetConfig(topUserId);
                smsInOutBox.SimCardSmsProvider = (SimCardSmsProvider)config.SimCardSmsProviderForWebService;
                smsInOutBox.SimCardSmsGatewayDeviceNumber = config.SimCardSmsGatewayDeviceNumber;
                quickSmsInfo.SimCardSmsProvider = smsInOutBox.SimCardSmsProvider.GetValueOrDefault();
                quickSmsInfo.SimCardSmsGatewayDeviceNumber = smsInOutBox.SimCardSmsGatewayDeviceNumber.GetValueOrDefault();
            }

            // Costs are computed once per send, and each recipient then gets the cost for its
            // operator.
            var sendSmsCostInfo = GetSendSmsCost(quickSmsInfo.User, smsInfo.vNumber, smsInfo.Message, false, smsInfo.SendMethod);
            foreach (var destNumber in destNumbers)
            {
                var cost = sendSmsCostInfo.GetOpertorCost(destNumber);
                var detail = new SMSInOutBoxDetail
                {
                    SendStatus = SMSSendStatus.Unknown,
                    Number = destNumber.FixMobileNumberWithZeroPrefix(),
                    Cost = cost,
                    Delivery = (int)SendStatusDeliveryState.Unknown
                };
                // Details join the outbox's collection, so they are saved with it in the single
                // call below.
                smsInOutBox.SMSInOutBoxDetails.Add(detail);
            }

            _smsInOutBoxRepository.Save(smsInOutBox, EntityState.Unchanged);
            // The generated ID exists only after the save, so this assignment and the detail IDs
            // below depend on that order.
            quickSmsInfo.SmsInOutBoxId = smsInOutBox.ID;

            if (sendSmsManual)
            {
                // Detail IDs are passed in ascending order.
                smsInfo.Ids = smsInOutBox.SMSInOutBoxDetails.OrderBy(x => x.ID).Select(x => x.ID).ToArray();

                // Only the setting for the current route is filled; a route not listed leaves all
                // of them at their defaults.
                var smsOperatorSetting = new SmsOperatorSetting();
                switch (quickSmsInfo.SmsRoute)
                {
                    case SMSRoutes.Rahyab:
                        smsOperatorSetting.RahyabSetting = _settingRepository.GetRahyabSetting(topUserId, true);
                        break;
                    case SMSRoutes.Magfa:
                        smsOperatorSetting.MagfaSetting = _settingRepository.GetMagfaSetting(topUserId, true);
                        break;
                    case SMSRoutes.Sls:
                    case SMSRoutes.Solrodor:
                        smsOperatorSetting.SlsSetting = _settingRepository.GetSlsSetting(topUserId, true);
                        break;
                    case SMSRoutes.SimCard:
                        smsOperatorSetting.SimCardSetting = _settingRepository.GetSimCardSetting(topUserId, true);
                        break;
                    case SMSRoutes.Rpg5000Line:
                        smsOperatorSetting.Rpg5000Setting = _settingRepository.GetRpg5000Setting(topUserId, true);
                        break;
                    case SMSRoutes.TavanaSabaLine:
                    case SMSRoutes.HamrahSoufLine:
                    case SMSRoutes.IpAsistanCandooLine:
                    case SMSRoutes.RodAdabCandooLine:
                    case SMSRoutes.MasterCandooLine:
                    case SMSRoutes.AmozegarCandooLine:
                        smsOperatorSetting.CandooSetting = _settingRepository.GetCandooSetting(topUserId, true);
                        break;
                    case SMSRoutes.NewsLine:
                        // A configured news line number starting with "1000" uses the Rahyab
                        // setting; any other value, including the empty default, uses SIM card
                        // settings.
                        if (_settingRepository.GetValue(topUserId, "NewsSend", "NewsLineNumber", "").StartsWith("1000"))
                        {
                            smsOperatorSetting.RahyabSetting = _settingRepository.GetRahyabSetting(topUserId, true);
                        }
                        else
                        {
                            smsOperatorSetting.SimCardSetting = _settingRepository.GetSimCardSetting(topUserId, true);
                        }
                        break;
                    case SMSRoutes.Ersal24RpgIpgLine:
                    case SMSRoutes.AsistanSMSRPGLine:
                        smsOperatorSetting.arianTellSetting = _settingRepository.GetArianTellSetting(topUserId, true);
                        break;
                    case SMSRoutes.PMeliLine:
                    case SMSRoutes.FanapIpgLine:
                        smsOperatorSetting.PMeliSetting = _settingRepository.GetPMeliSetting(topUserId, true);
                        break;
                }

                // Only an immediate send can change the result; saved-only requests return true.
                isSuccess = TryDoGroupSendSms(smsInOutBox, quickSmsInfo, smsInfo, smsOperatorSetting);
            }

            return isSuccess;
        }

        /// <summary>
        /// Sends the saved outbox directly with one allowed retry. It counts as success only when
        /// the result reports Success and GroupSendHasError finds no error; the status becomes
        /// InProgress with an empty string, or Error with null.
        /// </summary>
        private bool TryDoGroupSendSms(SMSInOutBox smsInOutBox, QuickSmsInfo quickSmsInfo, SmsInfo smsInfo,
            SmsOperatorSetting operatorSetting)
        {
            bool isSuccess = false;
            var groupSendResult = DoGroupSendSms(SMSSendInvokedType.Direct,
                quickSmsInfo.User,
                smsInOutBox.ID,
                smsInOutBox.Status,
                smsInOutBox.Count,
                ref smsInfo,
                operatorSetting,
                quickSmsInfo.Ip,
                maxRetryCount: 1,
                simCardSmsProvider: quickSmsInfo.SimCardSmsProvider,
                smsDecreaseCostIsDone: smsInOutBox.DecreaseCostIsDone);

            if (groupSendResult.Success && !SmsOperatorSend.GroupSendHasError(groupSendResult))
            {
                _smsInOutBoxRepository.UpdateStatus(smsInOutBox.ID, SMSStatus.InProgress, string.Empty);
                isSuccess = true;
            }
            else
            {
                _smsInOutBoxRepository.UpdateStatus(smsInOutBox.ID, SMSStatus.Error, null);
                isSuccess = false;
            }

            return isSuccess;

        }


        #region تهیه ازا ارسال گروهی سیم کارتی

        /// <summary>
        /// Copies the outbox ID, creator, recipient count, gateway device number (1 by default) and
        /// provider into smsInfo, then runs the SIM card group send with the SIM card setting. The
        /// passed-in result is filled and returned.
        /// </summary>
        private GroupSendResultModel DoPrepareSimCardSend(
            string[] destMobiles,
            ref SmsInfo smsInfo,
            int smsInOutBoxId,
            User user,
            int numbersCount,
            SimCardSmsProvider simCardSmsProvider,
            SmsOperatorSetting operatorSetting,
            GroupSendResultModel result,
            int smsGatewayDeviceNumber = 1)
        {
            smsInfo.SmsInOutBoxId = smsInOutBoxId;
            smsInfo.SmsOutboxCreatorUserId = user.ID;
            smsInfo.SmsOutboxNumbersCount = numbersCount;
            smsInfo.SmsOutboxSimCardSmsGatewayDeviceNumber = smsGatewayDeviceNumber;
            smsInfo.SmsOutboxSimCardSmsProvider = simCardSmsProvider;
            // smsInfo is passed by ref, so changes made by the SIM card sender are visible to this
            // method's caller.
            result.SimCardSendResult = SmsOperatorSend.SimCardGroupSend(destMobiles,
                ref smsInfo,
                operatorSetting.SimCardSetting
            );
            return result;
        }

        #endregion

        #region متغیرهای درون کلاسی تلاش شمارشگر

        /// <summary>
        /// Per-operator retry and result counters, kept as instance fields so their counts carry
        /// across calls on the same service object.
        /// </summary>
        private int _SimCardManyToManyUpdateRetry = 0;
        private int _CandooManyToManyUpdateRetry = 0;
        private int _ArianTellManyToManyUpdateRetry = 0;
        private int _FanapManyToManyUpdateRetry = 0;
        private int simCardUpdateResultCounter = 0;
        private int PmeliUpdateResultCounter = 0;

        private int candooUpdateResultRetry = 0;

        private int arianTellUpdateResultRetry = 0;

        private int fanapUpdateResultRetry = 0;
        #endregion

        #endregion
    }
}

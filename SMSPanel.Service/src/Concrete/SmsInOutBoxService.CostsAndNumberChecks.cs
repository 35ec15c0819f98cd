/*
 * Estimates credit costs for SMS and voice sends, checks the recipient list of a bulk send, and
 * refunds credit for messages that went to blocked numbers. CheckNumbers normalizes and
 * deduplicates numbers, drops the user's own black list, can split off numbers on the telecom
 * black list through ExtractTelecomBlackListNumbers, and then prices the rest through
 * GetGroupSendSmsCost or GetGroupSendVoiceSmsCost. It stores its tallies on the BulkSmsInfo it is
 * given. Group costs count numbers per operator and multiply each count by the per-message prices
 * from GetSendSmsCost or GetVoiceSmsCostPerNumber. Those prices combine the tariff repository's
 * price and operator ratios with a profit term of 40 divided by the user's tariff unit price. The
 * refund methods count and price blocked details through the inbox, corresponding-send or
 * intelligent-send repositories and post one refund transaction.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web.UI.WebControls;
using SMSPanel.Common;
using SMSPanel.Common.Enums;
using SMSPanel.Common.Extensions;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Entities;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Helpers;
using SMSPanel.Domain.Models;
using SMSPanel.Service.Abstract;
using SMSPanel.ArianTellWebService;
using SMSPanel.ArmaghanWebService;
using SMSPanel.FanapWebService;
using SMSPanel.RPGWebService;
using SMSPanel.ZarinCallWebService;


namespace SMSPanel.Service.Concrete
{
    public partial class SmsInOutBoxService : ISmsInOutBoxService
    {
        /// <summary>
        /// Sends a quick SMS with the given text from sender to mobileNumber on behalf of the user
        /// with ID parentId. The QuickSmsInfo carries an empty IP and no flash flag, and the
        /// invalid-words check is turned off.
        /// </summary>
        public void SendMessagePWAAppLinkToUser(int parentId,string content, string mobileNumber, string sender)
        {
            // Any failure, including one from the user lookup or the send, is logged through
            // QuickLog with its message and then swallowed, so the caller gets no error.
            try
            {
                User user = _userRepository.GetByID(parentId);
                var model = new QuickSmsInfo(){
                    User = user,
                    Ip = string.Empty,
                    Content = content,
                    Flash = false,
                    From = sender,
                    To = mobileNumber,
                    HasInvalidWords = false,
                    DisableCheckSmsInvalidWords = true,
                };

                // The inbox ID that DoSimpleSendSms returns is not used by this method.
                string smsInOutBoxId;
                DoSimpleSendSms(model, SMSSendMethod.QuickSend, out smsInOutBoxId , string.Empty);
            }
            catch (Exception exp)
            {
                QuickLog.Log("SendMessagePWAAppLinkToUser Error", "ErrMsg : " + exp.Message);
            }

        }

        #region utility

         /// <summary>
         /// Marks the inbox record with the given ID as Failed and stores desc as the reason.
         /// </summary>
         private void UpdateErrorGroupSend(int id, string desc)
         {
             //نا موفق
             _smsInOutBoxRepository.UpdateStatus(id, SMSStatus.Failed, desc);
         }
         /// <summary>
         /// Marks a corresponding or intelligent send as Failed; for any other entity type no
         /// status is changed.
         /// </summary>
         private void UpdateErrorManyToManySend(EntityType entityType, int entityId, string desc)
         {
             //نا موفق
             if (entityType == EntityType.CorrespondingSend)
                 _correspondingSendRepository.UpdateStatus(entityId, SMSStatus.Failed, desc);
             else if (entityType == EntityType.IntelligentSend)
                 _intelligentSendRepository.UpdateStatus(entityId, SMSStatus.Failed, desc);
             else
             {
                 string.Format("{0} {1}", entityId, entityType.GetDescription());
             }
         }

        #endregion

        #region 
        /// <summary>
        /// Returns the invalid words the repository finds in content for this user. Empty or null
        /// content yields an empty sequence without calling the repository.
        /// </summary>
        public IEnumerable<string> GetSmsContentInvaidWords(int userId, string content)
        {
            IEnumerable<string> defaultWords = Enumerable.Empty<string>();

            if (!string.IsNullOrEmpty(content))
            {
                try
                {
                    // ToList forces the lookup to run inside the try, so errors raised while
                    // enumerating are caught here as well.
                    defaultWords = _smsInvalidWordRepository.ExtractInvalidWords(userId, content).ToList();
                }
                catch
                {
                    // On any repository error the result is a single "Error!" entry instead of an
                    // exception.
                    defaultWords = defaultWords.Append("Error!");
                }
            }
            return defaultWords;
        }

        /// <summary>
        /// Unlike GetSmsContentInvaidWords, repository errors are not caught here and reach the
        /// caller. Empty or null content returns an empty sequence.
        /// </summary>
        public IEnumerable<string> ExtractDefinitelyBlockedWords(string content)
        {
            IEnumerable<string> definitelyBlockedWords = Enumerable.Empty<string>();

            if (!string.IsNullOrEmpty(content))
            {
                definitelyBlockedWords = _smsInvalidWordRepository.ExtractDefinitelyBlockedWords(content);
            }
            return definitelyBlockedWords;
        }

        /// <summary>
        /// Passes straight to the user-line repository, which builds the message for this sender
        /// number and user.
        /// </summary>
        public string GetValidateSenderNumberMessage(string number,int userId)
        {
            return _userLineRepository.GetValidateSenderNumberMessage(number, userId);
        }

        /// <summary>
        /// Prices a group send by counting the numbers per operator and multiplying each count by
        /// that operator's per-message cost from GetSendSmsCost. Example: 3 MCI and 2 MTN numbers
        /// at costs 24 and 26 give 72 + 52 = 124.
        /// </summary>
        public decimal GetGroupSendSmsCost(
            User user,
            string sender,
            string[] numbers,
            string content,
            bool isSpecialBankContact = false)
        {

            //محاسبه تعداد شماره ها به تفکیک اپراتور
            int mci, mtn, rightel;
            // The total uses only these three operator counts.
            CommonHelper.CalcOperatorNumbersCount(numbers, out mci, out mtn, out rightel);

            SendSmsCostInfo costInfo = GetSendSmsCost(user, sender, content, isSpecialBankContact);

            decimal mciCost = costInfo.HamrahAvalCost;
            decimal mtnCost = costInfo.IrancellCost;
            decimal rightelCost = costInfo.RightelCost;
            // Math.Round on a decimal with a digit count rounds midpoints to even and keeps at
            // most four decimal places.
            return Math.Round((mciCost * mci) + (mtnCost * mtn) + (rightelCost * rightel), 4);
        }


        /// <summary>
        /// Uses the same per-operator sum as GetGroupSendSmsCost but with voice prices;
        /// voiceDuration is passed out from GetVoiceSmsCostPerNumber.
        /// </summary>
        public decimal GetGroupSendVoiceSmsCost(
            User user,
            string[] numbers,
            string voiceId,
            out int voiceDuration)
        {
            //محاسبه تعداد شماره ها به تفکیک اپراتور
            int mci, mtn, rightel;
            CommonHelper.CalcOperatorNumbersCount(numbers, out mci, out mtn, out rightel);

            SendSmsCostInfo costInfo = GetVoiceSmsCostPerNumber(user, voiceId, out voiceDuration);
            // A null cost means the voice information had no data or a status other than 2, so the
            // send is priced at zero and voiceDuration stays 0.
            if (costInfo == null)
            {
                return 0M;
            }

            decimal mciCost = costInfo.HamrahAvalCost;
            decimal mtnCost = costInfo.IrancellCost;
            decimal rightelCost = costInfo.RightelCost;
            return Math.Round((mciCost * mci) + (mtnCost * mtn) + (rightelCost * rightel), 4);
        }

        /// <summary>
        /// Builds per-recipient voice costs from the ZarinCall voice information. The duration is
        /// split into 30-unit epochs, and each operator price is charged once per epoch.
        /// </summary>
        public SendSmsCostInfo GetVoiceSmsCostPerNumber(User user,
            string voiceId,
            out int voiceDuration)
        {
            voiceDuration = 0;
            ZarinCallVoiceManager zarinCall = new ZarinCallVoiceManager();
            // Task.Run(...).Result blocks the calling thread until the lookup ends; a failure
            // inside it surfaces as an AggregateException.
            var voiceResult =
                System.Threading.Tasks.Task.Run(() =>
                {
                    return zarinCall.GetVoiceInformation(voiceId);
                }

                    ).Result;

            int lengthPerEpoch = 30;
            // Only status 2 yields a price. No data or any other status returns null and leaves
            // voiceDuration at 0.
            if (voiceResult.Data == null || voiceResult.Data.VoiceStatus != 2)
            {
                return null;
            }
            else
            {
                voiceDuration = voiceResult.Data.Duration;
                // Partial epochs round up: a duration of 61 gives 61 / 30 = 2.033, so 3 epochs,
                // while 60 gives exactly 2.
                decimal epochCount = Math.Ceiling((decimal)voiceResult.Data.Duration / lengthPerEpoch);
                SMSRoutes fastestOperatorRoute = SMSRoutes.VoiceSms;
                decimal tariffUnitPrice = this._userRepository.GetUserTariffUnitPrice(user.ID);
                // The profit term is 40 divided by the user's tariff unit price, for example 2
                // when that price is 20. A unit price of 0 throws DivideByZeroException.
                decimal profitRatio = 40M / tariffUnitPrice;

                string sender = string.Empty;
                // Voice prices are looked up on the VoiceSms route as FA text with an empty
                // sender. The two ratios scale the base price for Irancell and Rightel.
                decimal smsCost = _tariffPriceRepository.GetSmsPrice(user, fastestOperatorRoute, SMSLang.FA, sender, out decimal iranCellRatio, out decimal rightelRatio);
                SendSmsCostInfo costInfo = new SendSmsCostInfo();
                // MCI pays the base price plus profit per epoch; the other operators pay the base
                // times their ratio, plus profit. Example: base 10, profit 2, Irancell ratio 1.1
                // and 3 epochs give MCI 36 and Irancell 39.
                costInfo.HamrahAvalCost =
                    ((smsCost + profitRatio) * epochCount);
                costInfo.IrancellCost = ((smsCost * iranCellRatio) + profitRatio) * epochCount;
                costInfo.RightelCost =
                    ((smsCost * rightelRatio) + profitRatio) * epochCount;
                return costInfo;
            }

        }

        /// <summary>
        /// Computes the cost of one text message to one recipient for each operator. It uses the
        /// route implied by the sender, the language of the text and its page count.
        /// </summary>
        public SendSmsCostInfo GetSendSmsCost(
            User user,
            string sender,
            string text,
            bool isSpecialBankContact = false, SMSSendMethod sendMehod = SMSSendMethod.All)
        {
            // Null text is priced as empty text, so the language and page helpers never receive
            // null.
            if (string.IsNullOrEmpty(text))
                text = string.Empty;

            string senderNumber = sender;
            SMSRoutes fastestOperatorRoute = CommonHelper.GetSmsRoute(senderNumber);

            // The temporary SIM alternative sender is priced on the TemporarySimCard route,
            // whatever route GetSmsRoute derived for it.
            if (sender == Helper.TemporarySimCardAlternative)
                fastestOperatorRoute = SMSRoutes.TemporarySimCard;

            SMSLang lang = CommonHelper.GetSmsLang(text);
            // The page count is taken from both the text and the sender.
            int pageCount = CommonHelper.GetSmsPageCount(text, sender);

            decimal tariffUnitPrice = this._userRepository.GetUserTariffUnitPrice(user.ID);
            decimal profitRatio = 40M / tariffUnitPrice;

            decimal smsCost = _tariffPriceRepository.GetSmsPrice(user, fastestOperatorRoute, lang, senderNumber, out decimal iranCellRatio, out decimal rightelRatio);
           
            SendSmsCostInfo costInfo = new SendSmsCostInfo();
            // Each operator cost is (base × ratio + profit) × pages, with MCI using a ratio of 1.
            // Example: base 10, profit 2, Irancell ratio 1.1 and 2 pages give MCI (10 + 2) × 2 =
            // 24 and Irancell (11 + 2) × 2 = 26.
            costInfo.HamrahAvalCost = ((smsCost + profitRatio) * pageCount);
            costInfo.IrancellCost = ((smsCost * iranCellRatio) + profitRatio) * pageCount;
            costInfo.RightelCost = ((smsCost * rightelRatio) + profitRatio) * pageCount;
              
            return costInfo;
        }

        /// <summary>
        /// Sums the costs of a like-to-like send, where each recipient gets its own content. Every
        /// message is priced from the same tariff for the sender's route.
        /// </summary>
        public SendSmsCostInfo GetSendSmsLikeToLikeCost(User user, string sender, string[] messageContents)
        {
            // Only the MCI and Irancell totals are built up here; this method never assigns
            // RightelCost.
            SendSmsCostInfo costInfo = new SendSmsCostInfo() { HamrahAvalCost = 0M, IrancellCost = 0M };

         
            SMSRoutes fastestOperatorRoute = CommonHelper.GetSmsRoute(sender);
            
            UserTariffPriceInfo tariffPriceInfo = _tariffPriceRepository.GetTariffPrice(user.ID, fastestOperatorRoute, sender);

            decimal iranCellRatio = tariffPriceInfo.IrancellRatio;
            foreach (var content in messageContents)
            {

                string text = string.IsNullOrEmpty(content) ? string.Empty : content;
                SMSLang lang = CommonHelper.GetSmsLang(text);
                int pageCount = CommonHelper.GetSmsPageCount(text, sender);

                // The mixed-language value All throws ArgumentException, and any value other than
                // FA or EN throws ArgumentOutOfRangeException, so one bad message fails the whole
                // total.
                decimal cost = lang switch
                {
                    SMSLang.All => throw new ArgumentException(),
                    SMSLang.FA => tariffPriceInfo.Fa,
                    SMSLang.EN => tariffPriceInfo.En,
                    _ => throw new ArgumentOutOfRangeException()
                };

                // Unlike GetSendSmsCost, there is no profit term: MCI adds price × pages and
                // Irancell adds that amount times the Irancell ratio. Example: FA price 10, 2
                // pages and ratio 1.2 add 20 and 24.
                costInfo.HamrahAvalCost += ((cost * pageCount) * 1);
                costInfo.IrancellCost += (cost * pageCount * iranCellRatio);
            }

            return costInfo;
        }



        /// <summary>
        /// Prices a BTS broadcast to one recipient on the IrancellBts route as price × pages ×
        /// Irancell ratio, with no profit term.
        /// </summary>
        public decimal GetIrancellBtsSendSmsCost(User user, string text)
        {
            if (string.IsNullOrEmpty(text))
                text = string.Empty;

            SMSLang lang = CommonHelper.GetSmsLang(text);
            
            // The page count is computed with "BTS" as the sender, and the price lookup receives a
            // null sender.
            int pageCount = CommonHelper.GetSmsPageCount(text, "BTS");
            decimal cost = _tariffPriceRepository.GetSmsPrice(user, SMSRoutes.IrancellBts, lang, null, out decimal iranCellRatio, out _);
            return cost * pageCount * iranCellRatio;

        }

        /// <summary>
        /// Checks the numbers of a bulk send and fills bulkSmsInfo.numbersInfo with counts and
        /// costs. Numbers are normalized, split into valid and invalid, deduplicated and stripped
        /// of the user's black list. When requested, numbers on the telecom black list are also
        /// removed, and the rest are priced for text or voice.
        /// </summary>
        public void CheckNumbers(User user, IEnumerable<string> numbers, BulkSmsInfo bulkSmsInfo,
            bool sendToTelecomBlackListFromSim,
            bool isSpecialBankContact = false)
        {
            NumbersInfo numbersInfo = new SMSPanel.Domain.Helpers.NumbersInfo();

            int mtnCount = 0, mciCount = 0, rightelCount = 0;

            // The user's black list arrives as one comma-joined string. Each entry is normalized
            // the same way as the input, so Except and Intersect compare like with like.
            IEnumerable<string> blackListNumbers = _specialListRepository.GetUserNumbers(user.ID,
               SpecialListType.BlackList, SpecialListNumberType.Normal).Split(',').Select(x => x.FixMobileNumberWithZeroPrefix());

            // Empty entries are dropped before anything is counted, so they appear in no total.
            List<string> mobileNumbers = numbers.Where(x => !string.IsNullOrEmpty(x)).Select((m) => { return m.FixMobileNumberWithZeroPrefix(); }).ToList();

            int total = mobileNumbers.Count;
            // A number is valid when GetOperatorType recognizes its operator; duplicates are still
            // present at this point.
            var validMobileNumbers = mobileNumbers.Where(x => CommonHelper.GetOperatorType(x) !=
                                                              OperatorType.Unknown).ToList();

            // Counts extra copies across all non-empty numbers, valid or not: A, A, A, B gives one
            // entry for A with Count 2, and B is left out.
            var repetitiveCounters = (
                    from s in mobileNumbers
                    group s by s
                    into grouped
                    select new { Value = grouped.Key, Count = grouped.Count() })
                    .Where(x => x.Count > 1).Select((x) => { return new { x.Value, Count = x.Count - 1 }; }).ToArray();


            // From here on the valid numbers are unique, so the operator counts below count each
            // number once.
            validMobileNumbers = validMobileNumbers.Distinct().ToList();

            List<string> final = new List<string>();
            List<string> finalWithRepititive = new List<string>();

            // The regex runs over the comma-joined valid numbers and keeps only the matched
            // mobile-number text. This list is built from the already deduplicated numbers.
            finalWithRepititive =
                    Regex.Matches(String.Join(",", validMobileNumbers), @"((\+989)|(989)|(00989)|(0989)|09|9)\d{9}")
                        .Cast<Match>().Select((m) => { return m.Value; }).ToList();





            // Except also removes duplicates and keeps the first-seen order.
            final = finalWithRepititive.Except(blackListNumbers).ToList();


            foreach (var validNumber in validMobileNumbers)
            {
                switch (CommonHelper.GetOperatorType(validNumber))
                {
                    case OperatorType.Mci: mciCount++;
                        break;
                    case OperatorType.Mtn: mtnCount++;
                        break;
                    case OperatorType.RighTel: rightelCount++;
                        break;
                }
            }
            // Intersect counts the distinct numbers that are both on the black list and in the
            // input, whether valid or not.
            int blackListCount = blackListNumbers.Intersect(mobileNumbers).Count();

            // Text sends handle the off-word suffix and the telecom black list; voice sends skip
            // both.
            if (!bulkSmsInfo.IsVoiceSms)
            {
                bool isServiceLine = _smsLineRepository.IsServiceLine(bulkSmsInfo.From);

                // offWords starts as the message text and picks up the fixed off-word suffix when
                // a branch below appends it; this text is what gets priced.
                string offWords = bulkSmsInfo.SMSContent;

                // The telecom black-list check runs only when it is requested and the sender is
                // not a service line, the temporary SIM card or the My30003190 route.
                if (
                        sendToTelecomBlackListFromSim
                        && !isServiceLine
                        && !bulkSmsInfo.From.Equals(SMSRoutes.TemporarySimCard.GetName())
                        && !bulkSmsInfo.From.Equals(SMSRoutes.My30003190.GetName(), StringComparison.InvariantCulture)
                    )
                {
                    // This call sits before the try, so a failed telecom check throws out of
                    // CheckNumbers rather than setting the cost to zero.
                    var targetTelecomBlackListNumbers = ExtractTelecomBlackListNumbers(user.ID, final);

                    try
                    {
                        // Users listed in UsersToNotaddOffWord get no suffix.
                        if (!Helper.UsersToNotaddOffWord.Contains(user.ID))
                        {
                            offWords += "\nلغو11";
                        }

                        // Numbers on the telecom black list are first priced from the temporary
                        // SIM card. If BlackListSenderNumber names another sender, that price is
                        // replaced by one for that sender.
                        numbersInfo.CostTelecomBlackList = GetGroupSendSmsCost(user, SMSRoutes.TemporarySimCard.GetName(), targetTelecomBlackListNumbers.ToArray(), offWords, isSpecialBankContact);

                        if (!bulkSmsInfo.BlackListSenderNumber.Equals(
                            SMSRoutes.TemporarySimCard.GetName()))
                        {
                            numbersInfo.CostTelecomBlackList = GetGroupSendSmsCost(user, bulkSmsInfo.BlackListSenderNumber, targetTelecomBlackListNumbers.ToArray(), offWords, isSpecialBankContact);

                        }
                        // After the black-list part is priced, offWords is replaced by what
                        // Helper.RemoveOffWords returns, before the main list is priced.
                        offWords = Helper.RemoveOffWords(offWords);
                    }
                    catch (Exception) { numbersInfo.CostTelecomBlackList = 0; }
                    // Numbers found on the telecom black list leave final, so they count only in
                    // FinalTelecomBlackList and are not priced again in Cost.
                    final = final.Except(targetTelecomBlackListNumbers).ToList();

                    numbersInfo.FinalTelecomBlackList = targetTelecomBlackListNumbers.Count;

                    bulkSmsInfo.TelecomBlackListNumbers = string.Join(",", targetTelecomBlackListNumbers);
                }
                else if (isServiceLine == true || bulkSmsInfo.From.Equals(SMSRoutes.TemporarySimCard.GetName())
                         || Helper.NeedToOffWordRoutes.Contains(CommonHelper.GetSmsRoute(bulkSmsInfo.From))
                         || bulkSmsInfo.From.Equals(SMSRoutes.My30003190.GetName(), StringComparison.InvariantCulture))
                {
                    // Service lines, the temporary SIM card, routes in NeedToOffWordRoutes and
                    // My30003190 also get the suffix, unless the user is exempt.
                    if (!Helper.UsersToNotaddOffWord.Contains(user.ID) && !Helper.UsersToNotaddOffWord.Contains(user.ID))
                    {
                        offWords += "\nلغو11";
                    }

                }


                // When the telecom check was requested, the sender is not a service line and its
                // route is in NeedToOffWordRoutes, the suffix is appended here as well for users
                // who are not exempt.
                if (sendToTelecomBlackListFromSim && Helper.NeedToOffWordRoutes.Contains(CommonHelper.GetSmsRoute(bulkSmsInfo.From)) && !isServiceLine == true && !Helper.UsersToNotaddOffWord.Contains(user.ID))
                {
                    offWords += "\nلغو11";
                }

                // The figures that include repeats are not computed in this method and are marked
                // with -1.
                numbersInfo.CostWithRepitive = -1;

                // The main cost prices only the numbers left in final, using the real sender and
                // the text with any suffix.
                numbersInfo.Cost = GetGroupSendSmsCost(user, bulkSmsInfo.From, final.ToArray(), offWords, isSpecialBankContact);

                numbersInfo.Total = total;
                numbersInfo.Repetitive = repetitiveCounters.Sum(x => x.Count);
                numbersInfo.True = mciCount + mtnCount + rightelCount;
                // Invalid numbers are found by subtraction: 10 inputs with 2 extra copies and 6
                // regex matches give 10 - 2 - 6 = 2.
                numbersInfo.False = mobileNumbers.Count - numbersInfo.Repetitive - finalWithRepititive.Count;
                numbersInfo.MciCount = mciCount;
                numbersInfo.MtnCount = mtnCount;
                numbersInfo.RightelCount = rightelCount;
                numbersInfo.InBlackList = blackListCount;
                numbersInfo.Final = final.Count;
                numbersInfo.FinalWithRepitive = -1;
                // The unit price comes from the same repository lookup that GetSendSmsCost uses
                // for the profit term.
                numbersInfo.TariffUnitPrice = this._userRepository.GetUserTariffUnitPrice(user.ID);
                bulkSmsInfo.numbersInfo = numbersInfo;

            }
            else
            {

                // The voice branch prices final, which here has had only the user's own black list
                // removed. It does not set InBlackList or TariffUnitPrice.
                int voiceDuration = 0;
                numbersInfo.CostWithRepitive = -1;
                numbersInfo.Cost = GetGroupSendVoiceSmsCost(user, final.ToArray(),
                    bulkSmsInfo.ConfirmedVoiceId, out voiceDuration);

                numbersInfo.Total = total;
                numbersInfo.Repetitive = repetitiveCounters.Sum(x => x.Count);
                numbersInfo.True = mciCount + mtnCount + rightelCount;
                numbersInfo.False = mobileNumbers.Count - numbersInfo.Repetitive - finalWithRepititive.Count;
                numbersInfo.MciCount = mciCount;
                numbersInfo.MtnCount = mtnCount;
                numbersInfo.RightelCount = rightelCount;
                numbersInfo.Final = final.Count;
                numbersInfo.FinalWithRepitive = -1;
                bulkSmsInfo.numbersInfo = numbersInfo;
                bulkSmsInfo.VoiceDuration = voiceDuration;
            }

        }

        /// <summary>
        /// Asks the telecom black-list service which of the numbers are blocked and returns those.
        /// The request uses the SLS credentials of the user's top parent.
        /// </summary>
        public List<string> ExtractTelecomBlackListNumbers(int userId, List<string> numbers)
        {
            int topParentId = _userRepository.GetTopParent(userId);
            SmsOperatorSetting setting = new SmsOperatorSetting()
            {
                SlsSetting = _settingRepository.GetSlsSetting(topParentId, fromCache: true)
            };
            List<string> targetNumbers = new List<string>();

            // Numbers go out in batches of 2000: 4500 numbers make calls with 2000, 2000 and 500,
            // and the loop ends when the next batch is empty.
            List<string> splitNumbers = numbers.Take(2000).ToList();


            int startIndex = 0;
            while (splitNumbers.Any())
            {
                int resultCode;
                string resultMessage;
                BlackListCheckResponseModel result = BlackListCheckService.Check(
                    setting.SlsSetting.UserId,
                    setting.SlsSetting.Password, splitNumbers,
                    out resultCode,
                    out resultMessage
                );
                // Any non-zero result code throws with a fixed message, and numbers already found
                // in earlier batches are lost with it.
                if (resultCode != 0)
                {
                    throw new Exception("در حال حاضر ارسال به لیست سیاه مخابرات ممکن نمی باشد");
                }

                // Only entries flagged IsInBlackList are kept. Their Numbers value is taken as the
                // service returns it, not from the input list.
                List<string> numberOfBlackList = result.ResponseElement.Where(x => x.IsInBlackList).Select(x => x.Numbers).ToList();
                if (numberOfBlackList.Any())
                {
                    targetNumbers.AddRange(numberOfBlackList);
                }

                startIndex += 2000;
                splitNumbers = numbers.Skip(startIndex).Take(2000).ToList();
            }

            return targetNumbers;


        }

        //اگر ارسال تکراری از جیسون باشد باید تکراری ها حذف از حذف نشوند
        public IEnumerable<string> RemoveBlackListAndManageRepetitive(int userId, IEnumerable<string> inputs, bool sendRepetitive)
        {
            // The inputs are materialized once, so the returned query does not enumerate them
            // again.
            string[] numbers = inputs.ToArray();

            // Unlike in CheckNumbers, black-list entries are not normalized here, so a number
            // matches only if it is written the same way.
            IEnumerable<string> blackListNumbers = _specialListRepository.GetUserNumbers(userId,
                SpecialListType.BlackList, SpecialListNumberType.Normal).Split(',');

            if (sendRepetitive)
            {
                // Duplicates and input order are kept, and only black-listed numbers are dropped.
                // The result is a deferred query over the array.
                return numbers.Where(x => !blackListNumbers.Contains(x));
            }
            else
            {
                // Except already yields each number once, so Distinct does not change the result.
                return numbers.Except(blackListNumbers).Distinct();
            }
        }

        /// <summary>
        /// Refunds the creator for messages of this inbox record that were unreachable on one of
        /// the listed routes, and returns how many numbers were refunded. Any other case returns 0
        /// with no transaction.
        /// </summary>
        public int DoRefundFaildSmsCost(SMSInOutBox smsInOutBox)
        {
            int faildCount = 0;
            decimal cost = default(decimal);

            //اگر نوع ارسال از سیم کارت موقت باشد بابت آن چیزی کم نمی شود
            if (smsInOutBox.From == Helper.TemporarySimCardAlternative)
                return 0;

            SMSRoutes fastestRoute = CommonHelper.GetSmsRoute(smsInOutBox.From);
            // A record with no refund type is treated as None, so it falls to the default case and
            // returns 0.
            TariffPriceRefundCostType refundCostType = smsInOutBox.RefundCostType ?? TariffPriceRefundCostType.None;

            switch (refundCostType)
            {
                case TariffPriceRefundCostType.UnReachable:
                    switch (fastestRoute)
                    {
                        case SMSRoutes.First:
                        case SMSRoutes.ThirtyThousand:
                        case SMSRoutes.Second:
                        case SMSRoutes.My3h3:
                        case SMSRoutes.My3h3Packages:
                        case SMSRoutes.RightelSimCard:
                        case SMSRoutes.WebServiceRightel:
                        case SMSRoutes.BabiloService:
                            // The blocked-detail count is read from the repository for this
                            // record, refund type and route; only the routes listed here can be
                            // refunded.
                            faildCount = this._smsInOutBoxRepository.GetBlockedDetailsCount(smsInOutBox.ID, refundCostType, fastestRoute);
                            break;
                        case SMSRoutes.TemporarySimCard:
                        case SMSRoutes.My30003190:
                            return 0;
                        default:
                            //اگر ارسال تلگرامی بود که شماره وجود نداشت
                            return 0;
                    }
                    break;
                default:
                    return 0;


            }



            // Nothing is posted when the count is 0, even on a refundable route.
            if (faildCount > 0)
            {
                switch (fastestRoute)
                {
                    case SMSRoutes.First:
                    case SMSRoutes.ThirtyThousand:
                    case SMSRoutes.Second:
                    case SMSRoutes.My3h3:
                    case SMSRoutes.My3h3Packages:
                    case SMSRoutes.RightelSimCard:
                    case SMSRoutes.TemporarySimCard:
                    case SMSRoutes.WebServiceRightel:
                    case SMSRoutes.BabiloService:
                        cost = this._smsInOutBoxRepository.GetBlockedDetailsCost(smsInOutBox.ID, refundCostType, fastestRoute);
                        break;
                }

                string sendMethod = smsInOutBox.SendMethod.GetDescription();
                string firstBlockedNumber = string.Empty;
                // The message names the single blocked number when exactly one was found, and
                // gives the count otherwise.
                if (faildCount == 1)
                {
                    firstBlockedNumber =
                      this._smsInOutBoxRepository.GetBlockedDetailsFirstNumber(smsInOutBox.ID, refundCostType, fastestRoute);
                }
                string transactionMessage;
                transactionMessage = faildCount > 1 ? string.Format("بازگشت اعتبار بابت ارسال پیامک {0} به شمارهای مسدود شده، {1} شماره از پیام ارسالی با کد پیگیری {2}", sendMethod, faildCount, smsInOutBox.ID) :
                    string.Format("بازگشت اعتبار بابت ارسال پیامک {0} به شماره مسدود شده {1} از پیام ارسالی با کد پیگیری {2}", sendMethod, firstBlockedNumber, smsInOutBox.ID);
                if (refundCostType == TariffPriceRefundCostType.UnReachable)
                {
                    transactionMessage += "*دلیوربیس";
                }

                // The refund goes to the user who created the record, with type RefundUnDelivered
                // and the cost summed by the repository.
                User creator = _userRepository.GetByID(smsInOutBox.Users_ID_Creator);

                this._transactionRepository.DoRefundSmsCost(creator, smsInOutBox.ID, TransactionType.RefundUnDelivered, cost, transactionMessage, string.Empty);
                return faildCount;
            }

            return faildCount;
        }

        /// <summary>
        /// Follows the same refund flow as DoRefundFaildSmsCost for corresponding and intelligent
        /// sends, keyed by entityId and credited to creatorId. Its route list differs, and the
        /// temporary SIM card route can be refunded here.
        /// </summary>
        public int DoRefundFaildManyToManySmsCost(EntityType entityType, int entityId, int creatorId,
            TariffPriceRefundCostType refundCostType,
            string senderNumber)
        {
            int faildCount = 0;
            decimal cost = default(decimal);
            SMSRoutes fastestRoute = CommonHelper.GetSmsRoute(senderNumber);

            switch (refundCostType)
            {
                case TariffPriceRefundCostType.UnReachable:
                    switch (fastestRoute)
                    {
                        case SMSRoutes.First:
                        case SMSRoutes.ThirtyThousand:
                        case SMSRoutes.Second:
                        case SMSRoutes.RightelSimCard:
                        case SMSRoutes.TemporarySimCard:
                        case SMSRoutes.WebServiceRightel:
                            // Entity types other than these two leave the count at 0, so no refund
                            // is made.
                            if (entityType == EntityType.CorrespondingSend)
                                faildCount = this._correspondingSendRepository.GetBlockedDetailsCount(entityId,
                                                refundCostType, fastestRoute);
                            else if (entityType == EntityType.IntelligentSend)
                                faildCount = this._intelligentSendRepository.GetBlockedDetailsCount(entityId,
                                    refundCostType, fastestRoute);
                            break;
                        default:
                            //اگر ارسال تلگرامی بود که شماره وجود نداشت
                            return 0;
                    }
                    break;
                default:
                    return 0;


            }


            if (faildCount > 0)
            {
                string sendMethod = entityType.GetDescription();
              
                // The message always uses the plural wording with the count, whatever the count
                // is.
                string transactionMessage = string.Format("بازگشت اعتبار بابت {0} به شمارهای مسدود شده، {1} شماره از پیام ارسالی با کد پیگیری {2}", sendMethod, faildCount, entityId);
                switch (fastestRoute)
                {
                    case SMSRoutes.First:
                    case SMSRoutes.ThirtyThousand:
                    case SMSRoutes.Second:
                    case SMSRoutes.RightelSimCard:
                    case SMSRoutes.TemporarySimCard:
                    case SMSRoutes.WebServiceRightel:
                        if (entityType == EntityType.CorrespondingSend)
                            cost = this._correspondingSendRepository.GetBlockedDetailsCost(entityId, refundCostType,
                                fastestRoute);

                        else if (entityType == EntityType.IntelligentSend)
                            cost = this._intelligentSendRepository.GetBlockedDetailsCost(entityId, refundCostType,
                                fastestRoute);
                        break;
                }

                // One transaction posts the whole refund, and the returned count gives the number
                // of refunded numbers.
                this._transactionRepository.DoRefundManyToManySmsCost(creatorId, entityType, entityId, TransactionType.RefundUnDelivered, cost, transactionMessage, string.Empty);
            }

            return faildCount;
        }
        #endregion
    }
}

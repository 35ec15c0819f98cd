/*
 * Handles an incoming message that carries a remote command, sent from a mobile to one of the
 * panel's numbers. Callers can test the text with IsCommand, then build an instance with the
 * sender, the receiving number and the text, and call Manage. Manage finds the user who owns the
 * line, parses the '@'-separated command, runs the matching handler, and then records the text in
 * that user's inbox. Most handlers answer by sending an SMS from the receiving number back to the
 * sender through SmsInOutBoxService.
 */
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Entities;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Helpers;
using SMSPanel.Domain.Models;
using SMSPanel.Service.Abstract;
using SMSPanel.Common;
using System;
using System.Linq;
using System.Text;
using static SMSPanel.Common.Extensions.EnumExtensionMethods;
using static SMSPanel.Common.Extensions.StringExtensionMethods;
using static SMSPanel.Common.Extensions.ThousandSeparatorExtensionMethods;
using SMSPanel.Common.Extensions;

namespace SMSPanel.Service.Concrete
{
    public class ManageSmsCommand : IDisposable
    {
        #region ctor
        public ManageSmsCommand(IUserLineRepository userLineRepository, ISmsInOutBoxRepository smsInOutBoxRepository, IUserRepository userRepositoriy, ISmsInOutBoxService smsInOutBoxService, ITransactionRepository transactionRepository, string mobile, string number, string receiveText, ISettingRepository settingRepository, ISettingValueRepository settingValueRepository)
        {
            UserLineRepository = userLineRepository;
            SmsInOutBoxRepository = smsInOutBoxRepository;
            UserRepositoriy = userRepositoriy;
            SmsInOutBoxService = smsInOutBoxService;
            Mobile = mobile;
            Number = number;
            ReceiveText = receiveText;
            TransactionRepository = transactionRepository;
            SettingValueRepository = settingValueRepository;
            SettingRepository = settingRepository;
        }
        #endregion

        #region Properties

        private ISettingRepository SettingRepository { get; }
        private ISettingValueRepository SettingValueRepository { get; }
        private IUserLineRepository UserLineRepository { get; }
        private ISmsInOutBoxRepository SmsInOutBoxRepository { get; }
        private IUserRepository UserRepositoriy { get; }
        private ISmsInOutBoxService SmsInOutBoxService { get; }
        private ITransactionRepository TransactionRepository { get; }
        private string Mobile { get; }
        private string Number { get; }
        private string ReceiveText { get; }
        #endregion

        #region Methods

        /// <summary>
        /// Follows the standard dispose pattern. Dispose(bool) holds no cleanup, so disposing only
        /// suppresses finalization.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public static bool IsCommand(string receiveText)
        {
            return receiveText.ToLower().Trim().StartsWith("@" + RemoteCommandType.Send.GetName().ToLower()) ||
                   receiveText.ToLower().Trim().StartsWith("@" + RemoteCommandType.Credit.GetName().ToLower()) ||
                   receiveText.ToLower().Trim().StartsWith("@" + RemoteCommandType.InboxCount.GetName().ToLower()) ||
                   receiveText.ToLower().Trim().StartsWith("@" + RemoteCommandType.OutboxCount.GetName().ToLower()) ||
                   receiveText.ToLower().Trim().StartsWith("@" + RemoteCommandType.Inquiry.GetName().ToLower()) ||
                   receiveText.ToLower().Trim().StartsWith("@" + RemoteCommandType.Charge.GetName().ToLower()) ||
                   receiveText.ToLower().Trim().StartsWith("@" + RemoteCommandType.LoginIp.GetName().ToLower()) ||
                   receiveText.ToLower().Trim().StartsWith("@" + RemoteCommandType.ConfirmAll.GetName().ToLower());
        }

        public void Manage()
        {
            // With no owner for this mobile and number pair, the method returns before anything is
            // stored or sent.
            int? userId = UserLineRepository.GetLineOwnerByNumber(mobile: Mobile, number: Number);
            if (userId == null) return;

            // For '@send@NUMBER@hello' the split yields four parts: an empty string, the command,
            // the target and the body. Text with further '@' signs produces more parts, and each
            // branch uses only the indices it reads.
            var values = ReceiveText.Trim().Split('@').ToArray();

            var user = UserRepositoriy.GetByID(id: userId.Value);
            var cmd = values.Length > 1 ? values[1].ToLower().Trim() : string.Empty;
            // Each branch checks the part count it needs. A command with too few parts, or a
            // Charge amount that is not a number, falls through and no handler runs.
            if (cmd.Equals(RemoteCommandType.Send.GetName().ToLower()) && values.Length > 3) SendSms(toNumber: values[2], content: values[3], user: user);
            else if (cmd.Equals(RemoteCommandType.Credit.GetName().ToLower())) GetCredit(user: user);
            else if (cmd.Equals(RemoteCommandType.InboxCount.GetName().ToLower())) GetInboxSummary(user: user);
            else if (cmd.Equals(RemoteCommandType.OutboxCount.GetName().ToLower())) GetOutboxSummary(user: user);
            else if (cmd.Equals(RemoteCommandType.Inquiry.GetName().ToLower())) InquiryNumber(values: values, user: user);
            else if (cmd.Equals(RemoteCommandType.Charge.GetName().ToLower()) && values.Length > 3 && decimal.TryParse(values[3], out decimal smsCount)) Charge(username: values[2], smsCount: smsCount, parentUser: user);
            else if (cmd.Equals(RemoteCommandType.LoginIp.GetName().ToLower()) && values.Length > 2) AddIp(ip: values[2], user: user);
            else if (cmd.Equals(RemoteCommandType.ConfirmAll.GetName().ToLower())) ConfirmAll(query: values.Length > 2 ? values[2] : null, user: user);
            // Runs after any branch and also when none matched, so every message from a line owner
            // lands in the inbox.
            SmsInOutBoxRepository.SmsInBoxInsert(userId: userId.Value, folderId: null, receiveText: ReceiveText, fromNumber: Mobile, toNumber: Number, description: null);
        }

        /// <summary>
        /// Acts only when the user is one of two fixed IDs and the sender, normalized to a
        /// zero-prefixed mobile, is one of two fixed numbers. The IP is then written both as the
        /// user's UserValidLoginIp setting and as a valid-IP entry.
        /// </summary>
        private void AddIp(string ip, User user)
        {
            if (user.ID != 2191 && user.ID != 2201)
                return;

            if (FixMobileNumberWithZeroPrefix(Mobile) != "09120000001" && FixMobileNumberWithZeroPrefix(Mobile) != "09120000002")
                return;

            SettingValueRepository.AddOrUpdate(userId: user.ID, section: "Public",
                key: "UserValidLoginIp", value: ip);

            SettingRepository.InsertUserValidIp(userId: user.ID, ips: ip);
        }
        /// <summary>
        /// Sends content to toNumber from the receiving number on the user's account. Null parts
        /// become empty strings, and any error message from the send is discarded.
        /// </summary>
        private void SendSms(string toNumber, string content, User user)
        {
            var msg = content ?? string.Empty;
            var to = toNumber ?? string.Empty;
            var info = new QuickSmsInfo
            {
                User = user,
                From = Number,
                To = to,
                Flash = false,
                Content = msg,
                SmsRoute = CommonHelper.GetSmsRoute(msg),
                SmsParts = Helper.ParseSms(msg, Number),
                Ip = string.Empty
            };
            SmsInOutBoxService.DoSimpleSendSms(quickSmsInfo: info, sendMethod: SMSSendMethod.RemoteCommand, errorMessage: out _);
        }
        private void GetCredit(User user)
        {
            decimal userCredit = UserRepositoriy.GetUserCredit(userId: user.ID);
            // Credit is floored before formatting, so 1234.7 is shown as 1234 with thousand
            // separators.
            string msg = $"اعتبار شما : {Math.Floor(userCredit).ToThousandSeparated()} پيامك مي باشد";
            string to = Mobile;
            var info = new QuickSmsInfo
            {
                User = user,
                From = Number,
                To = to,
                Flash = false,
                Content = msg,
                SmsRoute = CommonHelper.GetSmsRoute(msg),
                SmsParts = Helper.ParseSms(msg, Number),
                Ip = string.Empty
            };
            SmsInOutBoxService.DoSimpleSendSms(quickSmsInfo: info, sendMethod: SMSSendMethod.RemoteCommand, errorMessage: out _);
        }
        private void GetInboxSummary(User user)
        {
            SmsInOutBoxRepository.GetSmsCommandInboxInfo(userId: user.ID,
                readedCount: out int readInboxCount, unreadedCount: out int unreadInboxCount);
            StringBuilder result = new();
            string unreadMessage = $"پيامك هاي خوانده نشده :{unreadInboxCount}";
            string readMessage = $"پيامك هاي خوانده شده :{readInboxCount}";
            // The unread count comes first and the read count second, each on its own line.
            result.AppendLine(unreadMessage).AppendLine(readMessage);
            string msg = result.ToString();
            string to = Mobile;
            var info = new QuickSmsInfo
            {
                User = user,
                From = Number,
                To = to,
                Flash = false,
                Content = msg,
                SmsRoute = CommonHelper.GetSmsRoute(msg),
                SmsParts = Helper.ParseSms(msg, Number),
                Ip = string.Empty
            };
            SmsInOutBoxService.DoSimpleSendSms(quickSmsInfo: info, sendMethod: SMSSendMethod.RemoteCommand, errorMessage: out _);
        }
        private void GetOutboxSummary(User user)
        {
            // foundRows holds today's total sent count as the repository reports it.
            SmsInOutBoxRepository.GetSmsCommandOutboxInfo(userId: user.ID, todayTotalSentCount: out int foundRows);
            string tooday = $"تعدا پيامك هاي ارسال امروز :{foundRows}";
            StringBuilder result = new();
            result.AppendLine(tooday);
            string msg = result.ToString();
            string to = Mobile;
            var info = new QuickSmsInfo
            {
                User = user,
                From = Number,
                To = to,
                Flash = false,
                Content = msg,
                SmsRoute = CommonHelper.GetSmsRoute(msg),
                SmsParts = Helper.ParseSms(msg, Number),
                Ip = string.Empty
            };
            SmsInOutBoxService.DoSimpleSendSms(quickSmsInfo: info, sendMethod: SMSSendMethod.RemoteCommand, errorMessage: out _);
        }
        private static void InquiryNumber(string[] values, User user)
        {
        }
        private void Charge(string username, decimal smsCount, User parentUser)
        {
            // Credit here comes from TransactionRepository, unlike GetCredit, which asks
            // UserRepositoriy.
            var parentUserCredit = TransactionRepository.GetUserCredit(parentUser.ID);

            if (parentUserCredit >= smsCount)
            {
                UserRepositoriy.GetByUserName(username, true);
                return;
            }

            // Reached only when the parent's credit is below smsCount, since equal credit counts
            // as enough. The reply tells the sender the balance is not sufficient.
            string errMsg = "موجودی شما کافی نمی باشد.";
            string to = Mobile;

            var info = new QuickSmsInfo
            {
                User = parentUser,
                From = Number,
                To = to,
                Flash = false,
                Content = errMsg,
                SmsRoute = CommonHelper.GetSmsRoute(errMsg),
                SmsParts = Helper.ParseSms(errMsg, Number),
                Ip = string.Empty
            };
            SmsInOutBoxService.DoSimpleSendSms(quickSmsInfo: info, sendMethod: SMSSendMethod.RemoteCommand, errorMessage: out _);
        }
        private void ConfirmAll(string query, User user)
        {
            // A missing query is passed as an empty string. The reply text reports whether the
            // repository said the confirmation succeeded.
            bool isSuccess = SmsInOutBoxRepository.DoSmsCommandConfirmAll(userId: user.ID, query: query ?? string.Empty);

            var to = Mobile;
            var message = isSuccess ? "پیام های منتظر تایید تایید شدند." : "بروز مشکل در تائید پیام ها";

            var info = new QuickSmsInfo
            {
                User = user,
                From = Number,
                To = to,
                Flash = false,
                Content = message,
                SmsRoute = CommonHelper.GetSmsRoute(message),
                SmsParts = Helper.ParseSms(message, Number),
                Ip = string.Empty
            };
            SmsInOutBoxService.DoSimpleSendSms(quickSmsInfo: info, sendMethod: SMSSendMethod.RemoteCommand, errorMessage: out _);
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        #endregion
    }
}

/*
 * Applies insert and update rules to an SMSInOutBox and changes the passed object in place. Both
 * paths read two user id lists from Users_WhoHasPriorityAndAutomaticConfirmInSend on every call:
 * users with a sender order and users with auto-confirm. The insert path normalizes the content,
 * fills a default SIM card provider, and sets the send order and status. The update path moves a
 * message to Pending when SimCard or News content that contains an IP or URL comes from a user
 * without auto-confirm.
 */
using Dapper;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Models;
using System;
using System.Configuration;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;

namespace SMSPanel.Domain.Helpers
{
    public class SMSInOutBoxTriggers
    {
        private static readonly string connectionString = ConfigurationManager.ConnectionStrings["SmsPanelContext"].ConnectionString;

        /// <summary>
        /// These are the statuses that a SimCard message moves out of, to Pending, on insert.
        /// </summary>
        private static SMSStatus[] SmsStatus = new[] {SMSStatus.None, SMSStatus.Sending, SMSStatus.WaitForSend};
        
        private static SMSSendMethod[] SmsSendMethod = new[] {SMSSendMethod.Quick, SMSSendMethod.Test, SMSSendMethod.Regional, SMSSendMethod.Group, SMSSendMethod.WebService };

        public static bool AfterInsertTriggerExecuted(SMSInOutBox smsInOutBox)
        {
            try
            {
                // OTP and system messages return true before any field is changed.
                if(smsInOutBox.SendMethod == SMSSendMethod.WebServiceOTP || smsInOutBox.SendMethod == SMSSendMethod.SystemSms)
                {
                    return true;
                }
                #region Manage Send Order And SMS Status                

                (int[] sendOrderUsedIds, int[] sendStatusUsedIds) = GetUsersId();
                smsInOutBox.Content = smsInOutBox.Content.Trim().Replace("\r", "");
                smsInOutBox.SimCardSmsProvider = smsInOutBox.From == "SimCard" && !smsInOutBox.SimCardSmsProvider.HasValue ? SimCardSmsProvider.ArianTell : smsInOutBox.SimCardSmsProvider;

                // Only membership in the list matters. A listed user gets the fixed send order
                // -99999999, and other users keep their own send order.
                smsInOutBox.SendOrder = sendOrderUsedIds.Contains(smsInOutBox.Users_ID_Creator) ? -99999999 : smsInOutBox.SendOrder;
                smsInOutBox.Status = (sendStatusUsedIds.Contains(smsInOutBox.Users_ID_Creator) ? SMSStatus.WaitForSend : SMSStatus.Sending);
                // The line above always sets Sending or WaitForSend, and both are in SmsStatus. So
                // every SimCard message not sent by CodeReader ends as Pending. For example, an
                // auto-confirmed user's Quick SimCard message goes to WaitForSend and then to
                // Pending.
                smsInOutBox.Status = smsInOutBox.From == "SimCard" && SmsStatus.Contains(smsInOutBox.Status) && smsInOutBox.SendMethod != SMSSendMethod.CodeReader ? SMSStatus.Pending : smsInOutBox.Status;
                #endregion
                return true;
            }
            catch (Exception)
            {
                // Any exception, such as one from null Content, yields false. Fields changed
                // before the failure stay changed.
                return false;
            }

        }

        public static bool AfterUpdateTriggerExecuted(SMSInOutBox smsInOutBox)
        {
            if (CanExecutedUpdateTrigger(smsInOutBox.Status, smsInOutBox.Users_ID_Creator, smsInOutBox.SendMethod, smsInOutBox.Content, smsInOutBox.From))
            {
                smsInOutBox.Status = SMSStatus.Pending;
            }
            // This method returns true in every case; only Status can change.
            return true;
        }

        public static bool CanExecutedUpdateTrigger(SMSStatus status, int userIdCreator, SMSSendMethod sendMethod, string content, string from)
        {

            // The first pattern matches four dotted octets from 0 to 255. The second matches a
            // host with a lowercase top-level part of at least two letters, so "see example.com"
            // matches. A null content makes IsMatch throw.
            var hasUrlOrIP = Regex.IsMatch(content, @"((25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)(\.|$|\s)){4}") || Regex.IsMatch(content, @"(?:(?:https?|ftp):\/\/)?(?:\S+(?::\S*)?@)?(?:(?:(?:[a-z0-9]-*)*[a-z0-9]+)(?:\.(?:[a-z0-9]-*)*[a-z0-9]+)*(?:\.(?:[a-z]{2,}))\.?)(?::\d{2,5})?(?:[/?#]\S*)?");
            (int[] sendOrderUsedIds, int[] sendStatusUsedIds) = GetUsersId();
            // Every condition must hold. Messages from auto-confirmed users, or sent by methods
            // outside SmsSendMethod, never switch to Pending.
            if ((status == SMSStatus.Sending || status == SMSStatus.WaitForSend) && !sendStatusUsedIds.Contains(userIdCreator) && SmsSendMethod.Contains(sendMethod) && (from == "SimCard" || from  == "News") && hasUrlOrIP)
            {
                return true;
            }
            return false;
        }

        private static (int[] SendOrderUsedIds, int[] SendStatusUsedIds) GetUsersId()
        {
            // The nolock hint reads the table without waiting for locks held by other
            // transactions.
            var sql = @"select u.UserId, u.SenderOrder, u.AutoConfirm from Users_WhoHasPriorityAndAutomaticConfirmInSend u with(nolock) ";
            using (var cn = new SqlConnection(connectionString))
            {
                var users = cn.Query<UserPriorityAndAutomaticConfirmDataModel>(sql);
                // Only whether SenderOrder or AutoConfirm is non-null matters, not its value.
                // Dapper buffers the rows by default, so the two passes do not query twice.
                return
                (users.Where(r => r.SenderOrder.HasValue).Select(s => s.UserId).ToArray(),
                users.Where(r => r.AutoConfirm.HasValue).Select(s => s.UserId).ToArray());
            }
        }
    }
}

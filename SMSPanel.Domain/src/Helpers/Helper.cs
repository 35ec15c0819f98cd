using SMSPanel.Common;
using SMSPanel.Domain.Models;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using SMSRoutes = SMSPanel.Common.Enums.SMSRoutes;
using SubEntityType = SMSPanel.Domain.Enums.SubEntityType;

namespace SMSPanel.Domain.Helpers
{
    /// <summary>
    /// Shared helpers of both libraries: configuration reads (connection, carrier accounts and
    /// gateway addresses, id lists), the settings caches that EFSettingRepository fills, the text and
    /// number rules of a send (Helper.Text.cs), carrier delivery status reads and their mapping to the
    /// Domain delivery enums (Helper.SmsStatus.cs) and mail (Helper.Mail.cs).
    /// Configured values come from appSettings under the member's own name; list values are separated
    /// by commas, semicolons or white space.
    /// </summary>
    public static partial class Helper
    {
        #region Database

        /// <summary>
        /// A new, closed connection on the SmsPanelContext connection string; the caller disposes it,
        /// and Dapper opens it when it runs a command.
        /// </summary>
        public static SqlConnection GetSmsPanelSqlDbConnection()
        {
            return new SqlConnection(ConfigurationManager.ConnectionStrings["SmsPanelContext"].ConnectionString);
        }

        /// <summary>
        /// Command timeout in seconds for the Dapper calls, from appSettings "SqlCommandTimeout"; when
        /// it is missing or not a number, SqlCommand's own default of 30 seconds.
        /// </summary>
        public static int SqlCommandTimeout
        {
            get
            {
                int timeout;
                return int.TryParse(AppSetting("SqlCommandTimeout"), out timeout) && timeout >= 0 ? timeout : 30;
            }
        }

        /// <summary>
        /// Current credit of a user, as dbo.uspTransactions_GetUserCredit returns it in its output
        /// parameter (the same procedure EFTransactionRepository.GetUserCredit calls).
        /// </summary>
        public static decimal GetUserCredit(int userId)
        {
            using (var cn = GetSmsPanelSqlDbConnection())
            {
                using (var cmd = new SqlCommand
                {
                    Connection = cn,
                    CommandType = CommandType.StoredProcedure,
                    CommandText = "dbo.uspTransactions_GetUserCredit",
                    CommandTimeout = SqlCommandTimeout
                })
                {
                    cmd.Parameters.Add(new SqlParameter { ParameterName = "userId", Value = userId });
                    var paramResult = new SqlParameter
                    {
                        ParameterName = "result",
                        SqlDbType = SqlDbType.Decimal,
                        Precision = 19,
                        Scale = 4,
                        Value = DBNull.Value,
                        Direction = ParameterDirection.Output
                    };
                    cmd.Parameters.Add(paramResult);
                    cn.Open();
                    cmd.ExecuteNonQuery();
                    // A NULL output means the user has no transactions yet, so no credit.
                    return paramResult.Value == DBNull.Value ? 0M : (decimal)paramResult.Value;
                }
            }
        }

        #endregion

        #region Logging and request

        /// <summary>
        /// Writes the exception, its inner messages and stack trace to the application log.
        /// </summary>
        public static void LogException(Exception ex)
        {
            if (ex == null)
            {
                return;
            }

            QuickLog.Log(nameof(LogException), QuickLog.GetExceptionErrorMessage(ex) + Environment.NewLine + ex.StackTrace);
        }

        /// <summary>
        /// Host name of the current web request (as the Domains table stores it); outside a request,
        /// appSettings "DomainUrl".
        /// </summary>
        public static string GetDomainUrl()
        {
            var context = HttpContext.Current;
            if (context != null)
            {
                try
                {
                    return context.Request.Url.Host;
                }
                catch (HttpException)
                {
                    // No request in this context (application start); fall back to configuration.
                }
            }

            return AppSetting("DomainUrl");
        }

        #endregion

        #region Carrier accounts and gateway addresses

        /// <summary>
        /// Address of the WebOne SIM-card (GSM) gateway API.
        /// </summary>
        public static string WebOneSimcardApiUrl => AppSetting(nameof(WebOneSimcardApiUrl));

        /// <summary>
        /// Address of the Zallazo SIM-card gateway API.
        /// </summary>
        public static string ZallazoSimcardApiUrl => AppSetting(nameof(ZallazoSimcardApiUrl));

        /// <summary>
        /// Address of the ElvaTec SIM-card gateway API.
        /// </summary>
        public static string ElvaTecSimcardApiUrl => AppSetting(nameof(ElvaTecSimcardApiUrl));

        /// <summary>
        /// Address of the ArianTell API that GetArianTellSmsStatus asks.
        /// </summary>
        private static string ArianTellApiUrl => AppSetting(nameof(ArianTellApiUrl));

        public static string PMeliUser => AppSetting(nameof(PMeliUser));

        public static string PMeliPassword => AppSetting(nameof(PMeliPassword));

        public static string ArianTellUser => AppSetting(nameof(ArianTellUser));

        public static string ArianTellPassword => AppSetting(nameof(ArianTellPassword));

        public static string CandooUsername => AppSetting(nameof(CandooUsername));

        public static string CandooPassword => AppSetting(nameof(CandooPassword));

        /// <summary>
        /// The second (C2, VIP) Candoo account.
        /// </summary>
        public static string CandooVipUsername => AppSetting(nameof(CandooVipUsername));

        public static string CandooVipPassword => AppSetting(nameof(CandooVipPassword));

        /// <summary>
        /// Service id and token that the Rahyab web service asks with every call.
        /// </summary>
        private static string RahyabServiceId => AppSetting(nameof(RahyabServiceId));

        private static string RahyabServiceToken => AppSetting(nameof(RahyabServiceToken));

        /// <summary>
        /// The sender that stands in for a temporary SIM card; a send from it takes the
        /// TemporarySimCard route.
        /// </summary>
        public static string TemporarySimCardAlternative => AppSetting(nameof(TemporarySimCardAlternative));

        /// <summary>
        /// The RefId that marks the debtors' guaranteed messages, which are not asked of the carrier
        /// and not refunded.
        /// </summary>
        public static string BedehkaranGuaranteedMessageRefId => AppSetting(nameof(BedehkaranGuaranteedMessageRefId));

        #endregion

        #region Id lists

        /// <summary>
        /// Users who may not send to more than 40000 numbers at once.
        /// </summary>
        public static IEnumerable<int> UserIdsWithNoBulkSendPermission => IntList(nameof(UserIdsWithNoBulkSendPermission));

        /// <summary>
        /// Users whose messages get no opt-out footer.
        /// </summary>
        public static IEnumerable<int> UsersToNotaddOffWord => IntList(nameof(UsersToNotaddOffWord));

        /// <summary>
        /// Mobile numbers of the system administrators, for the admin notices.
        /// </summary>
        public static IEnumerable<string> SystemAdminPhoneNumbers => StringList(nameof(SystemAdminPhoneNumbers));

        /// <summary>
        /// Mobile numbers of the account managers who watch special users.
        /// </summary>
        public static IEnumerable<string> SpecialUserMonitoring_Accmgrs => StringList(nameof(SpecialUserMonitoring_Accmgrs));

        /// <summary>
        /// System sender numbers (those written with a star in the panel) whose simple sends go to
        /// the cellphone gateway even on a dedicated line.
        /// </summary>
        public static IEnumerable<string> SystemSenderNumbersContainStar => StringList(nameof(SystemSenderNumbersContainStar));

        /// <summary>
        /// Routes whose messages must carry the opt-out footer; names of SMSRoutes members.
        /// </summary>
        public static IEnumerable<SMSRoutes> NeedToOffWordRoutes => EnumList<SMSRoutes>(nameof(NeedToOffWordRoutes));

        /// <summary>
        /// Sub-entities a reseller may not pass on to its sub-users; names or numbers of
        /// SubEntityType members.
        /// </summary>
        public static IEnumerable<SubEntityType> ResellerNotAllowedEntityIdsToSubUsers => EnumList<SubEntityType>(nameof(ResellerNotAllowedEntityIdsToSubUsers));

        #endregion

        #region Settings caches

        // EFSettingRepository fills these: the Sysavik* fields hold the settings of account 2191,
        // the Taldevia* fields those of account 2201, and SendSmsGlobalSetting and
        // DeliveryReportSetting the last settings read for any user. Null means not read yet.

        public static AdminPanelSetting SysavikAdminPanelSetting;
        public static AdminPanelSetting TaldeviaAdminPanelSetting;

        public static SlsSetting SysavikSlsSetting;
        public static SlsSetting TaldeviaSlsSetting;

        public static AsanakSetting SysavikAsanakSetting;
        public static AsanakSetting TaldeviaAsanakSetting;

        public static RahyabSetting SysavikRahyabSetting;
        public static RahyabSetting TaldeviaRahyabSetting;

        public static MagfaSetting SysavikMagfaSetting;
        public static MagfaSetting TaldeviaMagfaSetting;

        public static SendSetting SysavikSendSetting;
        public static SendSetting TaldeviaSendSetting;

        public static PublicSetting SysavikPublicSetting;
        public static PublicSetting TaldeviaPublicSetting;

        public static SmsInBoxSetting SysavikSmsInBoxSetting;
        public static SmsInBoxSetting TaldeviaSmsInBoxSetting;

        public static SmsOutBoxSetting SysavikSmsOutBoxSetting;
        public static SmsOutBoxSetting TaldeviaSmsOutBoxSetting;

        public static string SysavikDefaultNumberForAnnouncement;
        public static string TaldeviaDefaultNumberForAnnouncement;

        public static ResponsiblePostSetting SysavikResponsiblePostSetting;
        public static ResponsiblePostSetting TaldeviaResponsiblePostSetting;

        public static SimCardSetting SysavikSimCardSetting;
        public static SimCardSetting TaldeviaSimCardSetting;

        public static CandooSetting SysavikCandooSetting;
        public static CandooSetting TaldeviaCandooSetting;

        public static Rpg5000Setting SysavikRpg5000Setting;
        public static Rpg5000Setting TaldeviaRpg5000Setting;

        public static PhoneBookSetting SysavikPhoneBookSetting;
        public static PhoneBookSetting TaldeviaPhoneBookSetting;

        public static ArianTellSetting TaldeviaArianTellSetting;

        public static PMeliSetting TaldeviaPMeliSetting;

        public static SendSmsGlobalSetting SendSmsGlobalSetting;

        public static DeliveryReportSetting DeliveryReportSetting;

        #endregion

        #region Configuration reading

        private static readonly char[] ListSeparators = { ',', ';', ' ', '\t', '\r', '\n' };

        private static string AppSetting(string key)
        {
            return ConfigurationManager.AppSettings[key];
        }

        private static string[] StringList(string key)
        {
            var value = AppSetting(key);
            if (string.IsNullOrWhiteSpace(value))
            {
                return new string[0];
            }

            return value.Split(ListSeparators, StringSplitOptions.RemoveEmptyEntries)
                .Select(x => x.Trim())
                .Where(x => x.Length > 0)
                .ToArray();
        }

        private static int[] IntList(string key)
        {
            var result = new List<int>();
            foreach (var item in StringList(key))
            {
                int id;
                if (int.TryParse(item, out id))
                {
                    result.Add(id);
                }
            }

            return result.ToArray();
        }

        /// <summary>
        /// Each item is a member name (case ignored) or a number that names a member; anything else
        /// is left out.
        /// </summary>
        private static TEnum[] EnumList<TEnum>(string key) where TEnum : struct
        {
            var result = new List<TEnum>();
            foreach (var item in StringList(key))
            {
                TEnum value;
                if (Enum.TryParse(item, true, out value) && Enum.IsDefined(typeof(TEnum), value))
                {
                    result.Add(value);
                }
            }

            return result.ToArray();
        }

        #endregion
    }
}

/*
 * Declares settings access: a raw value by user, section and key with a fallback, plus typed
 * settings objects per user, one per settings group or provider. It also covers a credit warning
 * list and its date update, a setting entity by section and key, and one async token read.
 */
using SMSPanel.Common.Enums;
using SMSPanel.Domain.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SMSPanel.Domain.Abstract
{
    public interface ISettingRepository : IRepository<Setting>
    {
        /// <summary>
        /// The section and key pair addresses one value, and the caller supplies defaultValue.
        /// </summary>
        string GetValue(int userId, string section, string key, string defaultValue);

        /// <summary>
        /// Most typed getters take bool fromCache = true, so omitting the flag picks the cached
        /// route. GetPublicSetting requires the flag, and GetCustomerClubSetting takes none.
        /// </summary>
        AdminPanelSetting GetAdminPanelSetting(int userId, bool fromCache = true);

        RahyabSetting GetRahyabSetting(int userId, bool fromCache = true);

        MagfaSetting GetMagfaSetting(int userId, bool fromCache = true);

        SendSetting GetSendSetting(int userId, bool fromCache = true);

        PublicSetting GetPublicSetting(int userId, bool fromCache);

        SlsSetting GetSlsSetting(int userId, bool fromCache = true);

        AsanakSetting GetAsanakSetting(int userId, bool fromCache = true);

        /// <summary>
        /// Adds a second optional flag, UseToRecoveryPassword, which defaults to false and comes
        /// after fromCache.
        /// </summary>
        string GetDefaultNumberForAnnouncement(int userId, bool fromCache = true, bool UseToRecoveryPassword = false);

        SmsInBoxSetting GetSmsInBoxSetting(int userId, bool fromCache = true);

        SmsOutBoxSetting GetSmsOutBoxSetting(int userId, bool fromCache = true);

        /// <summary>
        /// ips is one string, so several addresses travel joined in one argument.
        /// </summary>
        void InsertUserValidIp(int userId, string ips);

        DeliveryReportSetting GetDeliveryReportSetting(int userId, bool fromCache = true);

        ResponsiblePostSetting GetResponsiblePostSetting(int userId, bool fromCache = true);

        CustomerClubSetting GetCustomerClubSetting(int userId);

        SendSmsGlobalSetting GetSendSmsGlobalSetting(int userId, bool fromCache = true);

        SimCardSetting GetSimCardSetting(int userId, bool fromCache = true);

        ArianTellSetting GetArianTellSetting(int userId, bool fromCache = true);

        PMeliSetting GetPMeliSetting(int userId, bool fromCache = true);

        Rpg5000Setting GetRpg5000Setting(int userId, bool fromCache = true);

        PhoneBookSetting GetPhoneBookSetting(int userId, bool fromCache = true);

        /// <summary>
        /// Parameterless bool check with no user id.
        /// </summary>
        bool Is_DateOfCandooErrorPublicLine_ToDay();

        CandooSetting GetCandooSetting(int userId, bool fromCache = true);

        /// <summary>
        /// Returns the same settings type as the getter just above it.
        /// </summary>
        CandooSetting GetCandooC2Setting(int userId, bool fromCache = true);

        IEnumerable<UserCreditLimitWarningModel> GetUserCreditLimitWarningList();

        /// <summary>
        /// Takes a List&lt;int&gt; of user ids and returns a bool.
        /// </summary>
        bool UpdateLastSendUserCreditWarningSMS_Date(List<int> userIds);

        Setting GetSettingEntity(string section, string key);

        /// <summary>
        /// The only Task-returning member; awaiting it yields the string for the given section and
        /// key.
        /// </summary>
        Task<string> GetPMeliConstToken(string section, string key);
    }
}

/*
 * Extends the SettingValue repository with a per-user presence check, reads by user and numeric
 * setting id (as a string or an entity), and writes by section and key.
 */
using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Abstract
{
    public interface ISettingValueRepository : IRepository<SettingValue>
    {
        bool UserHasSetting(int userId);

        string GetValue(int userId, int settingId);

        SettingValue Get(int userId, int settingId);

        /// <summary>
        /// Both writers identify the setting by section and key strings, unlike the readers above,
        /// which take an int settingId.
        /// </summary>
        bool AddOrUpdate(int userId, string section, string key, string value);

        bool AddIpAddressForRestWebservice(int userId, string section, string key, string value);
    }
}

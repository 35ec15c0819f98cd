/*
 * Stores per-user values for settings defined in Settings by section and key. Both write methods
 * first look up that definition and write nothing when it is missing. Once it is found, they add
 * or change a SettingValue and save at once with SaveChanges. AddOrUpdate keeps one value per user
 * and setting. AddIpAddressForRestWebservice appends a new row on every call.
 */
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Models;

using System.Data.Entity;
using System.Linq;
using SMSPanel.Domain.Helpers;

namespace SMSPanel.Domain.Concrete
{
    public class EFSettingValueRepository : EFRepository<SettingValue>, ISettingValueRepository
    {
        public EFSettingValueRepository(ISmsPanelContext smsPanelContext) : base(smsPanelContext)
        {
        }
        public bool UserHasSetting(int userId)
        {
            return context.SettingValues.Any(x => x.Users_ID == userId);
        }

        /// <summary>
        /// Gets string value
        /// </summary>
        /// <param name="userId">user id</param>
        /// <param name="settingId">setting id</param>
        /// <returns>value if exists , else empty</returns>
        public string GetValue(int userId, int settingId)
        {
            var setting = Get(userId, settingId);
            // A value that exists is returned as stored.
            return setting == null ? string.Empty : setting.Value;
        }
        public SettingValue Get(int userId, int settingId)
        {
            // SingleOrDefault allows at most one row per user and setting, and throws when it
            // finds several.
            return context.SettingValues.SingleOrDefault(x => x.Users_ID == userId && x.Settings_ID == settingId);
        }

        public bool AddOrUpdate(int userId, string section, string key, string value)
        {
            var result = true;
            // A null value is stored as an empty string.
            if (value == null) value = string.Empty;
            //Get Setting
            var setting = context.Settings.SingleOrDefault(x => x.Section == section && x.Key == key);
            // When no definition matches section and key, nothing is written and the method still
            // returns true.
            if (setting != null)
            {
                // Chooses between insert and update by whether the user already has a value for
                // this setting.
                if (!context.SettingValues.Any(x => x.Settings_ID == setting.ID && x.Users_ID == userId))
                {
                    var settingValue = new SettingValue
                    {
                        Settings_ID = setting.ID,
                        Users_ID = userId,
                        Value = value
                    };
                    context.SettingValues.Add(settingValue);
                }
                else
                {
                    // Reads the existing row again through its Setting navigation, using the same
                    // section and key. Marking it Modified writes all its columns.
                    var settingValue = context.SettingValues.SingleOrDefault(x => x.Setting.Section == section &&
                                                                                  x.Setting.Key == key &&
                                                                                  x.Users_ID == userId);
                    if (settingValue != null)
                    {
                        settingValue.Value = value;
                        context.Entry(settingValue).State = EntityState.Modified;
                    }

                }
                // Returns false only when SaveChanges reports that no row was affected.
                result = context.SaveChanges() > 0;
            }
            return result;
        }
        /// <summary>
        /// ثبت آی پی یوزر برای وب سرویس می باشد
        /// </summary>
        public bool AddIpAddressForRestWebservice(int userId, string section, string key, string value)
        {
            var result = false;
            var settingId = context.Settings.Where(s => s.Key == key && s.Section == section).Select(s => s.ID)
                .FirstOrDefault();
            // FirstOrDefault on the projected int yields 0 when no setting matches. Zero therefore
            // means the definition is missing, and the method returns false.
            if (settingId != 0)
            {
                // حذف حالت قبلی نیازی نیست چون ذخیره آرایه است
                context.SettingValues.Add(new SettingValue
                {
                    Users_ID = userId,
                    Value = value,
                    Settings_ID = settingId
                });
                result = context.SaveChanges() > 0;
            }
            return result;
        }

    }
}

/*
 * Declares fetching a user's KioskUserSetting by user id, and deleting a device id by user name.
 */
using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Abstract
{
    public interface IKioskUserSettingRepository : IRepository<KioskUserSetting>
    {
        KioskUserSetting GetByUserID(int userId);

        bool DeleteDeviceId(string userName);
    }
}

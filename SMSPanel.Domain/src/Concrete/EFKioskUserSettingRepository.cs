/*
 * Reads a kiosk setting by owner id and removes a device id by user name through a stored
 * procedure.
 */
namespace SMSPanel.Domain.Concrete
{
    using Abstract;
    using Models;
    using System;
    using System.Data.SqlClient;
    using System.Linq;

    public class EFKioskUserSettingRepository : EFRepository<KioskUserSetting>, IKioskUserSettingRepository
    {
        public EFKioskUserSettingRepository(ISmsPanelContext smsPanelContext)
            : base(smsPanelContext)
        {
        }

        public KioskUserSetting GetByUserID(int userId)
        {
            // Returns the first setting owned by the user, or null if there is none. The result is
            // tracked by the context.
            return context.KioskUserSettings.FirstOrDefault(k => k.Users_ID_Owner == userId);
        }

        public bool DeleteDeviceId(string userName)
        {
            try
            {
                var username = new SqlParameter { ParameterName = "userName", Value = userName };

                // Delete DeviceId
                context.Database.ExecuteSqlCommand("dbo.uspKioskSetting_DeleteDeviceId @userName", username);

                // True means only that the command ran without an exception. Because the row count
                // is ignored, it does not confirm that any row was changed.
                return true;
            }
            catch (Exception)
            {
                // Every exception becomes false, so the caller cannot tell what failed.
                return false;
            }
        }
    }
}

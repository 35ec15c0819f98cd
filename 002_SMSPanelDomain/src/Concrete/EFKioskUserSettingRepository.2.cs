using Dapper;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Helpers;
using SMSPanel.Domain.Models;
using System.Data;
using System.Linq;

namespace SMSPanel.Domain.Concrete
{
    public class EFKioskUserSettingRepository : EFRepository<KioskUserSetting>, IKioskUserSettingRepository
    {
        public EFKioskUserSettingRepository(ISmsPanelContext smsPanelContext)
            : base(smsPanelContext)
        {

        }

        public KioskUserSetting GetByUserID(int userId)
        {
            // First setting for the user, or null when the user has none.
            return context.KioskUserSettings.FirstOrDefault(x => x.User_Id == userId);
        }

        public bool DeleteDeviceId(string userName)
        {
            using (var connection = Helper.GetSmsPanelSqlDbConnection())
            {
                var queryParameters = new DynamicParameters();
                queryParameters.Add("@username", userName, DbType.String);
                             
                // True only when the procedure reports affected rows. With NOCOUNT on, Execute
                // returns -1 and this yields false.
                return connection.Execute("dbo.uspKioskUserSetting_DeleteDeviceId", queryParameters, commandTimeout: Helper.SqlCommandTimeout, commandType: CommandType.StoredProcedure) > 0;
            }
        }

    }
}

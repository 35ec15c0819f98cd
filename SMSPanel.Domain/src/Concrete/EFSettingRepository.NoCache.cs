using SMSPanel.Domain.Models;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;

namespace SMSPanel.Domain.Concrete
{
    public partial class EFSettingRepository
    {
        /// <summary>
        /// Reads one value through dbo.uspSettings_GetValue, like GetValue, for callers that hold
        /// no repository: it opens its own context on the SmsPanelContext connection string and
        /// keeps nothing in a cache, so every call reads the stored value. An empty or null
        /// result gives defaultValue.
        /// </summary>
        public static string GetValueSPNoCache(int userId, string section, string key, string defaultValue)
        {
            using (var smsPanelContext = new SmsPanelContext())
            {
                SqlParameter usersIdParameter = new SqlParameter { ParameterName = "userId", Value = userId };

                SqlParameter sectionParameter = new SqlParameter { ParameterName = "section", Value = section };

                SqlParameter keyParameter = new SqlParameter { ParameterName = "key", Value = key };

                SqlParameter resultParameter = new SqlParameter
                {
                    ParameterName = "result",
                    Value = string.Empty,
                    Size = 4000,
                    Direction = ParameterDirection.Output
                };

                smsPanelContext.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction,
                    "dbo.uspSettings_GetValue @userId, @section, @key, @result out",
                    usersIdParameter,
                    sectionParameter,
                    keyParameter,
                    resultParameter);

                // A NULL output comes back as DBNull, which "as string" turns into null.
                var result = resultParameter.Value as string;
                return string.IsNullOrEmpty(result) ? defaultValue : result;
            }
        }
    }
}

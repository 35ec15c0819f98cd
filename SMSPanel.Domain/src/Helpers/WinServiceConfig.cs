/*
 * Serves a retry count for each route from an in-memory cache. It refreshes an entry from a stored
 * procedure once the entry is older than its own refresh window. The cache is a static dictionary
 * keyed by route value and seeded with a 10-second window and 4 retries. Each refresh also
 * replaces the window with the one the database returns, so the database controls how often it is
 * asked.
 */
using SMSPanel.Common.Extensions;
using SMSPanel.Common.Enums;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace SMSPanel.Domain.Helpers
{
    public static class WinServiceConfig
    {
        /// <summary>
        /// The seeded timestamps are taken when the type initializes. Calls in the first 10 seconds
        /// after that return 4 without a database read. Only these six keys exist, and no entries
        /// are ever added.
        /// </summary>
        private static readonly IDictionary<int, RetryInfo> SmsOperator = new Dictionary<int, RetryInfo>
        {
            { 1, new RetryInfo { ScopeTimeToCheck = 10, RetryCount = 4, LastReadDateTime = DateTime.Now}},
            { 3, new RetryInfo { ScopeTimeToCheck = 10, RetryCount = 4, LastReadDateTime =  DateTime.Now  } },
            { 5, new RetryInfo { ScopeTimeToCheck = 10, RetryCount = 4, LastReadDateTime =  DateTime.Now  } },
            { 11, new RetryInfo { ScopeTimeToCheck = 10, RetryCount = 4, LastReadDateTime =  DateTime.Now  } },
            { 16, new RetryInfo { ScopeTimeToCheck = 10, RetryCount = 4, LastReadDateTime = DateTime.Now } },
            { 17, new RetryInfo { ScopeTimeToCheck = 10, RetryCount = 4, LastReadDateTime = DateTime.Now } }
        };

        private static SqlConnection GetSqlConnection()
        {
            return new SqlConnection(ConfigurationManager.ConnectionStrings["SmsPanelContext"].ConnectionString);
        }

        /// <summary>
        /// The value returned by route.GetValue() must equal one of the six keys. For example, an
        /// entry read 12 seconds ago with window 10 is refreshed. If the procedure returns window
        /// 60 and 3 retries, calls in the next 60 seconds return 3.
        /// </summary>
        public static int GetRetryCount(SMSRoutes route)
        {
            var smsOperatorItem = SmsOperator.FirstOrDefault(x => x.Key == route.GetValue());
            if ((DateTime.Now - smsOperatorItem.Value.LastReadDateTime).TotalSeconds > SmsOperator[smsOperatorItem.Key].ScopeTimeToCheck)
            {
                using (var cn = GetSqlConnection())
                {
                    cn.Open();
                    using (var cmd = new SqlCommand
                    {
                        Connection = cn,
                        CommandType = CommandType.StoredProcedure,
                        CommandText = "dbo.uspWinServicveConfig_GetRetryCount"
                    })
                    {
                        var paramsmsOperatorId = new SqlParameter { ParameterName = "smsRouteId", Value = route.GetValue() };
                        var paramRetryCount = new SqlParameter { ParameterName = "retryCount", Value = 0, Direction = ParameterDirection.Output };
                        var paramScopeTimeToCheck = new SqlParameter { ParameterName = "scopeTimeToCheck", Value = 0, Direction = ParameterDirection.Output };
                        cmd.Parameters.Add(paramsmsOperatorId);
                        cmd.Parameters.Add(paramRetryCount);
                        cmd.Parameters.Add(paramScopeTimeToCheck);
                        cmd.ExecuteNonQuery();
                        SmsOperator[smsOperatorItem.Key].ScopeTimeToCheck = (int)cmd.Parameters["scopeTimeToCheck"].Value;
                        SmsOperator[smsOperatorItem.Key].RetryCount = (int)cmd.Parameters["retryCount"].Value;
                        // The timestamp is reset only after a successful read. If the procedure
                        // throws, the old values stay, and the next call tries again.
                        SmsOperator[smsOperatorItem.Key].LastReadDateTime = DateTime.Now;
                    }

                }
            }
            return SmsOperator[smsOperatorItem.Key].RetryCount;
        }

        /// <summary>
        /// The class is mutable, so a refresh updates the cached object in place through the
        /// dictionary indexer.
        /// </summary>
        private class RetryInfo
        {
            public int ScopeTimeToCheck { get; set; }
            public int RetryCount { get; set; }
            public DateTime LastReadDateTime { get; set; }
        }
    }
}

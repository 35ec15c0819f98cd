/*
 * Checks phone numbers against the blacklist by passing them as a table-valued parameter to the
 * uspCheckBlackList stored procedure and returning its rows as the response elements. Errors are
 * printed to the console and rethrown, so when it returns, the out values are always 0 and empty.
 */
using Dapper;
using SMSPanel.Domain.Helpers;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using SMSPanel.Common.Extensions;

namespace SMSPanel.Service.Concrete
{
    public static class DbBlackListCheckService
    {
        public static BlackListCheckResponseModel Check(IEnumerable<string> inputNumbers, out int errorCode, out string errorMessage)
        {
            try
            {
                errorCode = 0;
                errorMessage = string.Empty;
             
                using (SqlConnection conn = Helper.GetSmsPanelSqlDbConnection())
                {
                    var numbersWithoutLeadingZero =
                        new DataTable();
                    numbersWithoutLeadingZero.Columns.Add("Number", typeof(string));


                    // A string[] argument is used as is, so the rewriting below changes the
                    // caller's own array; other sequences are copied without their null entries.
                    var inputNumbersArray = (inputNumbers as string[]) ??
                                      (inputNumbers?.Where(x => x != null)).ToArray();


                    // FixMobileNumberWithZeroPrefix runs over the whole array, but only when at
                    // least one number does not start with "0".
                    if (inputNumbersArray.Any(x => !x.StartsWith("0")))
                    {
                        for (var i = 0; i < inputNumbersArray.Length; i++)
                        {
                            inputNumbersArray[i] = inputNumbersArray[i].FixMobileNumberWithZeroPrefix();
                        }
                    }

                    // Only entries shorter than 12 characters are sent: an 11-character number is
                    // kept, and a 12-character one is left out of the result without notice.
                    foreach (
                        var item in
                            inputNumbersArray.Where(x => x.Length < 12))
                    {
                        numbersWithoutLeadingZero.Rows.Add(item);
                    }

                    // Dapper's commandTimeout is in seconds, so the procedure may run for up to 15
                    // minutes.
                    IEnumerable<BlackListCheckResponseElement> result = conn.Query<BlackListCheckResponseElement>("uspCheckBlackList", new
                    {
                        numbers = (numbersWithoutLeadingZero).AsTableValuedParameter("dbo.mobilenumberarraytabletype")
                    }, commandTimeout: 900, commandType: CommandType.StoredProcedure);

                    var rr = new BlackListCheckResponseModel();
                    rr.ResponseElement = result.ToArray();
                    return rr;
                }


            }
            catch (Exception er)
            {
                Console.WriteLine(er);
                throw;
            }
        }
    }
}

/*
 * Splits phone numbers into whitelisted and other numbers: each number a SQL Server stored
 * procedure returns is marked not blacklisted, and every other number is marked blacklisted. Check
 * walks the input in pages of 20000 and calls GetWhitelistNumbers once per page. Each page's
 * entries are appended to one growing list, which is returned when a page comes back empty. A
 * failure on any page is logged and becomes a SystemException, so the caller gets no partial
 * result.
 */
using Dapper;
using SLS.SmartSms.Samples.Logic;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Xml.Serialization;
using System.Configuration;
using SMSPanel.Common;

namespace SMSPanel.Service.Concrete
{
    #region ResponseModel

    /// <summary>
    /// Check builds this model locally; the XmlRoot and XmlElement names give the shape it has when
    /// serialized, a body with r elements.
    /// </summary>
    [XmlRoot(ElementName = "body")]
    public class BlackListCheckResponseModel
    {
        [XmlElement("r")]
        public BlackListCheckResponseElement[] ResponseElement { get; set; }
    }

    public class BlackListCheckResponseElement
    {
        /// <summary>
        /// The flag is the element's text and the number is its m attribute, with one number per
        /// element.
        /// </summary>
        [XmlText()]
        public bool IsInBlackList { get; set; }

        [XmlAttribute("m")]
        public string Numbers { get; set; }
    }

    #endregion

    public static class BlackListCheckService
    {
        public static BlackListCheckResponseModel Check(int userId, string password, IEnumerable<string> inputNumbers, out int errorCode, out string errorMessage)
        {
            errorCode = 0;
            errorMessage = string.Empty;
            var pageCount = 0;
            var pageSize = 20000;
            // Materialized once, so each page's Skip and Take reads a list instead of re-running
            // the caller's sequence. Example: 45000 numbers give pages of 20000, 20000 and 5000,
            // and the fourth pass finds nothing and returns.
            var validnumbers = inputNumbers.ToList();

            List<BlackListCheckResponseElement> lstBlackListCheckResponse = new List<BlackListCheckResponseElement>();
            bool hasNoError = false;
            do
            {
                var requestNumbers = validnumbers.Skip(pageCount * pageSize).Take(pageSize).ToList();
                // This is the only successful exit from the loop, since hasNoError is never set.
                // Empty input returns an empty array at once.
                if (!requestNumbers.Any())
                    return new BlackListCheckResponseModel() { ResponseElement = lstBlackListCheckResponse.ToArray() };
                // Incremented before the try, so a page that throws is logged with its page number
                // and the check then fails with an exception.
                pageCount++;
                try
                {
                    var blackListCheckResponseElements = new List<BlackListCheckResponseElement>();
                    //for whitelist numbers
                    IEnumerable<string> whitelistNumbers = GetWhitelistNumbers(requestNumbers);
                    // Except is a set operation, so a number repeated within a page appears once
                    // among the blacklisted entries.
                    var blacklistNumbers = requestNumbers.Except(whitelistNumbers).ToList();

                    // Within each page, whitelisted entries come before blacklisted ones, so the
                    // output order differs from the input order.
                    foreach (var whiteListNumber in whitelistNumbers)
                    {
                        var blackListCheckResponseElement = new BlackListCheckResponseElement()
                        {
                            IsInBlackList = false,
                            Numbers = whiteListNumber
                        };
                        blackListCheckResponseElements.Add(blackListCheckResponseElement);
                    }

                    //for blacklist numbers
                    foreach (var blackListNumber in blacklistNumbers)
                    {
                        var blackListCheckResponseElement = new BlackListCheckResponseElement()
                        {
                            IsInBlackList = true,
                            Numbers = blackListNumber
                        };
                        blackListCheckResponseElements.Add(blackListCheckResponseElement);
                    }


                    var blackListCheckResponse = new BlackListCheckResponseModel();
                    blackListCheckResponse.ResponseElement = blackListCheckResponseElements.ToArray();

                    if (blackListCheckResponse?.ResponseElement != null)
                        lstBlackListCheckResponse = lstBlackListCheckResponse.Concat(blackListCheckResponse.ResponseElement)
                            .ToList();
                }
                catch (Exception ex)
                {
                    QuickLog.Log("StepBlackListCheckResponseModel first retry in page " + pageCount, QuickLog.GetExceptionErrorMessage(ex), "");
                    break;
                }

            } while (!hasNoError);

            // Reached only through the break in the catch; entries gathered from earlier pages are
            // dropped.
            QuickLog.Log("BlackListCheckService fails ", $"after 3 retry pagesize {pageSize}", "");
            throw new SystemException("BlackListCheckService fails");
        }

        public static IEnumerable<string> GetWhitelistNumbers(IEnumerable<string> numbers)
        {
            try
            {
                // A missing connection string entry makes the indexer return null, so reading
                // ConnectionString throws, and the catch logs and rethrows that exception.
                var connectionStr = ConfigurationManager.ConnectionStrings["CheckBlackListNumbersContext"].ConnectionString;
                using (var _myConnection = new SqlConnection(connectionStr))
                {
                    // The single string column must match the shape of dbo.MobileNumbersTableType,
                    // the type the procedure's table-valued parameter expects.
                    DataTable dataTable = new DataTable();
                    dataTable.Columns.Add("Number", typeof(string));

                    foreach (var item in numbers)
                    {
                        dataTable.Rows.Add(new object[] { item });
                    }
                    // Buffered reading plus ToList fetches every row before the using block
                    // disposes the connection; commandTimeout is in seconds.
                    return _myConnection.Query<string>("dbo.uspGetWhiteListNumbers",
                    param: new { MobileNumbers = dataTable.AsTableValuedParameter("dbo.MobileNumbersTableType") },
                    commandType: CommandType.StoredProcedure,
                    commandTimeout: 300, buffered: true).ToList();
                }
            }
            catch (Exception ex)
            {
                // Only the stack trace is logged, not the message, and the exception is rethrown
                // unchanged for Check to catch.
                QuickLog.Log("GetWhitelistNumbers_Error", $"{ex.StackTrace}", "");
                throw;
            }
        }

        /// <summary>
        /// Uses the same per-call SOAP client pattern as the XmsRequest helper in
        /// AuthenticationSlsNumber.
        /// </summary>
        private static string XmsRequest(string requestData)
        {
            SLS.SmartSms.Samples.Logic.Sms.SmsSoapClient client = null;
            try
            {
                client = new SLS.SmartSms.Samples.Logic.Sms.SmsSoapClient();
                return Convert.ToString(client.XmsRequest(requestData));
            }
            catch (Exception)
            {
                client?.Close();
                throw;
            }
        }
    }
}

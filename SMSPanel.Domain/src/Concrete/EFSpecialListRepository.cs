/*
 * Manages special number lists and their numbers. It pages through lists, deletes lists by a
 * comma-separated id string, and bulk-loads numbers from text files. For bulk loading, it first
 * asks a transfer service over HTTP to fetch each file and then runs the bulk-insert procedure on
 * the paths. Numbers go to the black list as a table-valued parameter, and number sets come back
 * as one output string. Most procedure calls pass TransactionalBehavior.DoNotEnsureTransaction, so
 * Entity Framework does not wrap them in a transaction of its own. AddToSpecialList uses Dapper
 * over a new connection read from configuration, outside the context entirely.
 */
using Dapper;
using SMSPanel.Common;
using SMSPanel.Common.Extensions;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Enums;
using Slack.Services;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using System.Net;
using System.Threading;
using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Concrete
{
    public class EFSpecialListRepository : EFRepository<SpecialList>, ISpecialListRepository
    {
        public EFSpecialListRepository(ISmsPanelContext smsPanelContext) : base(smsPanelContext)
        {
        }

        public IEnumerable<SpecialListList> List(int userId, int pageNumber, int pageSize, string query, out int totalRecordsCount)
        {
            // A null search text becomes an empty string, and surrounding spaces are trimmed
            // before it is sent.
            query = (query ?? string.Empty).Trim();

            var userIdPrm = new SqlParameter()
            {
                ParameterName = "userId",
                Value = userId
            };

            var pageNumberPrm = new SqlParameter()
            {
                ParameterName = "pageNumber",
                Value = pageNumber
            };

            var pageSizePrm = new SqlParameter()
            {
                ParameterName = "pageSize",
                Value = pageSize
            };

            var queryPrm = new SqlParameter()
            {
                ParameterName = "query",
                Value = query
            };

            var totalRecordsCountPrm = new SqlParameter()
            {
                ParameterName = "totalRecordsCount",
                Value = 0,
                Direction = ParameterDirection.Output,
            };


          // ToList must finish reading the result set before the output parameter below holds its
          // value, because SqlClient fills output parameters only after the reader is consumed.
          List<SpecialListList> result = context.Database.SqlQuery<SpecialListList>("dbo.uspSpecialLists_List @userId, @pageNumber, @pageSize, @query, @totalRecordsCount out", userIdPrm, pageNumberPrm, pageSizePrm, queryPrm, totalRecordsCountPrm).ToList();
            totalRecordsCount = (int)totalRecordsCountPrm.Value;
            return result;
        }


        public int Remove(string ids)
        {
            ids = ids.FixInWhereClauseValues();

            var idPrms = new List<object>();
            var idNames = new List<string>();
            foreach (var value in (ids ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var idValue = value.Trim(' ', '\'');
                if (idValue.Length == 0)
                {
                    continue;
                }

                // Names are numbered from the current count, so they stay unique and in step with
                // idNames: id0, id1, and so on.
                var name = "id" + idPrms.Count;
                idNames.Add("@" + name);
                idPrms.Add(new SqlParameter()
                {
                    ParameterName = name,
                    Value = idValue
                });
            }

            if (!idNames.Any())
            {
                return 0;
            }

            // SELECT @@ROWCOUNT right after the delete returns how many rows it removed, which
            // SqlQuery<int> reads as a single value.
            string sql = $"delete dbo.SpecialLists where ID in ({string.Join(", ", idNames)}) select @@ROWCOUNT";
            return context.Database.SqlQuery<int>(sql, idPrms.ToArray()).SingleOrDefault();
        }

        /// <summary>
        /// For each non-empty path, builds a transfer request from two parts. The remote URL is the
        /// local path with the site root prefix swapped for the file host and backslashes turned
        /// into slashes. The local path is passed unchanged. The request is sent as a GET and its
        /// response is ignored. A WebException is logged to QuickLog and SlackNotification,
        /// followed by a short pause. The bulk insert then runs anyway, with both paths passed to
        /// the procedure.
        /// </summary>
        public bool BulkInsertNumbersFromFile(int id, string creatorIp, string receiveNumbersTextFilePath, string sendNumbersTextFilePath, string textFieldTerminator)
        {
            if (!string.IsNullOrEmpty(sendNumbersTextFilePath))
            {
                // Example: a send file under the site root becomes a remoteUrl on the file host
                // with forward slashes, and its original local path is sent as localUrl.
                string baseAddress =
                    "http://transfer.example/api/v1/TransferFile/Transfer" + "?remoteUrl="
                    + sendNumbersTextFilePath.Replace("C:\\Sites\\sms\\", "https://files.example/").Replace("\\", "/")
                    + "&localUrl=" + sendNumbersTextFilePath;

                using (var client = new WebClient())
                {
                    try
                    {
                        client.DownloadString(baseAddress);
                    }
                    catch (WebException e)
                    {
                        QuickLog.Log("BulkInsertNumbersFromFileSpecialError", e.Message, "");
                        SlackNotification.SendMessageToSlack("Error In SpecialDownloadFile with Api , ex : " + e.Message + " , Inner : " +
                                                             e.InnerException?.Message, "smspanel");
                        Thread.Sleep(100);
                    }
                }

            }


            if (!string.IsNullOrEmpty(receiveNumbersTextFilePath))
            {
                string baseAddress =
                    "http://transfer.example/api/v1/TransferFile/Transfer" + "?remoteUrl="
                    + receiveNumbersTextFilePath.Replace("C:\\Sites\\sms\\", "https://files.example/").Replace("\\", "/")
                    + "&localUrl=" + receiveNumbersTextFilePath;

                using (var client = new WebClient())
                {
                    try
                    {
                        client.DownloadString(baseAddress);
                    }
                    catch (WebException e)
                    {
                        QuickLog.Log("BulkInsertNumbersFromFileSpecialError", e.Message, "");
                        SlackNotification.SendMessageToSlack("Error In SpecialDownloadFile with Api , ex : " + e.Message + " , Inner : " +
                                                             e.InnerException?.Message, "smspanel");
                        Thread.Sleep(100);
                    }
                }
            }


            var idPrm = new SqlParameter()
            {
                ParameterName = "specialListId",
                Value = id
            };

            var creatorIpPrm = new SqlParameter()
            {
                ParameterName = "creatorIp",
                Value = creatorIp
            };

            var textFieldTerminatorPrm = new SqlParameter()
            {
                ParameterName = "textFieldTerminator",
                Value = textFieldTerminator
            };

            var textRowTerminatorPrm = new SqlParameter()
            {
                ParameterName = "textRowTerminator",
                Value = textFieldTerminator
            };


            var receiveNumbersTextFilePathPrm = new SqlParameter()
            {
                ParameterName = "receiveNumbersTextFilePath",
                Value = receiveNumbersTextFilePath
            };

            var sendNumbersTextFilePathPrm = new SqlParameter()
            {
                ParameterName = "sendNumbersTextFilePath",
                Value = sendNumbersTextFilePath
            };

            var resultPrm = new SqlParameter()
            {
                ParameterName = "result",
                Value = false,
                Direction = ParameterDirection.Output
            };

            // The procedure receives both file paths, which may be null or empty when a file was
            // not given. Its bit output is returned as the method's result.
            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction, "dbo.uspSpecialListNumbers_BulkInsertFromFile @specialListId, @creatorIp, @receiveNumbersTextFilePath, @sendNumbersTextFilePath, @textFieldTerminator, @textRowTerminator, @result out", idPrm , creatorIpPrm , receiveNumbersTextFilePathPrm , sendNumbersTextFilePathPrm , textFieldTerminatorPrm ,textRowTerminatorPrm , resultPrm);
            return (bool)resultPrm.Value;
        }


        public bool AddNumbersToBlackList(int specialListId, IEnumerable<string> numbers, string ip)
        {
           
            // A table with a single Number column is filled with one row per number. It is sent as
            // a Structured parameter of type dbo.MobileNumberArrayTableType, so the table's
            // columns must match that type. An empty sequence sends an empty table.
            var table = new DataTable();
            table.Columns.Add("Number", typeof(string));

            foreach(var number in numbers)
            {
                table.Rows.Add(number);
            }

            var numbersPrm = new SqlParameter("numbers", SqlDbType.Structured)
            {
                Value = table,
                TypeName = "dbo.MobileNumberArrayTableType"
            };

            var specialIdPrm = new SqlParameter()
            {
                ParameterName = "specialListId",
                Value = specialListId
            };

            var ipPrm = new SqlParameter()
            {
                ParameterName = "ip",
                Value = ip
            };

            var resultPrm = new SqlParameter()
            {
                ParameterName = "result",
                Value = false,
                Direction = ParameterDirection.Output
            };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction, "dbo.uspSmsInOutBox_AddNumbersToBlackList @specialListId, @numbers, @ip, @result out", specialIdPrm , numbersPrm , ipPrm , resultPrm);
            return (bool)resultPrm.Value;
        }

        public string GetNumbers(int id, SpecialListType listType, SpecialListNumberType numberType)
        {
            var idPrm = new SqlParameter()
            {
                ParameterName = "specialListId",
                Value = id
            };
            var listTypePrm = new SqlParameter()
            {
                ParameterName = "listType",
                Value = listType.GetValue()
            };
            var numberTypePrm = new SqlParameter()
            {
                ParameterName = "numberType",
                Value = numberType.GetValue()
            };

            // The very large Size keeps the returned list of numbers from being cut short. The
            // value is read back through ToString, so a DBNull output comes back as an empty
            // string.
            var numberPrm = new SqlParameter()
            {
                ParameterName = "numbers",
                Value = string.Empty,
                Size = int.MaxValue,
                Direction = ParameterDirection.Output
            };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction, "dbo.uspSpecialLists_GetNumbers @specialListId, @listType, @numberType, @numbers out", idPrm, listTypePrm, numberTypePrm, numberPrm);
            return numberPrm.Value.ToString();

        }

        /// <summary>
        /// Runs on its own connection from the SmsPanelContext connection string, not on the
        /// context's connection. The enum is sent as its int value.
        /// </summary>
        public void AddToSpecialList(int specialListId, SpecialListNumberType specialListType, string number)
        {

            using (var db = new SqlConnection(ConfigurationManager.ConnectionStrings["SmsPanelContext"].ConnectionString))
            {
                var parameters = new DynamicParameters();
                parameters.Add("type", (int)specialListType);
                parameters.Add("specialListId", specialListId);
                parameters.Add("number", number);
                db.Execute("dbo.uspSpecialListAddNumber @type, @specialListId, @number", parameters);
            }
        }

        /// <summary>
        /// Works like GetNumbers, but selects the numbers by user id instead of by special list id.
        /// </summary>
        public string GetUserNumbers(int userId, SpecialListType listType, SpecialListNumberType numberType)
        {
            var userIdPrm = new SqlParameter()
            {
                ParameterName = "userId",
                Value = userId
            };
            var listTypePrm = new SqlParameter()
            {
                ParameterName = "listType",
                Value = listType.GetValue()
            };
            var numberTypePrm = new SqlParameter()
            {
                ParameterName = "numberType",
                Value = numberType.GetValue()
            };

            var numberPrm = new SqlParameter()
            {
                ParameterName = "numbers",
                Value = string.Empty,
                Size = int.MaxValue,
                Direction = ParameterDirection.Output
            };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction, "dbo.uspSpecialLists_GetUserNumbers @userId, @listType, @numberType, @numbers out", userIdPrm, listTypePrm, numberTypePrm, numberPrm);
            return numberPrm.Value.ToString();

        }

        /// <summary>
        /// All numbers are passed together as one string parameter. The result is returned without
        /// ToList, so the procedure runs when the caller enumerates it.
        /// </summary>
        public IEnumerable<string> GetNumbersInBlackList(int userId, string numbers)
        {
            var userIdPrm = new SqlParameter()
            {
                ParameterName = "userId",
                Value = userId,
            };
            var numberPrm = new SqlParameter()
            {
                ParameterName= "numbers",
                Value = numbers
            };

            var result = context.Database.SqlQuery<string>("dbo.uspSpecialList_GetNumbersInBlackList @userId, @numbers", userIdPrm , numberPrm);
            return result;
        }
    }
}

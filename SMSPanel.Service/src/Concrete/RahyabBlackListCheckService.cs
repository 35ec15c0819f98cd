/*
 * Decides for each phone number whether it is blacklisted. A setting can turn the check off;
 * otherwise the Rahyab SOAP service is queried one number at a time. Numbers go in pages whose
 * size comes from settings, each page is checked in parallel with results gathered under a lock,
 * and any failure aborts the whole check.
 */
using SMSPanel.Domain;
using SMSPanel.Domain.Concrete;
using SMSPanel.Domain.RahyabSendWebService;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SMSPanel.Common;
using SMSPanel.Common.Extensions;

namespace SMSPanel.Service.Concrete
{
    public static class RahyabBlackListCheckService
    {
        public static BlackListCheckResponseModel Check(IEnumerable<string> inputNumbers, out int errorCode, out string errorMessage)
        {
            var rahyabClient = new SendWebServiceSoapClient();


            errorCode = 0;
            errorMessage = string.Empty;
            var slsBlackListCheckIsAtive = EFSettingRepository.GetValueSPNoCache(2191,
                "SendSmsGlobal", "SlsBlackListCheckIsAtive", "1");
            // Any value other than "1" turns the check off: every number is reported as not
            // blacklisted, in input order, with no remote call.
            if (slsBlackListCheckIsAtive != "1")
            {
                var inputNumbersArray = inputNumbers.ToArray();
                var blackListCheckResponseElements =
                new BlackListCheckResponseElement[inputNumbersArray.Length];
                for (var index = 0; index < inputNumbersArray.Length; index++)
                {
                    blackListCheckResponseElements[index] = new BlackListCheckResponseElement
                        { IsInBlackList = false, Numbers = inputNumbersArray[index] };
                }
                return new BlackListCheckResponseModel { ResponseElement = blackListCheckResponseElements };
            }
            var pageSize = EFSettingRepository.GetValueSPNoCache(2191,
                "SendSmsGlobal", "RahyabBlackListPageSize", "100").ToInt(100);

            var page = 0;


            var list = inputNumbers.ToList();


            var totalResult = new List<BlackListCheckResponseElement>();
            // Pages are taken until one comes back empty. For example, 250 numbers with a page
            // size of 100 give pages of 100, 100 and 50. A page size of 0 gives an empty first
            // page, so nothing is checked and the result is empty.
            while (true)
            {
                var chunk = list.Skip(page * pageSize).Take(pageSize)
                    .ToList();
                if (!chunk.Any())
                {
                    break;
                }

                // Incremented before the calls, so the page number in the log is 1-based.
                page++;

                try
                {
                    int size = 1;

                    List<string> parts = new List<string>();
                    int calculatePages = 0;
                    // With size fixed at 1 and calculatePages always equal to i, parts ends up as
                    // an element-by-element copy of chunk.
                    for (int i = 0; i < chunk.Count; i++)
                    {
                        parts.Add(chunk.Skip(calculatePages * size).Take(size).FirstOrDefault());
                        calculatePages++;
                    }
                    var parallelResult =
                new List<BlackListCheckResponseElement>();

                    // All calls share the one client created above. Results are added in
                    // completion order, so they need not match input order, and the lock is needed
                    // because List is not thread-safe.
                    System.Threading.Tasks.Parallel.For(0,
                               parts.Count,
                           x =>
                           {
                               var res = CheckBlackListForRahyab(parts[x], rahyabClient);
                               if (res != null)
                               {
                                   lock (parallelResult)
                                   {
                                       parallelResult.Add(res);
                                   }
                               }
                           });
                    totalResult.AddRange(parallelResult);
                }
                catch (Exception ex)
                {
                    // Parallel.For wraps failures in an AggregateException. It is logged with the
                    // page number and rethrown as a SystemException, and the results from earlier
                    // pages are discarded.
                    QuickLog.Log("Rahyab StepBlackListCheckResponseModel error " + page, QuickLog.GetExceptionErrorMessage(ex));
                    throw new SystemException(QuickLog.GetExceptionErrorMessage(ex));
                }
            }
            return new BlackListCheckResponseModel { ResponseElement = totalResult.ToArray() };
        }

        /// <summary>
        /// Never returns null: when the call throws, the error is logged and thrown on to the
        /// caller.
        /// </summary>
        private static BlackListCheckResponseElement CheckBlackListForRahyab(string mobile, SendWebServiceSoapClient rahyabClient)
        {
            BlackListCheckResponseElement result = new BlackListCheckResponseElement();
            try
            {
                // Numbers starting with 092 or 92 are reported as blacklisted without calling the
                // service.
                if (mobile.StartsWith("092") || mobile.StartsWith("92"))
                {
                    result.IsInBlackList = true;
                    result.Numbers = mobile;
                }
                else
                {
                    string path;
                    rahyabClient.IsBlackList("YOUR_USERNAME", "YOUR_PASSWORD", mobile, out path);

                    // Only the exact string "True" counts as blacklisted; any other output,
                    // including null, means not blacklisted.
                    result.IsInBlackList = path == "True";
                    result.Numbers = mobile;
                }

            }
            catch (Exception ex)
            {
                QuickLog.Log("rahyab StepBlackListCheckResponseModel error ", QuickLog.GetExceptionErrorMessage(ex));
                throw;
            }
            return result;
        }
    }
}

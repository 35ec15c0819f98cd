/*
 * Declares storage of provider health-check feedback: bulk insert from a DataTable, and results
 * per start date, route and operator type in two shapes. It also gives a per-user count of health
 * checks sent in the past hour, and in-out box rows not received for given numbers.
 */
using System;
using System.Collections.Generic;
using SMSPanel.Common.Enums;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Abstract
{
   public interface IProviderHealthCheckFeedbackRepository : IRepository<ProviderHealthCheckFeedback>
   {
      bool BulkInsertToProviderHealthCheckFeedback(System.Data.DataTable dt);

      /// <summary>
      /// Both result queries take the same filters and pass the result count out.
      /// </summary>
      IEnumerable<FeedBackResult> GetResult(DateTime startDate, SMSRoutes smsRouteId, OperatorType operatorType,
         out int resultCount);

      IEnumerable<HealthCheckFeedbackResultModel> GetResultModel(DateTime startDate, SMSRoutes smsRouteId,
         OperatorType operatorType, out int resultCount);

      int GetCountOfHealthCheckSendInThePastHour(int userId);

      /// <summary>
      /// The numbers to match come as a DataTable, along with a start date, route and send method.
      /// </summary>
      IEnumerable<SMSInOutBox> GetNotReceivedSMSInOutBoxByNumbers(System.Data.DataTable numbers,
         DateTime fromDate, SMSRoutes smsRouteId, SMSSendMethod sendMethod);

   }
}

/*
 * Runs stored procedures for provider health-check feedback through the context's raw SQL API.
 * Inserts pass a DataTable as a table-valued parameter. Reads map rows to model types and return
 * counts through output parameters. Output values are read only after ToList has consumed the
 * reader, because ADO.NET fills output parameters only once the result set has been read to the
 * end.
 */
using SMSPanel.Common.Enums;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;

namespace SMSPanel.Domain.Concrete
{
	public class EFProviderHealthCheckFeedbackRepository : EFRepository<ProviderHealthCheckFeedback>, IProviderHealthCheckFeedbackRepository
	{
		public EFProviderHealthCheckFeedbackRepository(ISmsPanelContext smsPanelContext) : base(smsPanelContext)
		{
		}

		public bool BulkInsertToProviderHealthCheckFeedback(DataTable dt)
		{
			// The DataTable's columns must match dbo.HealthCheckFeedbackTableType in order and
			// type, or the call fails.
			var dataParam = new SqlParameter() { ParameterName = "data", SqlDbType = SqlDbType.Structured, Value = dt, TypeName = "dbo.HealthCheckFeedbackTableType" };
			// Value true makes the parameter's type inferred as bit. The procedure's output
			// replaces the value.
			var resultParam = new SqlParameter() { ParameterName = "result", Value = true, Direction = ParameterDirection.Output };

			// DoNotEnsureTransaction stops EF from wrapping the procedure call in a transaction of
			// its own.
			context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction, "dbo.uspProviderHealthCheckFeedback_BulkInsert @data, @result out ", dataParam, resultParam);
			return (bool)resultParam.Value;
		}

		public IEnumerable<FeedBackResult> GetResult(DateTime startDate, SMSRoutes smsRouteId, OperatorType operatorType, out int resultCount)
		{
			var fromParam = new SqlParameter() { ParameterName = "from", Value = startDate };
			// The enum values are sent as their underlying integer type.
			var smsRouteIdParam = new SqlParameter() { ParameterName = "smsRouteId", Value = smsRouteId };
			var operatorIdParam = new SqlParameter() { ParameterName = "operatorId", Value = operatorType };
			var feedBackCountParam = new SqlParameter() { ParameterName = "feedbackCount", Value = 0, Direction = ParameterDirection.Output };

			var results = context.Database.SqlQuery<FeedBackResult>("dbo.uspProvidersHealthCheckFeedback_GetResult_Edited @from, @smsRouteId, @operatorId, @feedbackCount out"
				, fromParam, smsRouteIdParam, operatorIdParam, feedBackCountParam).ToList();

			// A null or DBNull output fails the int? cast, so the count falls back to 0.
			resultCount = feedBackCountParam.Value as int? ?? 0;

			return results;
		}

		public int GetCountOfHealthCheckSendInThePastHour(int userId)
		{
			// Any exception, not only a missing procedure, yields 0. Callers then see it as no
			// sends in the past hour.
			try
			{
				var userIdParam = new SqlParameter() { ParameterName = "userId", Value = userId };
				// Value 0 makes the output parameter's type int, so the cast on the returned value
				// matches.
				var result = new SqlParameter() { ParameterName = "result", Value = 0, Direction = ParameterDirection.Output };

				context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction, "dbo.UserProviderHealthCheck_HasSendInThePastHour @userId, @result out", userIdParam, result);
				return (int)result.Value;
			}
			catch (Exception)
			{				
				return 0;	// برای زمانی که تابع بالا وجود نداشته باشد
			}
		}

		/// <summary>
		/// Takes the same inputs as GetResult but calls the per-number procedure, which yields one
		/// HealthCheckFeedbackResultModel row per number.
		/// </summary>
		public IEnumerable<HealthCheckFeedbackResultModel> GetResultModel(DateTime startDate, SMSRoutes smsRouteId, OperatorType operatorType, out int resultCount)
		{
			var fromParam = new SqlParameter() { ParameterName = "from", Value = startDate };
			var smsRouteIdParam = new SqlParameter() { ParameterName = "smsRouteId", Value = smsRouteId };
			var operatorIdParam = new SqlParameter() { ParameterName = "operatorId", Value = operatorType };
			var feedBackCountParam = new SqlParameter() { ParameterName = "feedbackCount", Value = 0, Direction = ParameterDirection.Output };

			var results = context.Database.SqlQuery<HealthCheckFeedbackResultModel>("dbo.uspProvidersHealthCheckFeedback_GetResultPerNumber @from, @smsRouteId, @operatorId, @feedbackCount out"
				, fromParam, smsRouteIdParam, operatorIdParam, feedBackCountParam).ToList();

			resultCount = feedBackCountParam.Value as int? ?? 0;

			return results;
		}

		public IEnumerable<SMSInOutBox> GetNotReceivedSMSInOutBoxByNumbers(DataTable numbers, DateTime fromDate, SMSRoutes smsRouteId, SMSSendMethod sendMethod)
		{
			// Each row of numbers must fit dbo.mobilenumberarraytabletype.
			var numbersParam = new SqlParameter() { ParameterName = "numbers", SqlDbType = SqlDbType.Structured, Value = numbers, TypeName = "dbo.mobilenumberarraytabletype" };
			var fromParam = new SqlParameter() { ParameterName = "from", Value = fromDate };
			var smsRouteIdParam = new SqlParameter() { ParameterName = "smsRouteId", Value = smsRouteId };
			var sendMethodParam = new SqlParameter { ParameterName = "sendMethod", Value = sendMethod };

			// Rows from Database.SqlQuery are not tracked by the context, so changes to these
			// objects are not saved by SaveChanges.
			return context.Database.SqlQuery<SMSInOutBox>("dbo.uspProvidersHealthCheck_GetNotReceivedSMSInOutBoxListByNumber @numbers, @from, @smsRouteId, @sendMethod "
				, numbersParam, fromParam, smsRouteIdParam, sendMethodParam).ToList();
		}
	}
}

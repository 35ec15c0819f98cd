/*
 * Reads and writes the SMS-panel tables behind customer categories, scheduled customer SMS content
 * and the customers who should receive it, mostly through raw SQL and stored procedures run on one
 * injected Entity Framework context. Schedules are written by InsertOrUpdateCustomerSms, which can
 * first be checked with IsExistsDublicateRecord, and are read back by category, by id or as the
 * full active list. Recipients come from several lookups (test numbers, reminder numbers,
 * high-tariff numbers, numbers without an initial charge). Each schedule's sent numbers are then
 * stored through InsertCustomerSmsHistory, which is what GetCustomerNumbersNeedToSendReminderSms
 * checks to leave out numbers already sent for a schedule.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using SMSPanel.Domain.Models;
using SMSPanel.Domain.Abstract;
using System.Configuration;
using System.Data;
using System.Data.Entity;
using SMSPanel.Common;

namespace SMSPanel.Domain.Concrete
{
    public class EFCustomerSMSRepository : ICustomerSMSRepository
    {
        #region Private Members

        /// <summary>
        /// Every query and command in this class goes through this context's Database, so all of
        /// them share its connection handling and lifetime.
        /// </summary>
        private readonly SmsPanelContext _context;

        private IDbConnection DbConnection
        {
            get
            {
                return new SqlConnection(ConfigurationManager.ConnectionStrings["SmsPanelContext"].ConnectionString);
            }
        }

        #endregion Privae Members

        #region Constructors

        /// <summary>
        /// The argument must be the concrete SmsPanelContext. Any other ISmsPanelContext
        /// implementation makes this cast throw InvalidCastException at construction.
        /// </summary>
        public EFCustomerSMSRepository(ISmsPanelContext smsPanelContext)
        {
            _context = (SmsPanelContext)smsPanelContext;
        }

        #endregion Constructors

        #region Public METHOD

        /// <summary>
        /// گرفتن لیست دسته بندی مشتریان
        /// </summary>
        /// <returns></returns>
        public IEnumerable<CustomerCategoryDataModel> GetCustomerCategoryList()
        {
            // Only active categories are returned. The column names Id and CategoryName are mapped
            // onto the model's properties by name, and ToList runs the query immediately.
            var sqlQuery = "select c.Id , c.CategoryName from CustomerCategory c where c.IsActive = 1 ";
            return _context.Database.SqlQuery<CustomerCategoryDataModel>(sqlQuery).ToList();
        }

        /// <summary>
        /// گرفتن محتوای پیام برای یک دسته بندی مشخص
        /// </summary>
        /// <param name="customerCategoryId"></param>
        /// <returns></returns>
        public string GetSmsContent(int customerCategoryId, int timeCycleOnMinute)
        {
            var p1 = new SqlParameter()
            {
                ParameterName = "customerCategoryId",
                Value = customerCategoryId,
            };

            var p2 = new SqlParameter()
            {
                ParameterName = "timeCycleOnMinute",
                Value = timeCycleOnMinute,
            };

            var sql = "select c.Content from CustomerSmsSchedule c where c.CustomerCategory_Id = @customerCategoryId and  c.Send_TimeCycle_OnMinute = @timeCycleOnMinute ";

            // Returns null when no schedule matches the category and cycle. When several match,
            // the query has no ORDER BY, so which content comes first is not defined.
            return _context.Database.SqlQuery<string>(sql, p1, p2).FirstOrDefault();
        }

        /// <summary>
        /// Every argument is passed to the stored procedure. The return value is only what the
        /// procedure writes to its output parameter.
        /// </summary>
        public bool InsertOrUpdateCustomerSms(int customerCategoryId, int timeCycleOnMinute, string smsContent, int userIdCreator, int smsRuteId, decimal tariffValue, int smsScheduleId, bool repeatInTimeCycle)
        {
            var result = false;

            SqlParameter p1 =
                    new SqlParameter()
                    {
                        ParameterName = "@customerCategoryId",
                        Value = customerCategoryId,
                    };

            SqlParameter p2 =
                    new SqlParameter()
                    {
                        ParameterName = "@sendTimeCycleOnMinute",
                        Value = timeCycleOnMinute,
                    };

            SqlParameter p3 =
                    new SqlParameter()
                    {
                        ParameterName = "@smsContent",
                        Value = smsContent,
                    };

            SqlParameter p4 =
                    new SqlParameter()
                    {
                        ParameterName = "@userId",
                        Value = userIdCreator,
                    };

            SqlParameter p5 =
                    new SqlParameter()
                    {
                        ParameterName = "@route",
                        Value = smsRuteId,
                    };

            // The arguments are matched to the placeholders in the command text by parameter name,
            // so the order they are passed to ExecuteSqlCommand does not have to follow the text.
            SqlParameter p7 =
                   new SqlParameter()
                   {
                       ParameterName = "@smsScheduleId",
                       Value = smsScheduleId,
                   };

            SqlParameter p9 =
                   new SqlParameter()
                   {
                       ParameterName = "@repeatInTimeCycle",
                       Value = repeatInTimeCycle,
                   };

            // Declared as decimal(8,2), so values up to 999999.99 fit, with two fractional digits.
            SqlParameter p6 =
                    new SqlParameter()
                    {
                        ParameterName = "@tariffRange",
                        Value = tariffValue,
                        Precision = 8,
                        Scale = 2,
                        SqlDbType = System.Data.SqlDbType.Decimal,
                    };

            // The procedure fills this value on return. If it is left as DBNull, the cast to bool
            // after the call throws InvalidCastException.
            SqlParameter p8 =
                   new SqlParameter()
                   {
                       ParameterName = "result",
                       Value = result,
                       Direction = System.Data.ParameterDirection.Output
                   };

            // In T-SQL the "out" after @result binds that argument as the procedure's output
            // parameter.
            _context.Database.ExecuteSqlCommand(
                    "dbo.uspCustomerSms_InsertOrUpdateRecord @customerCategoryId, @sendTimeCycleOnMinute, @smsContent, @userId, @route,  @tariffRange, @smsScheduleId, @repeatInTimeCycle, @result out ", p1, p2, p3, p4, p5, p6, p7, p9, p8);

            return (bool)p8.Value;
        }

        public IEnumerable<string> GetCustomer_SmsTestNumberList()
        {
            // A number qualifies once it is at least 15 minutes old and SmsIsSend is null or 0.
            // For example, a row created at 10:00 is picked up from 10:15 on.
            var sqlQuery = "select c.PhoneNumber from Customers_SMSTest c where c.CreateDateTime <= DATEADD(MINUTE, -15, GETDATE()) and ISNULL(c.SmsIsSend, 0) = 0 ";

            return _context.Database.SqlQuery<string>(sqlQuery).ToList();
        }

        public IEnumerable<CustomerSmsScheduleDataModel> GetCustomerSmsScheduleList()
        {
            try
            {
                // ISNULL turns null columns into 0, so route, tariff and repeat flag always have a
                // value. The aliases SmsRouteId, TariffRange and RepeatInTimeCycle match the
                // model's property names.
                var sqlQuery = "select c.Id, c.CustomerCategory_Id, c.Content, c.Send_TimeCycle_OnMinute, ISNULL(c.WhatSmsRouteToTariffConsidered,0) as SmsRouteId, ISNULL(c.TariffRangeOnRial, 0) as TariffRange , ISNULL(c.RepeatInTimeCycle, 0) as RepeatInTimeCycle from CustomerSmsSchedule c where ISNULL(c.IsActive, 0) = 1 ";

                return _context.Database.SqlQuery<CustomerSmsScheduleDataModel>(sqlQuery).ToList();
            }
            catch (Exception ex)
            {
                // Only the stack trace is logged. The bare throw then rethrows the original
                // exception with its stack unchanged.
                QuickLog.Log("GetCustomerSmsScheduleList_Ex", ex.StackTrace.ToString(), "");
                throw;
            }
        }

        public IEnumerable<CustomerSmsScheduleDataModel> GetCustomerSmsScheduleList(int customerCagetgoryId)
        {
            try
            {
                // Uses the same columns and active filter as the overload above, and is further
                // limited to one customer category. The id is written straight into the query
                // text.
                var sqlQuery = $"select c.Id, c.CustomerCategory_Id, c.Content, c.Send_TimeCycle_OnMinute, ISNULL(c.WhatSmsRouteToTariffConsidered,0) as SmsRouteId, ISNULL(c.TariffRangeOnRial, 0) as TariffRange, ISNULL(c.RepeatInTimeCycle, 0) as RepeatInTimeCycle from CustomerSmsSchedule c where ISNULL(c.IsActive, 0) = 1 and c.CustomerCategory_Id = {customerCagetgoryId}  ";

                return _context.Database.SqlQuery<CustomerSmsScheduleDataModel>(sqlQuery).ToList();

            }
            catch (Exception ex)
            {
                QuickLog.Log("GetCustomerSmsScheduleList_Ex", ex.StackTrace.ToString(), "");
                throw;
            }
        }

        /// <summary>
        /// با استفاده از این متد شماره هایی که برای پیام یادآوری زمان تشکیل باشگاه باید پیام یادآوری خودکار ارسال شود در یک لیست قرار می گیرند
        /// </summary>
        /// <param name="howMinuteAfterStoreNumber"></param>
        /// <returns></returns>
        public IEnumerable<string> GetCustomerNumbersNeedToSendReminderSms(int howMinuteAfterStoreNumber, int customerScheduleId)
        {
            // A number is chosen when it is strictly older than the given minutes, has no history
            // row for this schedule and is not the MobileAlias of an aspnet_Users row. For
            // example, with 60 at 12:00, only rows created before 11:00 count.
            var sqlQuery = $"select c.PhoneNumber from Customers_SMSTest c where c.CreateDateTime < DATEADD(MINUTE, {howMinuteAfterStoreNumber * -1}, GETDATE()) and  c.PhoneNumber not in (select cs.Number from Customers_SentSMS_History cs where cs.CustomerSmsSchedule_Id = {customerScheduleId} ) " +
                               " and not exists (select top 1 1 from aspnet_Users au where au.MobileAlias = c.PhoneNumber) ";

            return _context.Database.SqlQuery<string>(sqlQuery).ToList();
        }

        public IEnumerable<CustomerMessageNumberPairs> GetUsersNumbersDoNotHasInitialCharge()
        {
            // The procedure's result columns SmsScheduleId, Content and Number are mapped by name
            // onto CustomerMessageNumberPairs.
            return _context.Database.SqlQuery<CustomerMessageNumberPairs>($"dbo.uspCustomerSms_ManageUsersNumbersDontHasInitialCharge ").ToList();
        }

        public bool InsertCustomerSmsHistory(int smsScheduleId, IEnumerable<string> numbers)
        {
            // Builds a table-valued parameter with one string column, Number. Its shape has to
            // match dbo.MobileNumberArrayTableType. An empty sequence sends an empty table.
            var values = new DataTable();
            values.Columns.Add("Number", typeof(string));
            foreach (var n in numbers)
            {
                values.Rows.Add(n);
            }

            SqlParameter p1 = new SqlParameter
            {
                ParameterName = "numbers",
                SqlDbType = SqlDbType.Structured,
                Value = values,
                TypeName = "dbo.MobileNumberArrayTableType"
            };

            SqlParameter p2 = new SqlParameter
            {
                ParameterName = "smsScheduleId",
                Value = smsScheduleId
            };

            SqlParameter p3 = new SqlParameter
            {
                ParameterName = "result",
                Value = false,
                Direction = ParameterDirection.Output
            };

            // DoNotEnsureTransaction stops EF from wrapping this call in a transaction of its own.
            // The procedure's result is read from the output parameter p3.
            _context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction, "dbo.uspCustomers_SentSMS_History_Insert @smsScheduleId, @numbers, @result out", p2, p1, p3);
            return (bool)p3.Value;
        }


        public string GetSmsScheduleContent(int id)
        {
            var p1 = new SqlParameter()
            {
                ParameterName = "@id",
                Value = id
            };

            string sqlQuery = "select c.Content from CustomerSmsSchedule c where c.Id = @id ";

            // Returns null when no schedule has this id.
            return _context.Database.SqlQuery<string>(sqlQuery, p1).FirstOrDefault();
        }

        public IEnumerable<string> GetUserNumbersHasMaxTariff(int smsRouteId, decimal tariff, int scheduleId)
        {
            var p1 = new SqlParameter()
            {
                ParameterName = "@smsRouteId",
                Value = smsRouteId,
            };

            var p2 = new SqlParameter()
            {
                ParameterName = "@smsScheduleId",
                Value = scheduleId,
            };

            var p3 = new SqlParameter()
            {
                ParameterName = "@tariff",
                Value = tariff,
                SqlDbType = System.Data.SqlDbType.Decimal,
                Precision = 8,
                Scale = 2
            };

            // There is no ToList here, so the returned query runs only when enumerated. It runs
            // again on each enumeration and needs the context still alive.
            return _context.Database.SqlQuery<string>($"uspCustomerSms_GetActiveHighTariffsNonVipUsersNumber  @smsRouteId, @tariff, @smsScheduleId ", p1, p3 ,p2);
        }

        /// <summary>
        /// آیا از نظر اطلاعات ثبتی قبلا مجموعه شرایطی در سیستم وجود دارد یا خیر
        /// </summary>
        /// <param name="customerCagegoryId">شماره گروه مشتری</param>
        /// <param name="sendTimeCycleOnMinute">چرخه زمانی ارسال</param>
        /// <param name="routeId">کدام روت در مورد قیمت تعرفه ها ملاک عمل قرار می گیرد</param>
        /// <param name="tariff">قیمت تعرفه</param>
        /// <returns></returns>
        public bool IsExistsDublicateRecord(int customerCagegoryId, int sendTimeCycleOnMinute, int routeId, decimal tariff)
        {
            var p1 = new SqlParameter()
            {
                ParameterName = "@smsRouteId",
                Value = routeId,
            };

            var p2 = new SqlParameter()
            {
                ParameterName = "@sendTimeCycleOnMinute",
                Value = sendTimeCycleOnMinute,
            };

            var p3 = new SqlParameter()
            {
                ParameterName = "@customerCagegoryId",
                Value = customerCagegoryId,
            };

            var p4 = new SqlParameter()
            {
                ParameterName = "@tariff",
                Value = tariff,
                SqlDbType = System.Data.SqlDbType.Decimal,
                Precision = 8,
                Scale = 2
            };

            // Returns 1 only when a matching row exists. Null route and tariff columns are
            // compared as 0, so routeId 0 with tariff 0 matches rows where both are null.
            string sqlQuery = "select top 1 1 " +
                              " from CustomerSmsSchedule c where c.CustomerCategory_Id = @customerCagegoryId and c.Send_TimeCycle_OnMinute = @sendTimeCycleOnMinute and ISNULL(c.WhatSmsRouteToTariffConsidered, 0) "
                              + " = @smsRouteId and ISNULL(c.TariffRangeOnRial, 0.0) = @tariff ";

            // With no match, FirstOrDefault gives null, GetValueOrDefault turns that into 0, and
            // the method returns false.
            return _context.Database.SqlQuery<int?>(sqlQuery, p1, p2, p3, p4).FirstOrDefault().GetValueOrDefault() == 1;
        }
        #endregion Public METHOD
    }

    /// <summary>
    /// Row shape for the procedure called in GetUsersNumbersDoNotHasInitialCharge. SmsScheduleId is
    /// nullable, so a null column maps without error.
    /// </summary>
    public class CustomerMessageNumberPairs
    {
        public int? SmsScheduleId { get; set; }
        public string Content { get; set; }
        public string Number { get; set; }
    }
}

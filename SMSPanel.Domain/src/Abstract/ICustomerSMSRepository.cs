/*
 * Contract for customer SMS scheduling that stands alone rather than extending IRepository. It
 * reads customer categories, schedules, content and test numbers, and stores schedule content with
 * its route and tariff. It selects numbers due for reminders or holding a maximum tariff, records
 * send history, and checks for duplicate schedule records.
 */
using SMSPanel.Domain.Concrete;
using SMSPanel.Domain.Entities;
using SMSPanel.Domain.Models;
using System.Collections.Generic;

namespace SMSPanel.Domain.Abstract
{
    public interface ICustomerSMSRepository
    {
        IEnumerable<CustomerCategoryDataModel> GetCustomerCategoryList();

        string GetSmsContent(int customerCategoryId, int timeCycleOnMinute);

        /// <summary>
        /// Takes category, time cycle in minutes, content, creator, route, tariff, schedule and a
        /// repeat flag, and returns a bool.
        /// </summary>
        bool InsertOrUpdateCustomerSms(int customerCategoryId, int timeCycleOnMinute, string smsContent, int userIdCreator, int smsRuteId,
            decimal tariffValue, int smsScheduleId, bool repeatInTimeCycle);

        IEnumerable<string> GetCustomer_SmsTestNumberList();

        IEnumerable<CustomerSmsScheduleDataModel> GetCustomerSmsScheduleList();

        IEnumerable<CustomerSmsScheduleDataModel> GetCustomerSmsScheduleList(int customerCagetgoryId);

        /// <summary>
        /// Pairs a minute offset with a schedule id.
        /// </summary>
        IEnumerable<string> GetCustomerNumbersNeedToSendReminderSms(int howMinuteAfterStoreNumber,int customerScheduleId);

        IEnumerable<string> GetUserNumbersHasMaxTariff(int smsRouteId, decimal tariff,int scheduleId);

        IEnumerable<CustomerMessageNumberPairs> GetUsersNumbersDoNotHasInitialCharge();

        bool InsertCustomerSmsHistory(int smsScheduleId, IEnumerable<string> numbers);

        string GetSmsScheduleContent(int id);

        bool IsExistsDublicateRecord(int customerCagegoryId, int sendTimeCycleOnMinute, int routeId, decimal tariff);
    }
}

using System;
using System.Collections.Generic;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Models;
using SMSPanel.Service.Concrete;
using Xunit;

namespace SMSPanel.Tests
{
    /// <summary>
    /// The delivery-report limitation window of DeliveryReportSetting, as SmsInOutBoxService applies it.
    /// </summary>
    public class DeliveryLimitationTests
    {
        [Fact]
        public void DeliveryLimitationHoldsOnItsLastDay()
        {
            // Limitation from today to today, all day: the date checks of
            // PrepareDeliveryReportForManyToMany compare today's date with both ends as text.
            var setting = new DeliveryReportSetting
            {
                LimitationIsActive = true,
                LimitationStartDateTime = DateTime.Today,
                LimitationEndDateTime = DateTime.Today,
                LimitationEndDateTimeHour = 23,
                LimitationEndDateTimeMinute = 59,
                LimitationMessage = "blocked"
            };
            var settings = Fake<ISettingRepository>.With(new Dictionary<string, Func<object[], object>> { ["GetDeliveryReportSetting"] = a => setting });
            var users = Fake<IUserRepository>.With(new Dictionary<string, Func<object[], object>> { ["UserHasForceAccessToGetDelivery"] = a => false });
            var service = new SmsInOutBoxService(null, null, null, users, null, null, null, settings, null, null, null, null, null, null);

            string errorMessage;
            Assert.False(service.PrepareDeliveryReportForManyToMany(EntityType.MagicQR, 1, false, out errorMessage));
            Assert.Equal("blocked", errorMessage);
        }
    }
}

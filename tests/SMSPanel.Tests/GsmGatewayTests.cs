using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using SMSPanel.Common.Enums;
using SMSPanel.Common.Extensions;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Entities;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Models;
using SMSPanel.Service.Concrete;
using SMSPanel.Service.Enums;
using Xunit;
using static SMSPanel.Tests.Fake;

namespace SMSPanel.Tests
{
    /// <summary>
    /// The SIM-card gateway jobs of SmsInOutBoxService: a group send queued on the gateway, then its
    /// delivery summary and send priority, and the priority's database form.
    /// </summary>
    public class GsmGatewayTests
    {
        [Fact]
        public void GatewayGroupSendSavesItsReferencesThenAnswersSummaryAndPriority()
        {
            var saved = new List<DataTable>();
            var sent = new List<object[]>();
            var box = new SMSInOutBox { ID = 4101, Users_ID_Creator = 1, From = "SimCard" };
            var boxes = Fake<ISmsInOutBoxRepository>.With(On(
                ("GetByID", a => box),
                ("UpdateOutBoxSent", a => { sent.Add(a); return null; })));
            long detailId = 0;
            var details = Fake<ISMSInOutBoxDetailRepository>.With(On(
                ("GetSMSInOutBoxDetailIdByNumbers", a => ((string[])a[1]).Select(m => new SmsOutboxDetailIdAndMobileModel { SmsOutboxDetailId = ++detailId, Mobile = m }).ToList()),
                ("BulkUpdate_RefId", a => { saved.Add((DataTable)a[0]); return null; }),
                ("InsertSMSInOutBoxDetailsSuccessfullyPosted", a => null)));
            var settings = Fake<ISettingRepository>.With(On(("GetDeliveryReportSetting", a => new DeliveryReportSetting())));
            var users = Fake<IUserRepository>.With(On(("UserHasForceAccessToGetDelivery", a => false)));
            var lines = Fake<ISMSLineRepository>.With(On(("HasDeliveryReport", a => true)));
            var service = new SmsInOutBoxService(boxes, details, null, users, null, null, null, settings, null, lines, null, null, null, null);
            var smsInfo = new SmsInfo { SMSRoute = SMSRoutes.MCISimCard, SendMethod = SMSSendMethod.Group, Message = "Hi", MobileNumbers = "09121234567 09351234567 09191234567", vNumber = "SimCard" };

            var result = service.DoGroupSendSms(SMSSendInvokedType.Direct, new User { ID = 1 }, box.ID, SMSStatus.Sending, 3, ref smsInfo,
                new SmsOperatorSetting(), "ip", 3, SimCardSmsProvider.SmsGatewayDevice, null);

            Assert.True(result.Success);
            var rows = Assert.Single(saved).Rows.Cast<DataRow>().ToList();
            Assert.Equal(3, rows.Count);
            Assert.All(rows, r => Assert.Equal(SMSSendStatus.Posted.GetValue(), r["Status"]));
            Assert.Equal(3, rows.Select(r => r["RefID"]).Distinct().Count());
            Assert.Equal(new object[] { box.ID, 3 }, Assert.Single(sent));

            Assert.Equal("3", service.SmsGatewayDeliverySummary(box).Message);
            Assert.True(service.SetSMSGatewaySMSPeriority(box.ID, 20).Success);
            var priority = service.GetSMSGatewaySMSPeriority(box);
            Assert.True(priority.Success);
            Assert.Equal("20", priority.Message);
            Assert.False(service.GetSMSGatewaySMSPeriority(new SMSInOutBox { ID = 4102 }).Success);
        }

        [Fact]
        public void GatewayResultsSavedOnRetryAreCountedOnceAndTheReportWindowHoldsTheSummary()
        {
            var sent = new List<object[]>();
            var box = new SMSInOutBox { ID = 4103, Users_ID_Creator = 1, From = "SimCard" };
            var boxes = Fake<ISmsInOutBoxRepository>.With(On(("GetByID", a => box), ("UpdateOutBoxSent", a => { sent.Add(a); return null; })));
            var saves = 0;
            var details = Fake<ISMSInOutBoxDetailRepository>.With(On(
                ("GetSMSInOutBoxDetailIdByNumbers", a => ((string[])a[1]).Select(m => new SmsOutboxDetailIdAndMobileModel { SmsOutboxDetailId = 1, Mobile = m }).ToList()),
                ("BulkUpdate_RefId", a => ++saves == 1 ? throw new TimeoutException() : (object)null),
                ("InsertSMSInOutBoxDetailsSuccessfullyPosted", a => null)));
            var setting = new DeliveryReportSetting { LimitationIsActive = true, LimitationStartDateTime = DateTime.Today, LimitationEndDateTime = DateTime.Today, LimitationEndDateTimeHour = 23, LimitationEndDateTimeMinute = 59, LimitationMessage = "blocked" };
            var settings = Fake<ISettingRepository>.With(On(("GetDeliveryReportSetting", a => setting)));
            var users = Fake<IUserRepository>.With(On(("UserHasForceAccessToGetDelivery", a => false)));
            var lines = Fake<ISMSLineRepository>.With(On(("HasDeliveryReport", a => true)));
            var service = new SmsInOutBoxService(boxes, details, null, users, null, null, null, settings, null, lines, null, null, null, null);
            var smsInfo = new SmsInfo { SMSRoute = SMSRoutes.MCISimCard, SendMethod = SMSSendMethod.Group, Message = "Hi", MobileNumbers = "09121234567 09351234567", vNumber = "SimCard" };

            service.DoGroupSendSms(SMSSendInvokedType.Direct, new User { ID = 1 }, box.ID, SMSStatus.Sending, 2, ref smsInfo,
                new SmsOperatorSetting(), "ip", 2, SimCardSmsProvider.SmsGatewayDevice, null);

            // The first save throws and the retry saves: one count is written, by the retry.
            Assert.Equal(2, saves);
            Assert.Equal(new object[] { box.ID, 2 }, Assert.Single(sent));
            var summary = service.SmsGatewayDeliverySummary(box);
            Assert.False(summary.Success);
            Assert.Equal("blocked", summary.Message);
        }

        [Fact]
        public void PriorityBelowOneStepIsZeroInTheDatabaseForm()
        {
            var service = new SmsInOutBoxService(null, null, null, null, null, null, null, null, null, null, null, null, null, null);

            Assert.Equal(0, service.TranslatePeriority(5, true));
            Assert.Equal(0, service.TranslatePeriority(0, false));
            Assert.Equal(-9999, service.TranslatePeriority(20, true));
        }
    }
}

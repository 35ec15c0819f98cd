/*
 * Drives SmsInOutBoxService through its public send and delivery-report methods, with fake
 * repositories whose named methods answer from the given lambdas. Several lambdas record their
 * arguments or the order of calls for the assertions. A failed group send is checked for its
 * refund. The report preparers are checked for their age limits, the page size they request,
 * paging past an empty batch, reading before refunding, and logging a failed page. A voice send is
 * checked for its sent count. The service takes fourteen constructor arguments, and each test
 * passes null for the ones it does not fill.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using SMSPanel.Common.Enums;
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
    /// SmsInOutBoxService: the refund after a failed send, the delivery-report dispatchers, the
    /// SIM-card report page size, the Asanak report's refund, many-to-many report paging and
    /// errors and the count of a voice send, each through the service's public path.
    /// </summary>
    public class SendAndReportTests
    {
        /// <summary>
        /// Compared verbatim, including its doubled space, so it must match the service's text
        /// character for character.
        /// </summary>
        private const string WeekOver = "به علت اینکه مهلت یک هفته ای گرفتن گزارش پایان یافته است، امکان گرفتن گزارش تحویل  وجود ندارد";

        [Fact]
        public void FailedDirectGroupSendRefundsTheChargedUnsentCost()
        {
            // A charged box (DecreaseCostIsDone) of 3 unsent numbers at 45.5; the Rahyab send fails
            // at once, as the operator setting carries no Rahyab account.
            var refunds = new List<object[]>();
            // Box 7 belongs to user 1. The unsent cost 45.5 and count 3 are what the refund is
            // expected to carry.
            var boxes = Fake<ISmsInOutBoxRepository>.With(On(
                ("GetByID", a => new SMSInOutBox { ID = 7, Users_ID_Creator = 1 }),
                ("UpdateStatus", a => true),
                ("DecreaseCostIsDone", a => true),
                ("GetNotSentDetailsCost", a => 45.5m),
                ("GetNotSentDetailsCount", a => 3)));
            // Every DoRefundSmsCost call is recorded with its arguments, so the refund's box, type
            // and amount can be checked afterwards.
            var transactions = Fake<ITransactionRepository>.With(On(("DoRefundSmsCost", a => { refunds.Add(a); return true; })));
            // Only the box and transaction repositories are given; the other twelve slots stay
            // null.
            var service = new SmsInOutBoxService(boxes, null, transactions, null, null, null, null, null, null, null, null, null, null, null);
            var smsInfo = new SmsInfo { SMSRoute = SMSRoutes.Rahyab, SendMethod = SMSSendMethod.Group, Message = "Hi", MobileNumbers = "09121234567", vNumber = "100012345" };

            // smsInfo is passed by ref, so the method may change it.
            var result = service.DoGroupSendSms(SMSSendInvokedType.Direct, new User { ID = 1 }, 7, SMSStatus.Sending, 1, ref smsInfo,
                new SmsOperatorSetting(), "ip", 3, SimCardSmsProvider.None, null);

            Assert.False(result.Success);
            var refund = Assert.Single(refunds);
            // Arguments 1 to 3 are checked: box 7, RefundFailedSms and the whole unsent cost 45.5.
            // Argument 0 is not compared.
            Assert.Equal(new object[] { 7, TransactionType.RefundFailedSms, 45.5m }, new[] { refund[1], refund[2], refund[3] });
        }

        /// <summary>
        /// One sender line per route family, plus the Asanak, SimCard and Candoo line names, shows
        /// that every report path refuses a ten-day-old send with the same message.
        /// </summary>
        [Theory]
        [InlineData("100012345")]   // Rahyab
        [InlineData("300012345")]   // Magfa
        [InlineData("500021234")]   // SLS
        [InlineData("Asanak")]
        [InlineData("SimCard")]
        [InlineData("Candoo")]
        public void ForcedReportOfAnOldSendGetsTheOneWeekMessage(string line)
        {
            var settings = Fake<ISettingRepository>.With(On(("GetDeliveryReportSetting", a => new DeliveryReportSetting())));
            // The line is said to have delivery reports, so the refusal the test expects is the
            // age one.
            var lines = Fake<ISMSLineRepository>.With(On(("HasDeliveryReport", a => true)));
            var service = new SmsInOutBoxService(null, null, null, null, null, null, null, settings, null, lines, null, null, null, null);
            // Ten days back lies past the one-week window.
            var box = new SMSInOutBox { ID = 7, From = line, Count = 1, ActionDateTime = DateTime.Now.AddDays(-10) };

            string errorMessage;
            // The second argument, true, is the forced request. The method returns false and puts
            // its reason in errorMessage.
            Assert.False(service.PrepareDeliveryReport(box, true, false, out errorMessage));
            Assert.Equal(WeekOver, errorMessage);
        }

        [Theory]
        [InlineData(SimCardSmsProvider.Signal, 300)]
        [InlineData(SimCardSmsProvider.Gsm, 100)]
        public void SimCardReportAsksForPagesOfTheProvidersSize(SimCardSmsProvider provider, int size)
        {
            var pages = new List<object[]>();
            var boxes = Fake<ISmsInOutBoxRepository>.With(On(("SetRefundProcess", a => false), ("SetDeliveryReportRequest", a => null)));
            // Each page request is recorded. Returning an empty batch is expected to stop paging
            // after the first request.
            var details = Fake<ISMSInOutBoxDetailRepository>.With(On(("GetSimcardBatcthForDelivery", a => { pages.Add(a); return new SMSInOutBoxDetail[0]; })));
            // GetTopParent answers with the Welrira user as an int.
            var users = Fake<IUserRepository>.With(On(("GetTopParent", a => (int)UsersName.Welrira)));
            var settings = Fake<ISettingRepository>.With(On(("GetSimCardSetting", a => new SimCardSetting())));
            var service = new SmsInOutBoxService(boxes, details, null, users, null, null, null, settings, null, null, null, null, null, null);
            // A send an hour old is inside the report window, so the page request is reached.
            var box = new SMSInOutBox { ID = 7, From = "SimCard", Count = 1, SimCardSmsProvider = provider, ActionDateTime = DateTime.Now.AddHours(-1) };

            string errorMessage;
            Assert.True(service.SimCardPrepareDeliveryReport(box, out errorMessage));
            // The single request carries box 7, 1, and the provider's size: 300 for Signal, 100
            // for Gsm.
            Assert.Equal(new object[] { 7, 1, size }, Assert.Single(pages));
        }

        [Fact]
        public void ManyToManyReportPagesOnPastAPageWithNoSentRow()
        {
            // Page 1 holds only an unsent row, page 2 a sent one: the report must still ask about page 2.
            var send = new CorrespondingSend { SenderLine = new SMSLine { Number = "Asanak" }, Users_ID_Creator = 1, TotalNumbersCount = 2, ActionDateTime = DateTime.Now.AddHours(-1) };
            var sends = Fake<ICorrespondingSendRepository>.With(On(("GetByID", a => send), ("SetRefundProcess", a => false), ("SetDeliveryReportRequest", a => null)));
            // Pages are served in order: first only unsent row 11, then sent row 22, then an empty
            // page.
            var pages = new[] { new[] { new SMSInOutBoxDetail { RefId = "11", SendStatus = SMSSendStatus.NotSent } }, new[] { new SMSInOutBoxDetail { RefId = "22", SendStatus = SMSSendStatus.Sent } }, new SMSInOutBoxDetail[0] };
            var asked = new List<string>();
            // a[2] is used as the 1-based page number to choose the page. Each batch check records
            // the RefIds it receives.
            var details = Fake<ISMSInOutBoxDetailRepository>.With(On(
                ("GetListForManyToMany", a => pages[(int)a[2] - 1]),
                ("ExistNotDeliveredInBatchForManyToManySend", a => { asked.AddRange(((RefItem[])a[2]).Select(r => r.RefId)); return false; })));
            var users = Fake<IUserRepository>.With(On(("GetTopParent", a => (int)UsersName.Welrira)));
            var settings = Fake<ISettingRepository>.With(On(("GetAsanakSetting", a => new AsanakSetting())));
            // The CorrespondingSend repository fills the eleventh constructor slot.
            var service = new SmsInOutBoxService(null, details, null, users, null, null, null, settings, null, null, sends, null, null, null);

            string errorMessage;
            Assert.True(service.AsanakManyToManyPrepareDeliveryReport(EntityType.CorrespondingSend, 5, false, out errorMessage));
            // Only 22 is asked about. The unsent row is not checked, and a page with no sent row
            // does not end the paging.
            Assert.Equal(new[] { "22" }, asked);
        }

        [Fact]
        public void ManyToManyReportOfAnArianTellLineReachesItsAgeCheck()
        {
            // The ArianTell preparer accepts sends from yesterday's midnight on, with the one-week wording.
            var send = new IntelligentSend { SenderLine = new SMSLine { Number = "99981234" }, Users_ID_Creator = 1, ActionDateTime = DateTime.Now.AddDays(-3) };
            // Three days back is older than yesterday's midnight but within a week. The refusal
            // therefore shows this path's narrower window.
            var sends = Fake<IIntelligentSendRepository>.With(On(("GetByID", a => send)));
            var settings = Fake<ISettingRepository>.With(On(("GetDeliveryReportSetting", a => new DeliveryReportSetting())));
            // The user has no forced access to delivery reports.
            var users = Fake<IUserRepository>.With(On(("UserHasForceAccessToGetDelivery", a => false)));
            var lines = Fake<ISMSLineRepository>.With(On(("HasDeliveryReport", a => true)));
            // The IntelligentSend repository fills the twelfth slot and the line repository the
            // tenth.
            var service = new SmsInOutBoxService(null, null, null, users, null, null, null, settings, null, lines, null, sends, null, null);

            string errorMessage;
            Assert.False(service.PrepareDeliveryReportForManyToMany(EntityType.IntelligentSend, 5, false, out errorMessage));
            Assert.Equal(WeekOver, errorMessage);
        }

        [Fact]
        public void AsanakReportRefundsAfterItReadTheStates()
        {
            // A send neither refunded nor done: the refund is claimed after the pages were read.
            var calls = new List<string>();
            // Both fakes append to one list, so the list keeps the order of calls across the two
            // repositories.
            var boxes = Fake<ISmsInOutBoxRepository>.With(On(("DeliveryReportIsDone", a => false), ("SetRefundProcess", a => { calls.Add("refund"); return false; }), ("SetDeliveryReportRequest", a => null)));
            var details = Fake<ISMSInOutBoxDetailRepository>.With(On(("GetAsanakBatcthForDelivery", a => { calls.Add("page"); return new SMSInOutBoxDetail[0]; })));
            // The sender line is not an OTP line.
            var otpLines = Fake<IUserOTPLineRepository>.With(On(("IsOTPUserLineNumber", a => false)));
            var users = Fake<IUserRepository>.With(On(("GetTopParent", a => (int)UsersName.Welrira)));
            var settings = Fake<ISettingRepository>.With(On(("GetAsanakSetting", a => new AsanakSetting())));
            // The OTP-line repository fills the thirteenth slot.
            var service = new SmsInOutBoxService(boxes, details, null, users, null, null, null, settings, null, null, null, null, otpLines, null);
            var box = new SMSInOutBox { ID = 7, From = "Asanak", Count = 1, ActionDateTime = DateTime.Now.AddHours(-1) };

            string errorMessage;
            Assert.True(service.AsanakPrepareDeliveryReport(box, false, out errorMessage));
            // The page is read before the refund is claimed, and the empty batch means there is
            // only one page call.
            Assert.Equal(new[] { "page", "refund" }, calls);
        }

        [Fact]
        public void ManyToManyArianTellReportLogsAFailedPage()
        {
            var send = new IntelligentSend { SenderLine = new SMSLine { Number = "99981234" }, Users_ID_Creator = 1, ActionDateTime = DateTime.Now.AddHours(-1) };
            var sends = Fake<IIntelligentSendRepository>.With(On(("GetByID", a => send), ("DeliveryReportIsDone", a => false)));
            // Every page read throws. The method still returns true, so the failure does not reach
            // the caller.
            var details = Fake<ISMSInOutBoxDetailRepository>.With(On(("GetListForManyToMany", a => throw new TimeoutException())));
            var users = Fake<IUserRepository>.With(On(("GetTopParent", a => (int)UsersName.Selnora)));
            var service = new SmsInOutBoxService(null, details, null, users, null, null, null, null, null, null, null, sends, null, null);
            var log = new StringWriter();
            var listener = new TextWriterTraceListener(log);

            // With no database here, QuickLog writes its entry to the trace listeners.
            Trace.Listeners.Add(listener);
            try
            {
                string errorMessage;
                Assert.True(service.ArianTellManyToManyPrepareDeliveryReport(EntityType.SmsTextIntelligentSend, 4201, out errorMessage));
            }
            finally
            {
                // Removing the listener in finally keeps other tests from writing into this log,
                // even when the assertion throws.
                Trace.Listeners.Remove(listener);
            }
            // The log entry must name the send's ID 4201 after the fixed phrase.
            Assert.Contains("با کد پیگیری 4201", log.ToString());
        }

        [Fact]
        public void VoiceSendThatZarinCallRefusesCountsNoneSent()
        {
            // The ZarinCall API (ZarinCallApiUrl in App.config) answers message id -1.
            var sent = new List<object[]>();
            // Each UpdateOutBoxSent call is recorded so the count the service reports can be
            // checked.
            var boxes = Fake<ISmsInOutBoxRepository>.With(On(("UpdateOutBoxSent", a => { sent.Add(a); return null; })));
            var details = Fake<ISMSInOutBoxDetailRepository>.With(On(("BulkUpdate", a => null)));
            var service = new SmsInOutBoxService(boxes, details, null, null, null, null, null, null, null, null, null, null, null, null);
            // Ids holds one detail ID, 31, for the one number.
            var voice = new VoiceSMSInfo { VoiceId = "v1", MobileNumbers = "09121234567", Ids = new long[] { 31 } };
            using (var api = new HttpListener())
            {
                api.Prefixes.Add(ConfigurationManager.AppSettings["ZarinCallApiUrl"]);
                api.Start();
                // The reply is prepared before the send, so the first request to the listener gets
                // JSON whose MessageId is -1.
                var answer = api.GetContextAsync().ContinueWith(t =>
                {
                    var body = Encoding.UTF8.GetBytes("{\"Data\":{\"MessageId\":\"-1\"}}");
                    t.Result.Response.ContentType = "application/json";
                    t.Result.Response.OutputStream.Write(body, 0, body.Length);
                    t.Result.Response.Close();
                });

                // The call returns true for box 9 even though the API refused the message.
                Assert.True(service.GroupSendVoiceSms(new User { ID = 1 }, ref voice, 9, "ip", 3, 1));
                // Waiting up to five seconds lets the reply finish before the listener is
                // disposed.
                answer.Wait(5000);
            }
            // Exactly one update is made, reporting box 9 with 0 sent.
            Assert.Equal(new object[] { 9, 0 }, Assert.Single(sent));
        }
    }
}

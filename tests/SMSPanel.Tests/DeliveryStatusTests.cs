using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Helpers;
using SMSPanel.Common.Extensions;
using SMSPanel.Service.Concrete.RpgAgeAndSex;
using Xunit;

namespace SMSPanel.Tests
{
    /// <summary>
    /// Carrier delivery codes mapped member by member onto the Domain delivery enums
    /// (Helper.SmsStatus.cs), which the delivery-report paths store by GetValue.
    /// </summary>
    public class DeliveryStatusTests
    {
        /// <summary>
        /// Matching ignores case and surrounding spaces (" mt_delivered "). Pending counts as
        /// Check_OK. Unrecognised text and null both give Unknown.
        /// </summary>
        [Theory]
        [InlineData("CHECK_OK", RahyabSMSDelivery.Check_OK)]
        [InlineData("Pending", RahyabSMSDelivery.Check_OK)]
        [InlineData(" mt_delivered ", RahyabSMSDelivery.MT_Delivered)]
        [InlineData("GW-FAILED", RahyabSMSDelivery.Check_Error)]
        [InlineData("SMSSEND_FAILED", RahyabSMSDelivery.SMS_Failed)]
        [InlineData("QUEUED", RahyabSMSDelivery.Unknown)]
        [InlineData(null, RahyabSMSDelivery.Unknown)]
        public void RahyabStatusTextMapsToRahyabDelivery(string text, RahyabSMSDelivery expected)
        {
            // Only DeliveryStatus is set, so the mapping must depend on that field alone.
            var status = new ClsStatus.STC_SMSStatus { DeliveryStatus = text };

            // SmsInOutBoxService stores Helper.RahyabDeliverConvert(status).GetValue().
            Assert.Equal((int)expected, Helper.RahyabDeliverConvert(status).GetValue());
        }

        /// <summary>
        /// Codes outside the listed set fall to Unknown, e.g. 3.
        /// </summary>
        [Theory]
        [InlineData(-1, MagfaSMSDelivery.NotSent)]
        [InlineData(1, MagfaSMSDelivery.Delivered)]
        [InlineData(2, MagfaSMSDelivery.NotDelivered)]
        [InlineData(8, MagfaSMSDelivery.RecievedITC)]
        [InlineData(16, MagfaSMSDelivery.NotRecievedITC)]
        [InlineData(3, MagfaSMSDelivery.Unknown)]
        public void MagfaCodes(int code, MagfaSMSDelivery expected)
        {
            Assert.Equal(expected, Helper.MagfaDelivery(code));
        }

        /// <summary>
        /// 39 and 60 sit near mapped codes 48 and 58 yet give Unknown, so mapping is by exact
        /// value.
        /// </summary>
        [Theory]
        [InlineData(-1, SlsSmsDelivery.InReportingProcess)]
        [InlineData(48, SlsSmsDelivery.Delivered)]
        [InlineData(58, SlsSmsDelivery.IsPreparing)]
        [InlineData(86, SlsSmsDelivery.NotDeliveredToPhone)]
        [InlineData(6913, SlsSmsDelivery.StartRangeError)]
        [InlineData(39, SlsSmsDelivery.Unknown)]
        [InlineData(60, SlsSmsDelivery.Unknown)]
        public void SlsCodes(int code, SlsSmsDelivery expected)
        {
            Assert.Equal(expected, Helper.SlsDelivery(code));
        }

        /// <summary>
        /// 1 is not a success code here. It maps to Unknown.
        /// </summary>
        [Theory]
        [InlineData(0, RpgSmsDelivery.Pending)]
        [InlineData(2, RpgSmsDelivery.SendSuccessfully)]
        [InlineData(5, RpgSmsDelivery.Failed)]
        [InlineData(9, RpgSmsDelivery.Rejected)]
        [InlineData(1, RpgSmsDelivery.Unknown)]
        public void Rpg5000Codes(int code, RpgSmsDelivery expected)
        {
            Assert.Equal(expected, Helper.Rpg5000Delivery(code));
        }

        [Fact]
        public void Rpg5000AnswerIsReadAsPairsOrCodesInAskedOrder()
        {
            var asked = new[] { "11", "12", "13" };

            // Pairs may use ":" or "=" and be split by "," or ";". Order in the answer doesn't
            // matter, and the malformed "x:y" is dropped.
            var pairs = Helper.ParseRpg5000Delivery("12:5, 11=2; x:y", asked);
            // Bare codes are assigned by position in the asked list: 2 goes to "11" and 5 to "12".
            // The "abc" yields no entry, so "13" is absent.
            var bare = Helper.ParseRpg5000Delivery("2 5 abc", asked);

            Assert.Equal(2, pairs.Count);
            Assert.Equal(5, pairs["12"]);
            Assert.Equal(2, pairs["11"]);
            Assert.Equal(2, bare.Count);
            Assert.Equal(2, bare["11"]);
            Assert.Equal(5, bare["12"]);
            // An empty answer gives an empty result rather than an exception.
            Assert.Empty(Helper.ParseRpg5000Delivery("", asked));
        }

        /// <summary>
        /// The same code goes through two mappings. 7 and 10 are None for the SIM card gateway but
        /// E8 and Archived for Candoo, and 0 is None in both.
        /// </summary>
        [Theory]
        [InlineData(1, SimCardSmsDelivery.SendSuccessfully, CandooSmsDelivery.SendSuccessfully)]
        [InlineData(3, SimCardSmsDelivery.Failed, CandooSmsDelivery.Failed)]
        [InlineData(6, SimCardSmsDelivery.ErrorInSend, CandooSmsDelivery.ErrorInSend)]
        [InlineData(7, SimCardSmsDelivery.None, CandooSmsDelivery.E8)]
        [InlineData(10, SimCardSmsDelivery.None, CandooSmsDelivery.Archived)]
        [InlineData(0, SimCardSmsDelivery.None, CandooSmsDelivery.None)]
        public void SimCardGatewayAndCandooCodes(int code, SimCardSmsDelivery simCard, CandooSmsDelivery candoo)
        {
            Assert.Equal(simCard, Helper.SimCardDelivery(code));
            Assert.Equal(candoo, Helper.CandooDelivery(code));
        }

        [Theory]
        [InlineData(1, ArianTellSmsDelivery.Delivered)]
        [InlineData(2, ArianTellSmsDelivery.UnDelivered)]
        [InlineData(11, ArianTellSmsDelivery.Undeliverable)]
        [InlineData(13, ArianTellSmsDelivery.NotSent)]
        [InlineData(27, ArianTellSmsDelivery.InvalidMobile)]
        [InlineData(99, ArianTellSmsDelivery.Unknown)]
        public void ArianTellCodes(int code, ArianTellSmsDelivery expected)
        {
            Assert.Equal(expected, Helper.ArianTellDelivery(code));
        }

        /// <summary>
        /// -1 differs per carrier: MessageNotFound here, NotSent for Magfa, InReportingProcess for
        /// Sls.
        /// </summary>
        [Theory]
        [InlineData(-1, AsanakSmsDelivery.MessageNotFound)]
        [InlineData(6, AsanakSmsDelivery.Delivered)]
        [InlineData(8, AsanakSmsDelivery.TelecomsWasReject)]
        [InlineData(3, AsanakSmsDelivery.Unknown)]
        public void AsanakCodes(int code, AsanakSmsDelivery expected)
        {
            Assert.Equal(expected, Helper.AsanakDelivery(code));
        }

        /// <summary>
        /// "Sent at" followed by any timestamp maps to Delivered. Unrecognised text gives Invalid,
        /// not Unknown.
        /// </summary>
        [Theory]
        [InlineData("Not approve.", SlsSmsDelivery.ScheduledAndNotApproved)]
        [InlineData("Not sent yet.", SlsSmsDelivery.ScheduledForLaterSending)]
        [InlineData("Sent at 1403/01/01 10:00", SlsSmsDelivery.Delivered)]
        [InlineData("Sending", SlsSmsDelivery.Sending)]
        [InlineData("Not found!", SlsSmsDelivery.NotFound)]
        [InlineData("Error!", SlsSmsDelivery.Error)]
        [InlineData("?", SlsSmsDelivery.Invalid)]
        public void RpgAgeAndSexDeliveryTextMapsToSlsStatus(string text, SlsSmsDelivery expected)
        {
            Assert.Equal(expected, RpgAgeAndSexManager.ConvertStatusAsSlsSmsDelivery(text));
        }
    }
}

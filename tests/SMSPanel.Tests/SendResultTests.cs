using System.Collections.Generic;
using SMSPanel.RPGWebService;
using SMSPanel.Service.Concrete;
using SMSPanel.Service.Models;
using Xunit;

namespace SMSPanel.Tests
{
    /// <summary>
    /// Whether a carrier refused a group send as a whole (SmsOperatorSend.GroupSendHasError), which
    /// decides between applying per-number results and retrying or refunding the send.
    /// </summary>
    public class SendResultTests
    {
        private static RahyabSendResultModel Rahyab(params string[] statusAndBatch) => new RahyabSendResultModel
        {
            SendResult = new List<RahyabBatchSendResult> { new RahyabBatchSendResult { Status = statusAndBatch[0], BatchId = statusAndBatch[1] } }
        };

        [Fact]
        public void WholeSendRefusalIsAnErrorButPerNumberRefusalIsNot()
        {
            Assert.True(SmsOperatorSend.GroupSendHasError(null));
            Assert.False(SmsOperatorSend.GroupSendHasError(new GroupSendResultModel()));

            // Rahyab: CHECK_OK is taken; a black-listed destination is refused per number only.
            Assert.False(SmsOperatorSend.GroupSendHasError(new GroupSendResultModel { RahyabSendResult = Rahyab("CHECK_OK", "123") }));
            Assert.False(SmsOperatorSend.GroupSendHasError(new GroupSendResultModel { RahyabSendResult = Rahyab("False", "CDATA[BLACKLISTED_DESTINATION") }));
            Assert.True(SmsOperatorSend.GroupSendHasError(new GroupSendResultModel { RahyabSendResult = Rahyab("False", "CDATA[INVALID_USER") }));

            // Magfa: ids of 1000 and up are message ids, smaller values error codes.
            Assert.True(SmsOperatorSend.GroupSendHasError(new GroupSendResultModel { MagfaSendResult = new long[] { 27, 27 } }));
            Assert.False(SmsOperatorSend.GroupSendHasError(new GroupSendResultModel { MagfaSendResult = new long[] { 27, 123456 } }));

            Assert.True(SmsOperatorSend.GroupSendHasError(new GroupSendResultModel { Rpg5000SendSmsResponse = new RpgSendSmsResponse { RefIds = new[] { "0", "-5" } } }));
            Assert.True(SmsOperatorSend.GroupSendHasError(new GroupSendResultModel { CandooSendResult = new[] { new CandooSendResultModel { Mobile = "09121234567" } } }));
            Assert.False(SmsOperatorSend.GroupSendHasError(new GroupSendResultModel { CandooSendResult = new[] { new CandooSendResultModel { ID = "77" } } }));
        }
    }
}

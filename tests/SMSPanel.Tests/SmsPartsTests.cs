using SMSPanel.Common;
using SMSPanel.Common.Enums;
using SMSPanel.Domain.Helpers;
using Xunit;

namespace SMSPanel.Tests
{
    /// <summary>
    /// Message parts (Entities/SMSParts) as the send paths fill them through Helper.ParseSms,
    /// and the GSM-7 / UCS-2 page rules of CommonHelper beneath it.
    /// </summary>
    public class SmsPartsTests
    {
        [Fact]
        public void ParseSmsFillsLanguagePagesLengthAndSimCardPages()
        {
            var persian = new string('س', 71);

            var parts = Helper.ParseSms(persian, "10001234");

            Assert.Equal(SMSLang.FA, parts.SMSLanguage);
            Assert.Equal(2, parts.PageCount);
            Assert.Equal(2, parts.SimCardPageCount);
            Assert.Equal(71, parts.CharCount);
        }

        [Theory]
        [InlineData(160, 'a', 1)]
        [InlineData(161, 'a', 2)]
        [InlineData(306, 'a', 2)]
        [InlineData(307, 'a', 3)]
        [InlineData(80, '{', 1)]   // extension-table characters take two slots
        [InlineData(81, '{', 2)]
        [InlineData(70, 'س', 1)]
        [InlineData(71, 'س', 2)]
        [InlineData(134, 'س', 2)]
        [InlineData(135, 'س', 3)]
        [InlineData(0, 'a', 0)]
        public void PageCountFollowsGsm7AndUcs2Limits(int length, char c, int pages)
        {
            Assert.Equal(pages, CommonHelper.GetSmsPageCount(new string(c, length), "SimCard"));
        }

        [Theory]
        [InlineData("Hello, world! 123", SMSLang.EN)]
        [InlineData("Prix: 5€ [ok] ÄÖÜ é", SMSLang.EN)]
        [InlineData("", SMSLang.EN)]
        [InlineData("سلام", SMSLang.FA)]
        [InlineData("Hello سلام", SMSLang.FA)]
        [InlineData("á", SMSLang.FA)]       // not in the GSM alphabet, so UCS-2
        public void LanguageIsEnOnlyWhenEveryCharacterIsGsm7(string text, SMSLang lang)
        {
            Assert.Equal(lang, CommonHelper.GetSmsLang(text));
        }
    }
}

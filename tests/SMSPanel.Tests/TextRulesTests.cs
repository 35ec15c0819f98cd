/*
 * Checks, with xUnit theories and facts, the static Helper clean-ups and the string extension
 * methods against fixed inputs and expected outputs. Each test calls one clean-up directly and
 * shares no state, so the tests can run in any order.
 */
using System.Linq;
using SMSPanel.Common.Extensions;
using SMSPanel.Domain.Helpers;
using Xunit;

namespace SMSPanel.Tests
{
    /// <summary>
    /// Text and number clean-ups the repositories and send paths run before the database sees the
    /// text: search screening, opt-out footer, recipient lists and mobile numbers.
    /// </summary>
    public class TextRulesTests
    {
        [Theory]
        [InlineData("ali'; --", "ali")]
        [InlineData("50% [x]", "50 x")]
        [InlineData("a-/**/-b", "ab")]          // a removed mark must not leave a new one
        [InlineData("x\"y`z\\w<b>", "xyzwb")]
        [InlineData("tab\tnew\nline", "tabnewline")]
        [InlineData("  علی رضا ", "علی رضا")]
        public void SearchTextLosesQuotesLikePatternsCommentsAndControls(string query, string expected)
        {
            Assert.Equal(expected, Helper.RemoveInvalidChar(query));
            // The extension method must give the same result as the Helper call for every case, so
            // the two cannot drift apart.
            Assert.Equal(expected, query.RemoveInvalidChar());
        }

        [Theory]
        [InlineData("سلام\nلغو11", "سلام")]
        [InlineData("سلام لغو ۱۱", "سلام")]
        [InlineData("سلام\nلغو11\nلغو١١", "سلام")]
        [InlineData("لغو برنامه", "لغو برنامه")]
        [InlineData(null, "")]
        public void OptOutFooterIsRemovedEverywhere(string content, string expected)
        {
            // Footers with Latin, Persian or Arabic-Indic digits, whether after a newline or a
            // space, are all removed, even when repeated. The word alone without digits stays, and
            // null comes back empty.
            Assert.Equal(expected, Helper.RemoveOffWords(content));
        }

        [Fact]
        public void RecipientListIsSplitAndWrittenInNationalForm()
        {
            var numbers = "+98912-123-4567, ۹۱۲۱۲۳۴۵۶۸;00989351234567\n989211234567،(0912)1234567".FormatDirectNumber().ToList();

            // Entries split on comma, semicolon, newline and the Arabic comma come back in input
            // order. The repeated 09121234567 stays, so duplicates are not dropped. For example,
            // "+98912-123-4567" loses its dashes and the +98 becomes 0.
            Assert.Equal(new[] { "09121234567", "09121234568", "09351234567", "09211234567", "09121234567" }, numbers);
            Assert.Empty("  ".FormatDirectNumber());
            // EFSMSLineRepository passes line numbers: only mobile numbers are rewritten.
            Assert.Equal(new[] { "9998123456", "SimCard", "09121234567" }, "9998123456, SimCard, +98912-123-4567".FormatDirectNumber());
        }

        [Theory]
        [InlineData("+989121234567", "09121234567")]
        [InlineData("0989121234567", "09121234567")]
        [InlineData("912 123-4567", "09121234567")]
        [InlineData("٩١٢١٢٣٤٥٦٧", "09121234567")]
        [InlineData(" 02188776655 ", "02188776655")]  // no mobile number: trimmed, not changed
        [InlineData(null, null)]
        public void MobileNumberGetsTheZeroPrefixForm(string number, string expected)
        {
            // The forms +98, 098, no leading zero and Arabic-Indic digits all end as 09 followed
            // by nine digits.
            Assert.Equal(expected, number.FixMobileNumberWithZeroPrefix());
        }

        [Theory]
        [InlineData(" 1, 2 ,x,-3,4;drop", "1,2,-3")]
        [InlineData("'5','6'", "")]
        [InlineData(null, "")]
        public void IdListsKeepOnlyWholeNumbers(string ids, string expected)
        {
            // An entry with any non-digit is dropped whole, so "4;drop" and the quoted ids vanish.
            // Negatives pass, and the kept entries are trimmed and joined with commas and no
            // spaces.
            Assert.Equal(expected, ids.FixInWhereClauseValues());
        }

        [Fact]
        public void SearchTextTakesTheStoredArabicYehAndKaf()
        {
            // ToArabic maps U+06CC to U+064A and U+06A9 to U+0643, and ReplacePersianYehKeh maps
            // them back. On these two letters each method undoes the other.
            Assert.Equal("\u064A\u0643", "\u06CC\u06A9".ToArabic());
            Assert.Equal("\u06CC\u06A9", "\u064A\u0643".ReplacePersianYehKeh());
        }
    }
}

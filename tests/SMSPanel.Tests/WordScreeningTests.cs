using System;
using System.Collections.Generic;
using System.Linq;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Models;
using SMSPanel.Service.Concrete;
using Xunit;

namespace SMSPanel.Tests
{
    /// <summary>
    /// Screening of a quick send in SmsInOutBoxService.DoSimpleSendSms: a public line's text gets
    /// exactly one opt-out footer, then the forbidden words the repository finds stop the send with
    /// a message naming them. Repositories are stood in for.
    /// </summary>
    public class WordScreeningTests
    {
        /// <summary>
        /// Text passed to the most recent ExtractInvalidWords call; null until the lookup runs.
        /// </summary>
        private string _screened;

        private SmsInOutBoxService Service(bool wordLookupFails)
        {
            var users = Fake<IUserRepository>.With(new Dictionary<string, Func<object[], object>> { ["GetTopParent"] = a => 5 });
            var lines = Fake<ISMSLineRepository>.With(new Dictionary<string, Func<object[], object>> { ["IsServiceLine"] = a => false });
            // An empty validation message lets the sender number pass, so the send reaches word
            // screening.
            var userLines = Fake<IUserLineRepository>.With(new Dictionary<string, Func<object[], object>> { ["GetValidateSenderNumberMessage"] = a => string.Empty });
            var words = Fake<ISMSInvalidWordRepository>.With(new Dictionary<string, Func<object[], object>>
            {
                ["ExtractInvalidWords"] = a =>
                {
                    // The second argument is the text being screened.
                    _screened = (string)a[1];
                    if (wordLookupFails)
                        throw new InvalidOperationException("no database");
                    // Returns only the listed words found in the text.
                    return new[] { "قمار", "شرط" }.Where(w => _screened.Contains(w)).ToArray();
                }
            });
            // These tests pass only while the send path leaves the null dependencies unused.
            return new SmsInOutBoxService(null, null, null, users, words, userLines, null, null, null, lines, null, null, null, null);
        }

        [Fact]
        public void ForbiddenWordsStopTheSendAfterOneFooterIsAdded()
        {
            var info = new QuickSmsInfo { User = new User { ID = 5 }, From = "100012345", To = "+989121234567", Content = "سلام قمار\nلغو ۱۱" };

            var sent = Service(false).DoSimpleSendSms(info, SMSSendMethod.RegularSimple, out var error);

            Assert.False(sent);
            // The Persian-digit footer is replaced by one Latin-digit footer, not added a second
            // time.
            Assert.Equal("سلام قمار\nلغو11", info.Content);
            Assert.Equal(info.Content, _screened);
            // The message names each word found, here only one.
            Assert.Equal("به علت استفاده از کلمه غیرمجاز امکان ارسال ساده منظم وجود ندارد<br/>کلمه غیرمجاز: قمار", error);
        }

        [Fact]
        public void FailedWordLookupStopsTheSendWithAnErrorMarker()
        {
            var info = new QuickSmsInfo { User = new User { ID = 5 }, From = "100012345", To = "09121234567", Content = "سلام" };

            Assert.False(Service(true).DoSimpleSendSms(info, SMSSendMethod.RegularSimple, out var error));
            // The thrown exception does not escape: the send returns false, and the word part of
            // the message reads Error!.
            Assert.EndsWith("کلمه غیرمجاز: Error!", error);
        }
    }
}

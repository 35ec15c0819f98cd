/*
 * Builds a ManageSmsCommand for a line owner's text, with fake line, user, inbox and send
 * dependencies. It runs Manage and checks the captured reply and the stored inbox text. The owner
 * lookup gives user 5 and the credit is 1234.9. The inbox and outbox summaries set their counts
 * through argument slots, and the send fake captures the reply and reports success.
 */
using System;
using System.Collections.Generic;
using SMSPanel.Common.Enums;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Models;
using SMSPanel.Service.Abstract;
using SMSPanel.Service.Concrete;
using Xunit;

namespace SMSPanel.Tests
{
    /// <summary>
    /// SMS commands a line owner texts to the panel (ManageSmsCommand, reached from
    /// SmsInOutBoxService.Incoming through IsCommand): the reply goes back to the sender and the
    /// text is kept in the inbox. Repositories and the send service are stood in for.
    /// </summary>
    public class SmsCommandTests
    {
        /// <summary>
        /// xUnit makes a new class instance for each test, so these captures never carry over
        /// between tests.
        /// </summary>
        private QuickSmsInfo _reply;
        private string _inboxText;

        private ManageSmsCommand Command(string text)
        {
            // Any line number maps to owner 5.
            var lines = Fake<IUserLineRepository>.With(new Dictionary<string, Func<object[], object>> { ["GetLineOwnerByNumber"] = a => (int?)5 });
            var users = Fake<IUserRepository>.With(new Dictionary<string, Func<object[], object>>
            {
                ["GetByID"] = a => new User { ID = 5 },
                ["GetUserCredit"] = a => 1234.9m
            });
            // The inbox summary fills slots 1 and 2 with 7 and 3, and the outbox summary fills
            // slot 1 with 4.
            var boxes = Fake<ISmsInOutBoxRepository>.With(new Dictionary<string, Func<object[], object>>
            {
                ["SmsInBoxInsert"] = a => { _inboxText = (string)a[2]; return null; },
                ["GetSmsCommandInboxInfo"] = a => { a[1] = 7; a[2] = 3; return null; },
                ["GetSmsCommandOutboxInfo"] = a => { a[1] = 4; return null; }
            });
            // Clearing argument 2 and returning true lets the reply count as sent.
            var sender = Fake<ISmsInOutBoxService>.With(new Dictionary<string, Func<object[], object>>
            {
                ["DoSimpleSendSms"] = a => { _reply = (QuickSmsInfo)a[0]; a[2] = string.Empty; return true; }
            });
            // The texter is 09121234567 and the panel line is 100012345; the reply must go from
            // the second to the first.
            return new ManageSmsCommand(lines, boxes, users, sender, null, "09121234567", "100012345", text, null, null);
        }

        [Fact]
        public void CreditCommandAnswersTheSenderAndKeepsTheText()
        {
            // A leading space still counts as a command.
            Assert.True(ManageSmsCommand.IsCommand(" @Credit"));

            Command(" @Credit").Manage();

            // The credit 1234.9 shows as 1,234: the fraction is dropped and the thousands are
            // grouped.
            Assert.Equal("اعتبار شما : 1,234 پيامك مي باشد", _reply.Content);
            Assert.Equal("09121234567", _reply.To);
            Assert.Equal("100012345", _reply.From);
            // The Persian reply fits in one page.
            Assert.Equal(SMSLang.FA, _reply.SmsParts.SMSLanguage);
            Assert.Equal(1, _reply.SmsParts.PageCount);
            Assert.Equal(" @Credit", _inboxText);
            // Text with a word before the @ is not a command.
            Assert.False(ManageSmsCommand.IsCommand("hello @credit"));
        }

        [Theory]
        [InlineData("@InboxCount", "خوانده نشده :3")]
        [InlineData("@OutboxCount", "امروز :4")]
        public void SummaryCommandsAnswerToTheNamesTheHandlerGivesThem(string text, string replyPart)
        {
            // ManageSmsCommand matches "@" + RemoteCommandType.InboxCount.GetName() and so on.
            Command(text).Manage();

            // Only the part with the fake's count is checked: 3 unread, or 4 sent today.
            Assert.NotNull(_reply);
            Assert.Contains(replyPart, _reply.Content);
        }

        [Fact]
        public void LoginIpIsACommand()
        {
            // A LoginIp command with an address after a second @ is recognised.
            Assert.True(ManageSmsCommand.IsCommand("@LoginIp@host"));
        }
    }
}

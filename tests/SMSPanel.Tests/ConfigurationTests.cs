using SMSPanel.Common.Enums;
using SMSPanel.Domain.Helpers;
using Xunit;

namespace SMSPanel.Tests
{
    /// <summary>
    /// Configured id and route lists the send paths check (bulk-send permission, opt-out footer
    /// routes); values come from App.config beside this file.
    /// </summary>
    public class ConfigurationTests
    {
        [Fact]
        public void ListsSplitOnSeparatorsAndKeepOnlyValidItems()
        {
            Assert.Equal(new[] { 12, 34 }, Helper.UserIdsWithNoBulkSendPermission);
            // Route items are member names (any case) or numbers of members; 999 and "bogus" are not.
            Assert.Equal(new[] { SMSRoutes.Rahyab, SMSRoutes.SLS, SMSRoutes.Armaghan }, Helper.NeedToOffWordRoutes);
            Assert.Empty(Helper.UsersToNotaddOffWord);
        }
    }
}

using System.Runtime.Serialization;
using SMSPanel.Common.Enums;
using SMSPanel.Domain.Concrete;
using SMSPanel.Domain.Helpers;
using Xunit;

namespace SMSPanel.Tests
{
    /// <summary>
    /// Configured id and route lists the send paths check (bulk-send permission, opt-out footer
    /// routes) and the carrier accounts of the settings; values come from App.config beside this file.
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

        [Fact]
        public void CandooC2SettingReadFirstStillCachesTheMainAccount()
        {
            // These two settings read no table, so the repository needs no context here.
            var settings = (EFSettingRepository)FormatterServices.GetUninitializedObject(typeof(EFSettingRepository));
            Helper.TaldeviaCandooSetting = null;

            settings.GetCandooC2Setting((int)UsersName.Selnora);
            var candoo = settings.GetCandooSetting((int)UsersName.Selnora);

            Assert.Equal(new[] { "candoo-user", "candoo-password" }, new[] { candoo.CandooUser, candoo.CandooPassword });
        }
    }
}

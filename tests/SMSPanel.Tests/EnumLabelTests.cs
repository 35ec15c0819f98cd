using SMSPanel.Common.Enums;
using SMSPanel.Common.Extensions;
using SMSPanel.Domain.Enums;
using Xunit;

namespace SMSPanel.Tests
{
    /// <summary>
    /// Labels the panel shows for first-commit enums (Enums/PersianEnum.cs and friends), read
    /// through EnumExtensionMethods.
    /// </summary>
    public class EnumLabelTests
    {
        [Fact]
        public void DisplayNameAndDescriptionAreReadSeparately()
        {
            // PersianEnum.cs: for Delivered and Rejected the Display names differ from the member names.
            Assert.Equal("MT_Delivered", RahyabAutomaticSmsDelivery.Delivered.GetName());
            Assert.Equal("GW-Failed", RahyabAutomaticSmsDelivery.Rejected.GetName());
            Assert.Equal("رسیده به گوشی", RahyabAutomaticSmsDelivery.Delivered.GetDescription());
            Assert.Equal("SimCard", SMSRoutes.SimCard.GetName());
            Assert.Equal("30003190", SMSRoutes.My30003190.GetName());
        }

        [Fact]
        public void SharedValuesUseTheFirstLabelledSpelling()
        {
            Assert.Equal("همراه اول", OperatorType.HamrahAval.GetDescription());
            Assert.Equal("Rpg5000", SMSRoutes.RPG.GetName());
        }

        [Fact]
        public void DefaultAndUndeclaredValuesReadAsTheCommentsSay()
        {
            // RpgSmsDelivery: Pending is 0, so default reads as Pending.
            Assert.Equal("رسیده به مخابرات", default(RpgSmsDelivery).GetDescription());
            // SignalSmsDelivery: 7 to 13 have no member, so no label.
            Assert.Equal("7", ((SignalSmsDelivery)7).GetDescription());
            Assert.Equal(2, RahyabSMSDelivery.MT_Delivered.GetValue());
            Assert.Equal(-10, PostalCodeAgeAndSexSendGender.None.GetValue());
        }
    }
}

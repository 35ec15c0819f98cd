using System.ComponentModel;

namespace SMSPanel.Domain.Enums
{
    /// <summary>
    /// نوع ویژه
    /// </summary>
    public enum UserSpecialType
    {
        /// <summary>
        /// هیچکدام
        /// </summary>
        [Description("")]
        None=-10,

        /// <summary>
        /// معمولی
        /// </summary>
        [Description("معمولی")]
        Regular = 0,
        /// <summary>
        /// ویژه
        /// </summary>
        [Description("ویژه")]
        Special = 1,
        /// <summary>
        /// رایگان‎
        /// </summary>
        [Description("رایگان\u200E")]
        Free=2,
        /// <summary>
        /// سطح 1
        /// </summary>
        [Description("سطح 1")]
        Level1=3,
        /// <summary>
        /// سطح 2
        /// </summary>
        [Description("سطح 2")]
        Level2=4,
        /// <summary>
        /// سطح 3
        /// </summary>
        [Description("سطح 3")]
        Level3=5
    }
}

using System.ComponentModel;

namespace SMSPanel.Common.Enums
{
    /// <summary>
    /// Language of a message text, which decides its encoding and page size. FA (Persian, UCS-2)
    /// and EN (Latin, GSM 7-bit) each have other spellings that share the value. All matches every
    /// language and is used as a filter, never as a message's language.
    /// </summary>
    public enum SMSLang
    {
        [Description("همه")]
        All = 0,
        [Description("فارسی")]
        FA = 1,
        Fa = FA,
        Persian = FA,
        [Description("انگلیسی")]
        EN = 2,
        En = EN
    }
}

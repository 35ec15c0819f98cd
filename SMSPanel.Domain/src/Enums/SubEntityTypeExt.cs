using System.ComponentModel;

namespace SMSPanel.Domain.Enums
{
    /// <summary>
    /// نوع تماس صوتی
    /// </summary>
    public enum VoiceCallType : byte
    {
        /// <summary>
        /// صوتی عادی
        /// </summary>
        [Description("تماس صوتی")]
        Normal = 1,

        /// <summary>
        /// صوتی تعاملی
        /// </summary>
        [Description("تماس صوتی تعاملی")]
        Interactive = 2
    }

    /// <summary>
    /// وضعیت فایل صوتی
    /// </summary>
    public enum VoiceFileStatus
    {
        /// <summary>
        /// منتظر تایید
        /// </summary>
        [Description("منتظر تایید")]
        Pending = 0,

        /// <summary>
        /// آماده ارسال
        /// </summary>
        [Description("آماده ارسال")]
        ReadyToSend = 2,

        /// <summary>
        /// عدم تایید
        /// </summary>
        [Description("عدم تایید")]
        Rejected = 3
    }
}

namespace SMSPanel.Service.Concrete.RpgAgeAndSex
{
    /// <summary>
    /// Substrings looked for inside provider status text; ConvertStatusAsSlsSmsDelivery checks them
    /// in a fixed order.
    /// </summary>
    public class RpgAgeAndSexStatusConstant
    {
        public const string NotApproved = "Not approve."; //در صف ارسال
        public const string Disapprove = "Disapprove."; //در صف ارسال
        public const string NotSentYet = "Not sent yet."; //در صف ارسال
        public const string Sent = "Sent at";
        /// <summary>
        /// "Send" is also contained in other texts, so it is checked only after the longer phrases.
        /// </summary>
        public const string Sending = "Send";
        public const string NotFound = "Not found!";
        public const string Error = "Error!"; // با خطا مواجه شده
    }
}

/*
 * Value type holding a message's page count, SIM card page count, language and character count.
 */
using SMSPanel.Common.Enums;

namespace SMSPanel.Domain.Entities
{
    public struct SMSParts
    {
        public int PageCount { get; set; }
        public int SimCardPageCount { get; set; }
        public SMSLang SMSLanguage { get; set; }
        public int CharCount { get; set; }

        /// <summary>
        /// Chaining to this() zeroes every field first, so this constructor leaves SimCardPageCount
        /// at 0.
        /// </summary>
        public SMSParts(int pageCount, SMSLang smsLanguage, int charCount)
            : this()
        {
            this.PageCount = pageCount;
            this.SMSLanguage = smsLanguage;
            this.CharCount = charCount;
        }
    }
}

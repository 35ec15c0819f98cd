/*
 * Associates a digit group and a language with its list of names.
 */
using System.Collections.Generic;

namespace SMSPanel.Domain.Models
{
    public class NumberWord
    {
        public DigitGroup Group { get; set; }
        public Language Language { get; set; }
        public IList<string> Names { get; set; }
    }
}

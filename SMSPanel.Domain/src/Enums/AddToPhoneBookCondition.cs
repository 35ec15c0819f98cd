/*
 * Text-matching conditions with None at -10. Members 1 to 6 are positive tests, and 7 to 10 negate
 * equality, start, end and inclusion. The greater-than and less-than comparisons have no negated
 * form.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace SMSPanel.Domain.Enums
{
    public enum AddToPhoneBookCondition
    {
        [Description("-")]
        None = -10,

        [Description("برابر با")]
        EqualTo = 1,

        [Description("شامل")]
        Include = 2,

        [Description("شروع با")]
        StartWith = 3,

        [Description("خاتمه با")]
        EndWith = 4,

        [Description("بزرگتر از")]
        GreaterThan = 5,

        [Description("کوچکتر از")]
        LessThan = 6,

        [Description("مخالف")]
        NotEqual = 7,

        [Description("شروع نشده با")]
        NotStartWith = 8,

        [Description("خاتمه نیافته با")]
        NotEndtWith = 9,

        [Description("شامل نباشد")]
        NotInclude = 10
    }
}

using SMSPanel.Common.Enums;

namespace SMSPanel.Common
{
    /// <summary>
    /// A mobile number with the operator it belongs to.
    /// </summary>
    public class NumberWithMobileOperator
    {
        public string Number { get; set; }

        public OperatorType MobileOperator { get; set; }
    }
}

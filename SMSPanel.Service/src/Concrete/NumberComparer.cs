/*
 * Treats two NumberWithMobileOperator values as equal when their Number strings match exactly,
 * hashing on Number too so equal items hash alike.
 */
using System.Collections.Generic;
using SMSPanel.Common;

namespace SMSPanel.Service.Concrete
{
    public class NumberComparer : IEqualityComparer<NumberWithMobileOperator>
    {
        public int GetHashCode(NumberWithMobileOperator co)
        {
            return co.Number.GetHashCode();
        }
        public bool Equals(NumberWithMobileOperator x1, NumberWithMobileOperator x2)
        {
            return x1.Number == x2.Number;
        }
    }
}

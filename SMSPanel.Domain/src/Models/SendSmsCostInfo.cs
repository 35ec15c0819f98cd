/*
 * Holds per-operator send prices and picks the price for a given mobile number.
 */
using SMSPanel.Common;
using System;

namespace SMSPanel.Domain.Models
{
    public class SendSmsCostInfo
    {
        public decimal HamrahAvalCost { get; set; }
        public decimal IrancellCost { get; set; }
        public decimal RightelCost { get; set; }


        public decimal GetOpertorCost(String mobile)
        {
            // Irancell is the fallback: any number not classified as HamrahAval or Rightel,
            // including one that fits no operator, is charged IrancellCost. A Rightel number fails
            // the first test, matches the second and gets RightelCost.
            decimal retCost = IrancellCost;
            if (CommonHelper.GetOperatorType(mobile, false) == Common.Enums.OperatorType.HamrahAval)
            {
                retCost = HamrahAvalCost;
            }
            else if (CommonHelper.GetOperatorType(mobile, false) == Common.Enums.OperatorType.Rightel)
            {
                retCost = RightelCost;
            }
            return retCost;
        }

    }
}

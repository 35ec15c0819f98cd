/*
 * Holds the send price for each operator and picks the one that applies to a given mobile number.
 */
using SMSPanel.Common;
using SMSPanel.Common.Enums;

namespace SMSPanel.Service.Concrete
{
  public class SendSmsCostInfo
  {
    public decimal HamrahAvalCost { get; set; }

    public decimal IrancellCost { get; set; }

    public decimal RightelCost { get; set; }

    public decimal GetOpertorCost(string mobile)
    {
      // The Irancell price is the default for any number whose operator is neither HamrahAval nor
      // RighTell.
      decimal opertorCost = this.IrancellCost;
      if (CommonHelper.GetOperatorType(mobile) == OperatorType.HamrahAval)
        opertorCost = this.HamrahAvalCost;
      else if (CommonHelper.GetOperatorType(mobile) == OperatorType.RighTell)
        opertorCost = this.RightelCost;
      return opertorCost;
    }
  }
}

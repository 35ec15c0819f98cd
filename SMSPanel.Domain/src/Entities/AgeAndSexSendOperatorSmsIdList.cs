/*
 * Data record that links an operator SMS id and its SMSRoutes route to an AgeAndSexSendId, with a
 * DisableRefreshStatus flag.
 */
using SMSPanel.Common.Enums;

namespace SMSPanel.Domain.Entities
{
    public class AgeAndSexSendOperatorSmsIdList
    {
        public long OperatorSmsId { get; set; }
        public SMSRoutes Route { get; set; }
        public int AgeAndSexSendId { get; set; }
        public bool DisableRefreshStatus { get; set; }
    }
}

/*
 * Adds one lookup that maps a long outbox message id to a SMSCampaignDataModel.
 */
using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Abstract
{
    public interface ISMSCampaignRepository : IRepository<SMSCampaign>
    {
        SMSCampaignDataModel GetMSCampaignBySMSId(long smsInOutBoxId);
    }
}

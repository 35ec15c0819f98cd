/*
 * Reads the campaign filter data stored for one outbox message, using raw SQL against SMSCampaigns
 * mapped onto SMSCampaignDataModel.
 */
using System.Linq;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Concrete
{
    public class EFSMSCampaignRepository : EFRepository<SMSCampaign>, ISMSCampaignRepository
    {
        public EFSMSCampaignRepository(ISmsPanelContext smsPanelContext) : base(smsPanelContext)
        {

        }

        public SMSCampaignDataModel GetMSCampaignBySMSId(long smsInOutBoxId)
        {
            const string query =
                "select RemoveSentNumbers_Usernames,  RemoveSentNumbers_StartDate, SentNumbers_OperatorType, SentNumbers_CitiesId, SentNumbers_Postalcodes, SentNumbers_OperatorPrefixes, CreatorInfo " +
                " from  SMSCampaigns with(nolock)  where SMSInOutBoxId = @smsInd";

            // The id is bound as a SQL parameter, not pasted into the text. With nolock the read
            // does not wait on locks. FirstOrDefault yields null when no campaign matches.
            return context.Database.SqlQuery<SMSCampaignDataModel>(query, new System.Data.SqlClient.SqlParameter("@smsInd", smsInOutBoxId)).FirstOrDefault();
        }
    }
}

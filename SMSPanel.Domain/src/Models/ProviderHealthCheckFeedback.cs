/*
 * Records the feedback given for one route within a health-check list entry; FeedBackResult pairs
 * a feedback value with an integer result.
 */
using SMSPanel.Common.Enums;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Enums;
using System.ComponentModel.DataAnnotations;

namespace SMSPanel.Domain.Models
{
    public class ProviderHealthCheckFeedback : CommonModelEntity
    {
        public int ID { get; set; }
        /// <summary>
        /// Key of the ProviderHealthCheckList navigation property below.
        /// </summary>
        public int ProviderHealthCheckList_Id { get; set; }
        public SMSRoutes SMSRouteId { get; set; }
        public ProviderHealthCheckFeedbacks Feedback { get; set; }

        public virtual ProviderHealthCheckList ProviderHealthCheckList { get; set; }
    }

    public class FeedBackResult
    {
        public ProviderHealthCheckFeedbacks feedback { get; set; }
        public int feedbackResult { get; set; }
    }

  

}

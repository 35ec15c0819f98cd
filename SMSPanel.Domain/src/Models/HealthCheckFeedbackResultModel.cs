/*
 * Form model that ties a user, a phone number and a route to a health-check feedback value, along
 * with the route choices that a view can render as a drop-down.
 */
using System.Collections.Generic;
using System.Web.Mvc;
using SMSPanel.Common.Enums;
using SMSPanel.Domain.Enums;

namespace SMSPanel.Domain.Models
{
    public class HealthCheckFeedbackResultModel
    {
        public int UserId { get; set; }
        public SMSRoutes SMSRouteId { get; set; }
        public ProviderHealthCheckFeedbacks feedback { get; set; }
        public string Number { get; set; }
        public string SMSRouteName { get; set; }
        /// <summary>
        /// These items come from System.Web.Mvc, so a view can bind them to a select element; the
        /// code that fills each item sets its value and text.
        /// </summary>
        public IEnumerable<SelectListItem> SMSRouteNameList { get; set; }
    }
}

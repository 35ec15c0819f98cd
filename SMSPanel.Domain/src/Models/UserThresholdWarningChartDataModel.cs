/*
 * Chart point: a user id, a report time and a long data value.
 */
using System;

namespace SMSPanel.Domain.Models
{
    public class UserThresholdWarningChartDataModel
    {
        public int UserId { get; set; }

        public DateTime ReportDateTime { get; set; }

        public long DataValue { get; set; }
    }
}

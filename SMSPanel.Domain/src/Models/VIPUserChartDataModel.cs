/*
 * Chart point per user: send time, an int sent count and a string total.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace SMSPanel.Domain.Models
{
    public class VIPUserChartDataModel
    {
        public int UserId { get; set; }

        public DateTime SentDateTime { get; set; }

        public int SentCount { get; set; }
        public string TotalSent { get; set; }
    }
}

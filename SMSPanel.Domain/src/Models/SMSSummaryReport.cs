/*
 * Holds a summary row per action date-time and user name, with Mci and Mtn counts and a record
 * count.
 */
using System;

namespace SMSPanel.Domain.Models
{
    public class SMSSummaryReport
    {

        public DateTime ActionDateTime { get; set; }

        public string UserName { get; set; }

        public int MciCount { get; set; }

        public int MtnCount { get; set; }

        /// <summary>
        /// Computed, not stored. MciCount 40 and MtnCount 25 give TotalCount 65.
        /// </summary>
        public int TotalCount { get { return MciCount + MtnCount; } }

        public int TotalRecordsCount { get; set; }
    }
}

using SMSPanel.Common;
using SMSPanel.Common.Enums;
using SMSPanel.Domain.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace SMSPanel.Domain.Models
{
    /// <summary>
    /// One message queued through the web service. Each recipient is held in
    /// SMS_WebService_OutBox_Details.
    /// </summary>
    public class  SMS_WebService_OutBox 
    {
        public SMS_WebService_OutBox()
        {
            // Starts empty so recipients can be added straight away.
            this.SMS_WebService_OutBox_Details = new List<SMS_WebService_OutBox_Details>();
        }


        public int Id { get; set; }
     

        public string Content { get; set; }

        public Nullable<DateTime> ActionDateTime { get; set; }

        /// <summary>
        /// خط ارسالی
        /// </summary>
        public string From { get; set; }


        /// <summary>
        /// مسیر سرور ارسالی
        /// </summary>
        public int Route { get; set; }

        /// <summary>
        /// آیا فلش می باشد
        /// </summary>
        public bool Flash { get; set; }

        /// <summary>
        /// تعداد صفحه
        /// </summary>
        public int Pages { get; set; }

        /// <summary>
        /// فارسی یا انگلیسی
        /// </summary>
        public SMSLang Lang { get; set; }

        /// <summary>
        /// وضعیت ارسال
        /// </summary>
        public SMSStatus Status { get; set; }

        /// <summary>
        ///  تعداد کل
        /// </summary>
        public int Count { get; set; }

        /// <summary>
        /// تعداد ارسال شده
        /// </summary>
        public int Sent { get; set; }


        public string Desc { get; set; }

        //---------------------------------------------------this section is standard for all Tables

        public virtual User Creator { get; set; }

        public int Users_ID_Creator { get; set; }


        public Nullable<Int32> ChangeStatusBy { get; set; }


        public DateTime CreateDateTime { get; set; }

        public string CreatorIP { get; set; }

        /// <summary>
        /// Null or false means the cost has not yet been deducted for this send.
        /// </summary>
        public Nullable<bool> DecreaseCostIsDone { get; set; }
        /// <summary>
        /// Id of the matching outbox on the web-service side, when there is one.
        /// </summary>
        public Nullable<Int32> WebServiceOutboxId { get; set; }
        

        public Nullable<bool> HasInvalidWords { get; set; }

        
        /// <summary>
        /// Sets the processing order between queued outboxes.
        /// </summary>
        public int SendOrder { get; set; }

        /// <summary>
        /// Used only when the message goes out through a SIM card gateway device.
        /// </summary>
        public Nullable<SimCardSmsProvider> SimCardSmsProvider { get; set; }

        public Nullable<int> SimCardSmsGatewayDeviceNumber { get; set; }


        public virtual ICollection<SMS_WebService_OutBox_Details> SMS_WebService_OutBox_Details { get; set; }

    }
}

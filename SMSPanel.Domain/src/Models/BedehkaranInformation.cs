/*
 * Per-user record with a user id and username, an optional guarantee for each send given as a rial
 * amount or a percent, an optional settled total in rial, and a cleared flag.
 */
using SMSPanel.Domain.Abstract;
using System;
using System.ComponentModel.DataAnnotations;

namespace SMSPanel.Domain.Models
{
    public class BedehkaranInformation: CommonModelEntity
    {
        public int ID { get; set; }
        public int UserId { get; set; }
        public string Username { get; set; }
        [Display(Name = "مقدار مبلغ تضمین به ریال در هر ارسال")]
        public Nullable<decimal> GuaranteedAmountOnRialPerSend { get; set; }
        [Display(Name = "درصد وجه تضمین در هر ارسال")]
        public Nullable<int> GuaranteedPercentPerSend { get; set; }
        public Nullable<decimal> TotalSettledAmountOnRial { get; set; }
        [Display(Name = "تسویه شده است")]
        public bool IsCleared { get; set; }
    }
}

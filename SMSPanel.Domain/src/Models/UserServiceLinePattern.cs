/*
 * Entity for a pattern that a user proposes: its text and title, a temporary pattern, a status, a
 * rejection description and two optional confirming user ids.
 */
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Enums;
using System.ComponentModel.DataAnnotations;

namespace SMSPanel.Domain.Models
{
    public class UserServiceLinePattern: CommonModelEntity
    {
        public long ID { get; set; }
        public int UserId { get; set; }
        [Display(Name = "الگوی پیشنهادی را وارد کنید")]
        [Required(ErrorMessage = "لطفا الگو را وارد کنید")]
        public string Pattern { get; set; }
        [Display(Name = "عنوان الگو")]
        public string PatternTitle { get; set; }
        public string TempPattern { get; set; }
        public UserServiceLinePatternStatus PatternStatus { get; set; }
        public string RejectDesc { get; set; }
        /// <summary>
        /// Null means no confirming user is recorded at that step.
        /// </summary>
        public int? FirstConfirmedBy { get; set; }
        public int? SecondConfirmedBy { get; set; }
    }
}

/*
 * Links a user id to a WebServiceSmsLineNumbers row, storing the key WebServiceSmsLineNumbers_Id
 * and exposing the row as LineNumbers. UserName is NotMapped, so it is validated as form input but
 * not stored.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using SMSPanel.Domain.Abstract;

namespace SMSPanel.Domain.Models
{
    public class WebServiceSmsLineChange : CommonModelEntity
    {
        public int Id { get; set; }
        public int UserId { get; set; }
        public int WebServiceSmsLineNumbers_Id { get; set; }
        public WebServiceSmsLineNumbers LineNumbers { get; set; }

        [Display(Name = "نام کاربری")]
        [Required(ErrorMessage = "پر کردن این فیلد اجباری است")]
        [NotMapped]
        public string UserName { get; set; }
    }
}

/*
 * Stores a word with two flags, IsActive and BlockDefinitely. The attributes supply Persian labels
 * and make Word required.
 */
using System.ComponentModel.DataAnnotations;
using SMSPanel.Domain.Abstract;

namespace SMSPanel.Domain.Models
{
    public class SMSInvalidWord : CommonModelEntity
    {
        public int ID { get; set; }

        [Display(Name = "کلمه غیرمجاز")]
        [Required(ErrorMessage = "لطفا کلمه غیرمجاز را وارد کنید")]
        public string Word { get; set; }

        [Display(Name = "به طور قطع غیر مجاز باشد؟")]
        public bool BlockDefinitely { get; set; }

        [Display(Name = "کلمه غیرمجاز فعال باشد؟")]
        public bool IsActive { get; set; }
    }
}

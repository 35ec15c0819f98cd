/*
 * Describes one answer choice of a poll: its title, the keyword that selects it, an optional reply
 * text, whether it is the correct choice, and the SMS line it uses.
 */
using SMSPanel.Domain.Abstract;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace SMSPanel.Domain.Models
{
    public class PollOption : CommonModelEntity
    {

        #region Properties
        public int ID { get; set; }
        [DisplayName("عنوان")]
        [Required(ErrorMessage = "عنوان گزینه را وارد نمایید")]
        public string Title { get; set; }
        /// <summary>
        /// Required rejects null and, by default, empty strings, so both Title and Keyword need
        /// text.
        /// </summary>
        [DisplayName("کلید واژه")]
        [Required(ErrorMessage = "کلید واژه را وارد نمایید")]
        public string Keyword { get; set; }
        [DisplayName("متن پیامک")]
        public string ReplyText { get; set; }
        /// <summary>
        /// As a non-nullable bool and int, IsCorretOption and Polls_ID always hold a value, so
        /// their Required attributes never reject them.
        /// </summary>
        [Display(Name = "گزینه صحیح")]
        [Required]
        public bool IsCorretOption { get; set; }
        [Display(Name = "قرعه کشی")]
        [Required]
        public int Polls_ID { get; set; }
        [Display(Name = "شماره فرستده")]
        [Required(ErrorMessage = "لطفا شماره گیرنده را وارد کنید")]
        public int SMSLines_ID { get; set; }
        #endregion Properties

        #region Navigation Properties
        public virtual Poll Poll { get; set; }
        public virtual SMSLine SenderLine { get; set; }
        #endregion Navigation Properties

    }
}

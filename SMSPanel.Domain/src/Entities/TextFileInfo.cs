/*
 * Form model for a posted file of numbers, with related text fields, a parent node id, flags for
 * taking a title from the file name, and a number count.
 */
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace SMSPanel.Domain.Entities
{
    public class TextFileInfo
    {
        /// <summary>
        /// Required makes model validation fail when no file is posted. HttpPostedFileBase is MVC's
        /// abstraction of an uploaded file.
        /// </summary>
        [Display(Name = "فایل/فایل های بانک شماره ها را انتخاب نمایید")]
        [Required(ErrorMessage = "لطفا ابتدا فایل را انتخاب نمایید")]
        public HttpPostedFileBase File { get; set; }
        public string FileExtention { get; set; }
        public string DirectNumbers { get; set; }
        [Display(Name = "متناظر با نام فایل شاخه ایجاد شود")]
        public bool TitleFromFileName { get; set; }
        public string Message { get; set; }
        [Display(Name = "نحوه قرار گرفتن شماره ها در فایل")]
        public string FileFormat { get; set; }
        public int ParentNodeId { get; set; }
        public bool TitleFromFileNameEnabled { get; set; }
        public bool TitleFromFileNameChecked { get; set; }
        public int NumbersCount { get; set; }
    }
}

/*
 * Row shape filled by the CES survey procedures in EFCES_SurveyRepository. Property names must
 * match the result columns for SqlQuery to map them. The Display attributes supply the labels
 * shown in the UI.
 */
namespace SMSPanel.Domain.DTO
{
    using SMSPanel.Domain.Enums;
    using System;
    using System.ComponentModel.DataAnnotations;

    public class CesSurveyDetails
    {
        public int ID { get; set; }

        public int UserProduct_ID { get; set; }

        public DateTime CreateDateTime { get; set; }

        /// <summary>
        /// A preformatted date string kept next to the DateTime value.
        /// </summary>
        public string CreateDateTimePersian { get; set; }

        [Display(Name = "عنوان امتیاز")]
        public string ScoreTitlePersian { get; set; }

        [Display(Name = "امتیاز")]
        public int ScoreLevel { get; set; }

        /// <summary>
        /// Nullable, because a survey row can come back without a linked phone book entry.
        /// </summary>
        public int? PhoneBooks_ID { get; set; }

        [Display(Name = "نام")]
        public string Name { get; set; }

        public string Family { get; set; }

        [Display(Name = "موبایل")]
        public string Mobile { get; set; }

        [Display(Name = "تاریخ تولد")]
        public string BirthDate { get; set; }

        [Display(Name = "جنسیت")]
        public ContactSex? Sex { get; set; }

        /// <summary>
        /// Nullable DateTime kept next to the string BirthDate for the same person.
        /// </summary>
        public DateTime? BirthDate_Miladi { get; set; }
    }
}

/*
 * Defines a campaign entity tied to one SMSInOutBox record and owner user, holding number filters,
 * feedback and creator text, plus a data model that repeats every field except ID.
 */
namespace SMSPanel.Domain.Models
{
    using SMSPanel.Common.Enums;
    using SMSPanel.Domain.Abstract;
    using SMSPanel.Domain.Enums;
    using System;

    public partial class SMSCampaign : CommonModelEntity
    {
        public int ID { get; set; }
        /// <summary>
        /// Typed long while this entity's own ID is int.
        /// </summary>
        public long SMSInOutBoxId { get; set; }
        public int Users_Id_Owner { get; set; }
        public DateTime? RemoveSentNumbers_StartDate { get; set; }
        public string RemoveSentNumbers_Usernames { get; set; }
        public OperatorType? SentNumbers_OperatorType { get; set; }
        /// <summary>
        /// Cities, postal codes and prefixes are each kept as one string rather than a list, so
        /// splitting and joining the values happens outside this class.
        /// </summary>
        public string SentNumbers_CitiesId { get; set; }
        public string SentNumbers_Postalcodes { get; set; }
        public string SentNumbers_OperatorPrefixes { get; set; }
        public bool? UseFromNewestBanks { get; set; }
        /// <summary>
        /// The nullable enums and flag let a row store no value for these filters.
        /// </summary>
        public AgeAndSexSendGender? SentNumbers_AgeAndSexFilter { get; set; }
        public string Feedback { get; set; }
        public string CreatorInfo { get; set; }
    }

    /// <summary>
    /// Same fields as SMSCampaign without the ID key and the CommonModelEntity base; a field added
    /// or renamed in one class needs the same change here to keep the two shapes aligned.
    /// </summary>
    public class SMSCampaignDataModel
    {
        public long SMSInOutBoxId { get; set; }
        public int Users_Id_Owner { get; set; }
        public DateTime? RemoveSentNumbers_StartDate { get; set; }
        public string RemoveSentNumbers_Usernames { get; set; }
        public OperatorType? SentNumbers_OperatorType { get; set; }
        public string SentNumbers_CitiesId { get; set; }
        public string SentNumbers_Postalcodes { get; set; }
        public string SentNumbers_OperatorPrefixes { get; set; }
        public bool? UseFromNewestBanks { get; set; }
        public AgeAndSexSendGender? SentNumbers_AgeAndSexFilter { get; set; }
        public string Feedback { get; set; }
        public string CreatorInfo { get; set; }
    }
}

/*
 * Flat read models for user screens, dashboards and reports. None of them derives from
 * CommonModelEntity. UserList puts a Guid user id next to nullable int ids and profile, product,
 * tariff, credit and expiry fields. The other classes are shaped for single reports: dashboard
 * counts, id-name pairs, parent levels, per-route operator rates, employee scores, expiring users
 * and daily charges.
 */
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Enums;
using System;
using System.ComponentModel.DataAnnotations;

namespace SMSPanel.Domain.Models
{
    public class UserList
    {
        /// <summary>
        /// A Guid identifier, separate from the int ID below, so a row carries two kinds of user
        /// key.
        /// </summary>
        public Guid UserId { get; set; }

        public string UserName { get; set; }

        public string MobileAlias { get; set; }

        /// <summary>
        /// Nullable, like Users_ID, UserType and Status, so a row may carry no int id or enum
        /// value.
        /// </summary>
        public int? ID { get; set; }

        public int? Users_ID { get; set; }

        public UserType? UserType { get; set; }

        public SubSystemType? SubSystemType { get; set; }

        public int? Products_ID_Data { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        /// <summary>
        /// Not nullable, unlike UserType, so it holds the enum's default value when nothing sets
        /// it.
        /// </summary>
        public UserSpecialType SpecialType { get; set; }

        public string Company { get; set; }

        public string Tel { get; set; }

        public string Fax { get; set; }

        public string SSN { get; set; }

        public string MobileNumber { get; set; }

        public string NationalCode { get; set; }

        public bool? UserBanksAccess { get; set; }

        public UserStatus? Status { get; set; }

        public string ProductTitle { get; set; }

        public string TariffTitle { get; set; }

        public string Email { get; set; }

        /// <summary>
        /// A non-nullable decimal, so it reads 0 rather than null when there is no value.
        /// </summary>
        public decimal Credit { get; set; }

        public bool IsRegisteredUser { get; set; }

        public bool UserHasLine { get; set; }

        public DateTime? ExpireDateTime { get; set; }

        public bool UserPaymentIsLegal { get; set; }
    }

    /// <summary>
    /// The logged-in user plus five counts, each with a Persian display label.
    /// </summary>
    public class AdminDashboard
    {
        public User LoggedInUser { get; set; }

        [Display(Name = "تعداد کاربران فعال")]
        public int OnlineMembersCount { get; set; }

        [Display(Name = "تعداد کل شماره های اختصاصی")]
        public int DedicateNumbersCount { get; set; }

        [Display(Name = "فیش های قابل پیگیری")]
        public int TraceableBankRecipientsCount { get; set; }

        [Display(Name = "درخواست های قابل پیگیری")]
        public int TraceableTicketsCount { get; set; }

        [Display(Name = "سفارش خط های قابل پیگیری")]
        public int TraceableLineRequestsCount { get; set; }
    }

    public class UserIdNameList
    {
        public int UserId { get; set; }

        public string UserName { get; set; }
    }

    /// <summary>
    /// An id with a level number, for ordering a chain of parent users.
    /// </summary>
    public class UserParentOrderedList
    {
        public int ID { get; set; }

        public int LevelNo { get; set; }
    }

    /// <summary>
    /// One row per user and route, with an int unit price next to decimal rates for each operator
    /// and language. TotalRecordsCount is repeated on every row.
    /// </summary>
    public class UserOperationReport
    {
        public string UserName { get; set; }

        public string RouteTitle { get; set; }

        public int TariffUnitPrice { get; set; }

        public decimal TotalSendSuccessful { get; set; }

        public decimal TariffRate { get; set; }

        public decimal MciFaRate { get; set; }

        public decimal MciEnRate { get; set; }

        public decimal MtnFaRate { get; set; }

        public decimal MtnEnRate { get; set; }

        public int TotalRecordsCount { get; set; }
    }

    public class EmployeeRankingByCustomerList
    {
        public string UserFullName { get; set; }

        public string UserName { get; set; }

        public int Score { get; set; }

        public int NegativeScore { get; set; }
    }

    /// <summary>
    /// ExpireDateTime is a string here, already formatted, unlike the DateTime? in UserList.
    /// </summary>
    public class UserInExpireStateList
    {
        public string UserName { get; set; }

        public string Email { get; set; }

        public string Mobile { get; set; }

        public string ExpireDateTime { get; set; }
    }

    /// <summary>
    /// Keeps the charge time as a DateTime and also as a Persian date string. TotalCharge is text,
    /// not a number.
    /// </summary>
    public class DailyTotalChargeAmountList
    {
        public decimal ChargeAmount { get; set; }

        public DateTime ChargeDateTime { get; set; }

        public string PersianChargeDateTime { get; set; }

        public string TotalCharge { get; set; }
    }
}

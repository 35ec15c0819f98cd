/*
 * UserThresholdWarningReports is an entity that records a charge amount and a long sent count for
 * a user over an enum time interval, with a creation time and a Deleted flag. RahyabRegisterNumber
 * is a plain class with no base type. It gathers personal, company and manager fields for
 * registering a number, all as strings apart from a few typed values.
 */
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Enums;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SMSPanel.Domain.Models
{
    public class UserThresholdWarningReports: CommonModelEntity
    {
        public int ID { get; set; }
        public int UserId { get; set; }
        public decimal ChargeAmount { get; set; }
        public long SentCount { get; set; }
        public TimeIntervalType TimeInterval { get; set; }
        public DateTime CreateDateTime { get; set; }
        /// <summary>
        /// Deleted is a stored bool on the row, so any reader that must skip deleted rows has to
        /// test it.
        /// </summary>
        public bool Deleted { get; set; }
    }
    #region Rahyab
    public class RahyabRegisterNumber
    {
        public string FullName { get; set; }
        public string LName { get; set; }
        public string NationalNo { get; set; }
        public string IdentityNo { get; set; }
        public string Address { get; set; }
        public string CityCode { get; set; }
        public string Tell { get; set; }
        public string Mobile { get; set; }
        public string PostalCode { get; set; }
        public bool IsReal { get; set; }
        /// <summary>
        /// A short with no enum, so the meaning of each value is not set in this class.
        /// </summary>
        public short Gender { get; set; }
        public string FatherName { get; set; }
        /// <summary>
        /// Not nullable, so it holds DateTime.MinValue when unset.
        /// </summary>
        public DateTime BirthDate { get; set; }
        /// <summary>
        /// Nullable, unlike Gender, so a person with no company can leave it empty.
        /// </summary>
        public int? CompanyType { get; set; }
        public string CompanyName { get; set; }
        public string CompanyNationalId { get; set; }
        public string CompanyEconomicCode { get; set; }
        public string CompanyTell { get; set; }
        public string CompanyAddress { get; set; }
        public string ManagerFName { get; set; }
        public string ManagerLName { get; set; }
        public string ManagerNationalNo { get; set; }
        public string ManagerMobile { get; set; }

    }
    #endregion
}

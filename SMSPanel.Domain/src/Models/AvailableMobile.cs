/*
 * Carries a name, family, an optional sex, and a birth date both as a nullable DateTime and as a
 * string, which nothing here keeps in step.
 */
using System;
using System.ComponentModel.DataAnnotations;
using SMSPanel.Common.Enums;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Enums;

namespace SMSPanel.Domain.Models
{
    public class AvailableMobile
    {
        public string Name { get; set; }
        public string Family { get; set; }
        public DateTime? BirthDate { get; set; }
        public string BirthDateString { get; set; }
        public ContactSex? Sex { get; set; }
    }
}

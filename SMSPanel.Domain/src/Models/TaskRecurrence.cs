/*
 * Stores a repeat rule linked to SMSInOutBox entries. It holds a recurrence type and type-specific
 * interval fields (days; weeks with selected weekdays; months; or years with a month and day),
 * plus a time of day, a start date, an end rule by date or occurrence count, an occurrence
 * counter, a last-run time and audit fields. The Description property reads only RecurrenceType,
 * the matching interval fields and RecurrenceTime, builds a Persian sentence from them, and
 * changes no state.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Collections.Generic;
using System;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Enums;
using SMSPanel.Common.Extensions;
using SMSPanel.Common.Enums;
using System.Globalization;

namespace SMSPanel.Domain.Models
{
    public class TaskRecurrence : CommonModelEntity
    {
        public TaskRecurrence()
        {
            SMSInOutBoxes = new List<SMSInOutBox>();
        }

        public int ID { get; set; }

        [Required]
        public TaskRecurrenceType RecurrenceType { get; set; }

        [Required]
        public TimeSpan RecurrenceTime { get; set; }

        [Required]
        public DateTime StartDateTime { get; set; }

        [Required]
        public TaskRecurrenceEndType EndType { get; set; }

        [Required]
        public int Occurrence { get; set; }

        public DateTime? LastOccurrenceDateTime { get; set; }

        public int? DailyEveryXDays { get; set; }

        public int? WeeklyEveryXWeeks { get; set; }

        /// <summary>
        /// A flags value: the Description loop reads each of its lowest eight bits as one
        /// PersianDayOfWeek member.
        /// </summary>
        public PersianDayOfWeek? WeeklySelectedDays { get; set; }

        public int? MonthlyEveryXMonths { get; set; }

        public int? YearlyEveryXYears { get; set; }

        public int? YearlyOnMonth { get; set; }

        public int? YearlyOnDay { get; set; }

        public DateTime? EndDateTime { get; set; }

        public int? EndAfterXOccurrence { get; set; }

        public bool IsActive { get; set; }

        public int Users_ID_Creator { get; set; }

        public int Users_ID_LastChanger { get; set; }

        public DateTime CreateDateTime { get; set; }

        public DateTime LastChangeDateTime { get; set; }

        public string CreatorIP { get; set; }

        public string LastChangerIP { get; set; }

        public virtual User Creator { get; set; }

        public virtual User LastChanger { get; set; }

        public ICollection<SMSInOutBox> SMSInOutBoxes { get; set; }


        public string Description
        {
            get
            {
                // Stays empty for any RecurrenceType the switch does not handle, so the result is
                // then only the time suffix.
                string result = string.Empty;

                string selectedDaysString;
                int weekDays;
                DateTime yearlyDay;
                int yearlyDayPersian;

                switch (RecurrenceType)
                {
                    case TaskRecurrenceType.Daily:
                        result = "هر روز";
                        // A count that is null, 1 or lower keeps the plain every-day text; a count
                        // of 3 gives the every-3-days form.
                        if (DailyEveryXDays.HasValue && DailyEveryXDays > 1)
                        {
                            result = string.Format("هر {0} روز یکبار", DailyEveryXDays);
                        }
                        break;
                    case TaskRecurrenceType.Weekly:
                        result = "هر هفته";
                        if (WeeklyEveryXWeeks.HasValue && WeeklyEveryXWeeks > 1)
                        {
                            result = string.Format("هر {0} هفته یکبار", WeeklyEveryXWeeks);
                        }
                        selectedDaysString = string.Empty;
                        weekDays = WeeklySelectedDays.GetValue();
                        // Tests bits 0 to 7 in turn (values 1, 2, 4 and so on up to 128); each set
                        // bit is cast back to a single PersianDayOfWeek, and its description is
                        // appended with a Persian comma. For example, 5 sets bits 0 and 2 and
                        // yields two day names in bit order. Bits above 7 are ignored.
                        for (int i = 0; i < 8; i++)
                        {
                            if ((weekDays & Convert.ToInt32(Math.Pow(2, i))) == Convert.ToInt32(Math.Pow(2, i)))
                            {
                                selectedDaysString += ((PersianDayOfWeek)Convert.ToInt32(Math.Pow(2, i))).GetDescription() + "، ";
                            }
                        }
                        // Drops the final comma and space (two characters) left by the loop; with
                        // no days selected the string stays empty, and the result just ends with a
                        // space.
                        if (selectedDaysString.EndsWith("، "))
                        {
                            selectedDaysString = selectedDaysString.Remove(selectedDaysString.Length - 2);
                        }
                        result += " " + selectedDaysString;
                        break;
                    case TaskRecurrenceType.Monthly:
                        result = "هر ماه";
                        if (MonthlyEveryXMonths.HasValue && MonthlyEveryXMonths > 1)
                        {
                            result = string.Format("هر {0} ماه یکبار", MonthlyEveryXMonths);
                        }
                        break;
                    case TaskRecurrenceType.Yearly:
                        PersianCalendar pc = new PersianCalendar();
                        // Builds a Gregorian date from StartDateTime's year plus YearlyOnMonth and
                        // YearlyOnDay. A null month or day, or a date missing from that year such
                        // as February 30, leaves the date out of the text.
                        int yearlyMonth = YearlyOnMonth.GetValueOrDefault();
                        int yearlyDayOfMonth = YearlyOnDay.GetValueOrDefault();
                        if (yearlyMonth < 1 || yearlyMonth > 12 || yearlyDayOfMonth < 1 || yearlyDayOfMonth > DateTime.DaysInMonth(StartDateTime.Year, yearlyMonth))
                        {
                            result = (YearlyEveryXYears.HasValue && YearlyEveryXYears > 1) ? string.Format("هر {0} سال یکبار", YearlyEveryXYears) : "هر سال";
                            break;
                        }
                        yearlyDay = new DateTime(StartDateTime.Year, yearlyMonth, yearlyDayOfMonth);
                        // PersianCalendar turns the Gregorian date into its Persian day of month,
                        // and the month text comes from the ToPersianString extension with format
                        // MMM. The day number shown is therefore the Persian one, which for a
                        // Gregorian 21 March is not 21.
                        yearlyDayPersian = pc.GetDayOfMonth(yearlyDay);
                        if (YearlyEveryXYears.HasValue && YearlyEveryXYears > 1)
                        {
                            result = string.Format("هر {0} سال یکبار {1} {2}", YearlyEveryXYears, yearlyDayPersian, yearlyDay.ToPersianString("MMM"));
                        }
                        else
                        {
                            result = string.Format("هر سال {0} {1}", yearlyDayPersian, yearlyDay.ToPersianString("MMM"));
                        }
                        break;
                }
                // Every branch ends with the time. TimeSpan's hh is the hours component (00 to
                // 23), so 08:05 shows as 08:05 and any days part of RecurrenceTime is left out.
                // For example, Daily with DailyEveryXDays = 3 and a time of 08:05 gives the
                // every-3-days text, then the hour word and 08:05.
                return result + " ساعت " + RecurrenceTime.ToString("hh\\:mm");
            }
        }
    }
}

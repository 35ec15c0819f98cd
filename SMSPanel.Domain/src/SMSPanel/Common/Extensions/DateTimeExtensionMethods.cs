using System;
using System.Globalization;
using System.Text;

namespace SMSPanel.Common.Extensions
{
    /// <summary>
    /// Writes dates in the Persian (Solar Hijri) calendar with Persian month and day names, or in
    /// the Gregorian calendar with Latin digits.
    /// </summary>
    public static class DateTimeExtensionMethods
    {
        private static readonly PersianCalendar PersianCalendar = new PersianCalendar();

        private static readonly string[] PersianMonthNames =
        {
            "فروردین", "اردیبهشت", "خرداد", "تیر", "مرداد", "شهریور",
            "مهر", "آبان", "آذر", "دی", "بهمن", "اسفند"
        };

        /// <summary>
        /// Indexed by DayOfWeek, which starts at Sunday.
        /// </summary>
        private static readonly string[] PersianDayNames =
        {
            "یکشنبه", "دوشنبه", "سه شنبه", "چهارشنبه", "پنجشنبه", "جمعه", "شنبه"
        };

        /// <summary>
        /// Formats the date in the Persian calendar. The format uses the DateTime custom format
        /// letters: yyyy, yy and y (year), MMMM (month name), MM and M (month), dddd (day name),
        /// dd and d (day), HH, H, hh and h (hour), mm and m (minute), ss and s (second), tt
        /// (ق.ظ or ب.ظ). Text in single or double quotes and a character after a backslash are
        /// copied as they are. For example 2024-03-20 14:05 with "yyyy/MM/dd HH:mm" gives
        /// "1403/01/01 14:05", and with "dddd d MMMM yy" gives "چهارشنبه 1 فروردین 03".
        /// </summary>
        public static string ToPersianString(this DateTime date, string format = "yyyy/MM/dd HH:mm")
        {
            if (string.IsNullOrEmpty(format))
                format = "yyyy/MM/dd HH:mm";

            int year = PersianCalendar.GetYear(date);
            int month = PersianCalendar.GetMonth(date);
            int day = PersianCalendar.GetDayOfMonth(date);
            var builder = new StringBuilder();
            int i = 0;
            while (i < format.Length)
            {
                char c = format[i];
                if (c == '\'' || c == '"')
                {
                    int end = format.IndexOf(c, i + 1);
                    if (end < 0)
                        end = format.Length;
                    builder.Append(format, i + 1, end - i - 1);
                    i = end + 1;
                    continue;
                }
                if (c == '\\' && i + 1 < format.Length)
                {
                    builder.Append(format[i + 1]);
                    i += 2;
                    continue;
                }

                int count = 1;
                while (i + count < format.Length && format[i + count] == c)
                    count++;

                switch (c)
                {
                    case 'y':
                        if (count >= 3)
                            builder.Append(year.ToString("0000", CultureInfo.InvariantCulture));
                        else if (count == 2)
                            builder.Append((year % 100).ToString("00", CultureInfo.InvariantCulture));
                        else
                            builder.Append((year % 100).ToString(CultureInfo.InvariantCulture));
                        break;
                    case 'M':
                        if (count >= 3)
                            builder.Append(PersianMonthNames[month - 1]);
                        else
                            builder.Append(month.ToString(count == 2 ? "00" : "0", CultureInfo.InvariantCulture));
                        break;
                    case 'd':
                        if (count >= 3)
                            builder.Append(PersianDayNames[(int)date.DayOfWeek]);
                        else
                            builder.Append(day.ToString(count == 2 ? "00" : "0", CultureInfo.InvariantCulture));
                        break;
                    case 'H':
                        builder.Append(date.Hour.ToString(count >= 2 ? "00" : "0", CultureInfo.InvariantCulture));
                        break;
                    case 'h':
                        int hour12 = date.Hour % 12 == 0 ? 12 : date.Hour % 12;
                        builder.Append(hour12.ToString(count >= 2 ? "00" : "0", CultureInfo.InvariantCulture));
                        break;
                    case 'm':
                        builder.Append(date.Minute.ToString(count >= 2 ? "00" : "0", CultureInfo.InvariantCulture));
                        break;
                    case 's':
                        builder.Append(date.Second.ToString(count >= 2 ? "00" : "0", CultureInfo.InvariantCulture));
                        break;
                    case 't':
                        builder.Append(date.Hour < 12 ? "ق.ظ" : "ب.ظ");
                        break;
                    default:
                        builder.Append(c, count);
                        break;
                }
                i += count;
            }
            return builder.ToString();
        }

        /// <summary>
        /// Formats the date in the Gregorian calendar with Latin digits, whatever the current
        /// culture, so "yyyy/MM/dd HH:mm:ss" always gives for example "2024/03/20 14:05:00" and such
        /// texts can be compared as strings.
        /// </summary>
        public static string ToLatinDate(this DateTime date, string format = "yyyy/MM/dd")
        {
            return date.ToString(format, CultureInfo.InvariantCulture);
        }
    }
}

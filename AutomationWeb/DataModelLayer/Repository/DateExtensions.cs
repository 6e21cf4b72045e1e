using System;
using System.Globalization;

namespace AutomationWeb.DataModelLayer.Repository
{
    /// <summary>
    /// Shamsi dates typed as yyyy/MM/dd, read into the Gregorian dates the tables hold.
    /// </summary>
    public static class DateExtensions
    {
        private static readonly PersianCalendar Persian = new PersianCalendar();

        /// <summary>
        /// "1403/01/01" to 2024-03-20; Persian digits are read too, and a blank text gives
        /// DateTime.MinValue.
        /// </summary>
        public static DateTime ToMiladiDateTime(this string shamsiDate)
        {
            if (string.IsNullOrWhiteSpace(shamsiDate))
            {
                return DateTime.MinValue;
            }
            string[] parts = shamsiDate.Trim().Split('/', '-');
            return Persian.ToDateTime(ToNumber(parts[0]), ToNumber(parts[1]), ToNumber(parts[2]), 0, 0, 0, 0);
        }

        /// <summary>
        /// The start of the given day.
        /// </summary>
        public static DateTime ToMiladiDateTimeNow(this DateTime date)
        {
            return date.Date;
        }

        private static int ToNumber(string text)
        {
            int number = 0;
            foreach (char c in text.Trim())
            {
                number = number * 10 + (int)char.GetNumericValue(c);
            }
            return number;
        }
    }
}

using AutomationWeb.DataModelLayer.Repository;
using System;
using System.Globalization;

namespace AutomationWeb.CommonLayer.PublicClass
{
    /// <summary>
    /// Shamsi (Persian calendar) dates typed as yyyy/MM/dd, to and from the Gregorian dates stored.
    /// </summary>
    public static class ConvertDateTime
    {
        private static readonly PersianCalendar Persian = new PersianCalendar();

        /// <summary>
        /// "1405/01/01" to its Gregorian date; Persian digits are read too. A blank text gives
        /// DateTime.MinValue.
        /// </summary>
        public static DateTime ConvertShamsiToMiladi(string date)
        {
            return date.ToMiladiDateTime();
        }

        /// <summary>
        /// A Gregorian date as Shamsi text in the given format (yyyy, MM and dd are replaced);
        /// DateTime.MinValue, what a blank text became, gives an empty text.
        /// </summary>
        public static string ConvertMiladiToShamsi(DateTime date, string format)
        {
            if (date == DateTime.MinValue) return "";
            return format.Replace("yyyy", Persian.GetYear(date).ToString("0000"))
                .Replace("MM", Persian.GetMonth(date).ToString("00"))
                .Replace("dd", Persian.GetDayOfMonth(date).ToString("00"));
        }
    }
}

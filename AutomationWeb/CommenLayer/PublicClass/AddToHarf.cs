/*
 * GetStr splits the text into sign, integer part and fraction. Integer reads each part in
 * three-digit groups, with Hundred spelling each group and Scales naming its power of a thousand.
 */
using System.Collections.Generic;
using System.Linq;

namespace AutomationWeb.CommenLayer.PublicClass
{
    /// <summary>
    /// A number written in Persian words, as a statement prints its amount ("1250.5" gives
    /// "یک هزار و دویست و پنجاه ممیز پنج").
    /// </summary>
    public static class AddToHarf
    {
        private static readonly string[] Ones = { "", "یک", "دو", "سه", "چهار", "پنج", "شش", "هفت", "هشت", "نه", "ده", "یازده", "دوازده", "سیزده", "چهارده", "پانزده", "شانزده", "هفده", "هجده", "نوزده" };
        private static readonly string[] Tens = { "", "", "بیست", "سی", "چهل", "پنجاه", "شصت", "هفتاد", "هشتاد", "نود" };
        private static readonly string[] Hundreds = { "", "صد", "دویست", "سیصد", "چهارصد", "پانصد", "ششصد", "هفتصد", "هشتصد", "نهصد" };
        private static readonly string[] Scales = { "", " هزار", " میلیون", " میلیارد", " تریلیون" };

        public static string GetStr(string number)
        {
            // Null reads as empty and yields "صفر". Either '.' or '/' separates the fraction, and
            // an all-zero fraction such as "12.00" is left out.
            string text = (number ?? "").Trim();
            bool negative = text.StartsWith("-");
            string[] parts = text.TrimStart('-').Split('.', '/');
            string words = Integer(parts[0]);
            if (parts.Length > 1 && parts[1].Trim('0') != "")
            {
                words += " ممیز " + Integer(parts[1]);
            }
            return negative ? "منفی " + words : words;
        }

        private static string Integer(string digits)
        {
            // Non-digits are dropped and leading zeros trimmed; nothing left means zero.
            digits = new string(digits.Where(char.IsDigit).ToArray()).TrimStart('0');
            if (digits == "")
            {
                return "صفر";
            }
            var groups = new List<string>();
            // Groups come from the right: 1000005 gives 5, 0, 1. The zero group is skipped, so the
            // result joins the words for 1 plus " میلیون" to the words for 5 with "و".
            for (int scale = 0; digits.Length > 0; scale++)
            {
                int take = digits.Length >= 3 ? 3 : digits.Length;
                int value = int.Parse(digits.Substring(digits.Length - take));
                digits = digits.Substring(0, digits.Length - take);
                if (value > 0)
                {
                    groups.Insert(0, Hundred(value) + Scales[scale]);
                }
            }
            return string.Join(" و ", groups);
        }

        private static string Hundred(int value)
        {
            var words = new List<string> { Hundreds[value / 100] };
            int rest = value % 100;
            // 215 gives دویست, then 15 straight from Ones; 45 has no hundreds word, then gives چهل
            // and پنج, joined as "چهل و پنج".
            words.Add(rest < 20 ? Ones[rest] : Tens[rest / 10]);
            words.Add(rest < 20 ? "" : Ones[rest % 10]);
            return string.Join(" و ", words.Where(w => w != ""));
        }
    }
}

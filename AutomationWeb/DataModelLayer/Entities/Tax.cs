/*
 * Yearly tax row with a float amount, a string Year and a DateTime CreateDate, declaring no
 * relationships.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace AutomationWeb.DataModelLayer.Entities
{
    public class Tax
    {
        [Key]
        public int TaxID { get; set; }

        /// <summary>
        /// float keeps about seven significant digits, so a rate such as 0.09 is stored only
        /// approximately.
        /// </summary>
        public float TaxMeghdar { get; set; }

        public string Year { get; set; }

        public DateTime CreateDate { get; set; }
    }
}

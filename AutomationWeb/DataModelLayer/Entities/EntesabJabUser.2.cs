/*
 * Links an Identity user to a JobsChart row for a period bounded by two DateTime values, with a
 * bool status flag.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.Entities
{
    public class EntesabJabUser
    {
        [Key]
        public int UserEntesabJobID { get; set; }
        public string UserID { get; set; }
        public int jobsChartID { get; set; }
        /// <summary>
        /// Both dates are non-nullable, so an unset one holds DateTime.MinValue rather than null.
        /// </summary>
        public DateTime  StartEntesabJabDate { set; get; }
        public DateTime EndEntesabJobDate { set; get; }
        public bool StstusEntesabJob { get; set; }

        [ForeignKey("UserID")]
        public virtual ApplicationUsers Users { set; get; }
        [ForeignKey("jobsChartID")]
        public virtual JobsChart Jobs { set; get; }
     }
}

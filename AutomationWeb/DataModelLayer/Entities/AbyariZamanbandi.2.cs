/*
 * Entity keyed by IDAbyariZamanbandi that links an Office through OfficeChartID and an Operation
 * through OpertionChartID; IDMazraee is a plain int with no navigation here.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.Entities
{
    public class AbyariZamanbandi
    {
        [Key]
        public int IDAbyariZamanbandi { get; set; }
        public int OfficeChartID { get; set; }
        public int OpertionChartID { get; set; }
        public int IDMazraee { get; set; }
        public float HektarAbyari { get; set; }
        /// <summary>
        /// MonthAbyari and YearAbyari are strings stored beside the DateTime range from StartAbyari
        /// to EndAbyari, and nothing in this class keeps them consistent.
        /// </summary>
        public string MonthAbyari { get; set; }
        public string YearAbyari { get; set; }
        public DateTime CreatDate { get; set; }
        public DateTime StartAbyari { get; set; }
        public DateTime EndAbyari { get; set; }

        [ForeignKey("OfficeChartID")]
        public virtual Office OfficeFK { get; set; }
        [ForeignKey("OpertionChartID")]
        public virtual Operation OperationFK { get; set; }
    }
}

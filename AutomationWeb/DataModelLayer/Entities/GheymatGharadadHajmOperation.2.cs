/*
 * Holds a float unit price and a float amount for one combination of Vahed, Operation and
 * PeymankarUser, with a year string.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.Entities
{
    public class GheymatGharadadHajmOperation
    {
        [Key]
        public int IDMonyGharadad { set; get; }
        public int IDVahed { set; get; }
        public int OpertionChartID { set; get; }
        public int IDPeymankar { set; get; }
        public float MonyGheymatVahed { set; get; }
        public float HajmGharadad { set; get; }
        public string YearCreate { set; get; }
        /// <summary>
        /// Nullable here, so unlike the byte DraftType fields of other entities it can be null.
        /// </summary>
        public byte? DroftType { set; get; }

        /// <summary>
        /// The three int foreign keys are non-nullable, so each of these relationships is required.
        /// </summary>
        [ForeignKey("IDVahed")]
        public virtual Vahed Vahed_FK { set; get; }
        [ForeignKey("OpertionChartID")]
        public virtual Operation Operation_fk { set; get; }
        [ForeignKey("IDPeymankar")]
        public virtual PeymankarUser Peymankar_FK { set; get; }
    }
}

/*
 * Counts of workers, supervisors and groups for one TahieeGhalameh record, linked through
 * GalamehID.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.Entities
{
    #region Personel Peymankar 

    public class PersonelPerymankarGhalameh
    {
     
        [Key]
        public int PersonelPeymankarGhalamehID { get; set; }

        public int CountKargar { get; set; }

        public int CountSarKargar { get; set; }

        public int GalamehID { get; set; }

        /// <summary>
        /// CreateDate is a string, so ordering and validation depend on the format callers write.
        /// </summary>
        public string CreateDate { get; set; }
     
        public string NameGroup { get; set; }

        public string Description { get; set; }

        public int CountGroup { get; set; }
        #region Navigation Property

        /// <summary>
        /// GalamehID is a non-nullable int, so the mapping requires a TahieeGhalameh parent for
        /// each row.
        /// </summary>
        [ForeignKey("GalamehID")]
        public virtual TahieeGhalameh TahieeGhalameh_FK { get; set; }


        #endregion
    }

    #endregion

}

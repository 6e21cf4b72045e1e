/*
 * Same shape as the Ghalameh personnel counts, but tied to a Kesht row through KeshtID.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.Entities
{
    #region Personel Peymankar 

    public class PersonelPerymankarKesht
    {
       [Key]
        public int PersonelPeymankarKeshtID { get; set; }

        public int CountKargar { get; set; }

        public int CountSarKargar { get; set; }

        public int KeshtID { get; set; }

        /// <summary>
        /// Stored as a string, so comparisons on it are text comparisons unless callers parse it.
        /// </summary>
        public string CreateDate { get; set; }
      
        public string NameGroup { get; set; }

        public int CountGroup { get; set; }

        public string Description { get; set; }
      

        #region Navigation Property

        /// <summary>
        /// A non-nullable KeshtID makes the Kesht link required by the mapping.
        /// </summary>
        [ForeignKey("KeshtID")]
        public virtual Kesht Kesht_FK { get; set; }


        #endregion
    }

    #endregion

}

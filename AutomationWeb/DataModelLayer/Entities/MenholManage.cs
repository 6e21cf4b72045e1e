/*
 * Describes one MenholManage record with integer measurements and string coordinates. It declares
 * no relationships of its own, but other entities point at it through IDMenholManage.
 */
using System.ComponentModel.DataAnnotations;

namespace AutomationWeb.DataModelLayer.Entities
{
    #region Menhol manage

    public class MenholManage
    {
        [Key]
        public int IDMenholManage { get; set; }

        /// <summary>
        /// Office is free text here, not a key, so nothing ties it to rows of the Office entity.
        /// </summary>
        public string Office { get; set; }

        public string NameManhol { get; set; }

        public int Manhol { get; set; }

        public int BM_Latral { get; set; }

        public int Zamin { get; set; }

        public int Manhol_Bala { get; set; }

        /// <summary>
        /// Coordinates are strings, so callers must parse and range-check them.
        /// </summary>
        public string Latitude { get; set; }

        public string Longitude { get; set; }

        public string Tolid { get; set; }
    }

    #endregion
}

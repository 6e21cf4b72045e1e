/*
 * Declares three entity classes that are mapped through data annotations: a farm record tied to an
 * Office row, an assignment row linking a user to a MazareeBankDashtAndAyesh row for a date range,
 * and a standalone status lookup. Relationships come only from the ForeignKey attributes, and each
 * attribute names the scalar property that stores the key.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.Entities
{
    #region Mazraee

    public class MazraeeAsli
    {
        [Key]
        public int IDMazraee { get; set; }

        public string NumberMazraee { get; set; }

        public string NameBloke { get; set; }

        public float Hektar { get; set; }

        public string Parcham { get; set; }

        public int IDOffice { get; set; }

        public string Ips { get; set; }

        public string Tolid { get; set; }

        #region navigation Property

        /// <summary>
        /// IDOffice is a non-nullable int, so the mapping treats this link as required and each row
        /// must hold an existing Office.OfficeChartID. The attribute is what joins the two, because
        /// the names differ.
        /// </summary>
        [ForeignKey("IDOffice")]
        public virtual Office Office_FK { get; set; }

        #endregion
    }

    #endregion

    public class MazraeeManageEntesab
    {
        [Key]
        public int UserEntesabMazraeeID { get; set; }

        public string UserID { get; set; }

        public int IDMazareeKshtShodeh { get; set; }

        /// <summary>
        /// Both dates are non-nullable DateTime, so an open-ended assignment still stores a value,
        /// which is DateTime.MinValue when left unset.
        /// </summary>
        public DateTime StartEntesabMazareeManageDate { get; set; }

        public DateTime EndEntesabMazareeManageDate { get; set; }

        public bool StstusEntesabMazareeManage { get; set; }

        public string YearZeraee { get; set; }

        #region Navigation Property

        [ForeignKey("UserID")]
        public virtual ApplicationUsers Users { get; set; }

        /// <summary>
        /// The key targets MazareeBankDashtAndAyesh, not MazraeeAsli, so the stored number must be
        /// a key of that table.
        /// </summary>
        [ForeignKey("IDMazareeKshtShodeh")]
        public virtual MazareeBankDashtAndAyesh MazareeBankDashtAndAyesh_fk { get; set; }

        #endregion
    }

    #region Mazraee

    public class MazraeeStatus
    {
        [Key]
        public int IDStatusMazaree { get; set; }

        public string Status { get; set; }
    }

    #endregion
}

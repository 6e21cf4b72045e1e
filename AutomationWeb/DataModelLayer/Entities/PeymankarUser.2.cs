/*
 * Contractor profile holding identity, contact, contract and bank fields, linked to a NoeeMojri
 * type, a Dastgah and an Office row. Most dates are kept as strings, while the contract amount is
 * a Double, so date logic must parse text and money logic works with binary floating point.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.Entities
{
    public class PeymankarUser
    {
        [Key]
        public int IDPeymankar { get; set; }

        public string NamePeymankar { get; set; }

        public string FamilyPeymankar { get; set; }

        public string FatherName { get; set; }

        public string ComponyName { get; set; }

        public string Mobile { get; set; }

        public string Email { get; set; }

        public string CodeMeli { get; set; }

        public string AddressPeymankar { get; set; }

        public string CodePosti { get; set; }

        /// <summary>
        /// SabtDate and the contract dates below are strings, so contract periods cannot be
        /// compared as dates without parsing.
        /// </summary>
        public string SabtDate { get; set; }

        public string Tozihat1 { get; set; }

        public int IDNameDastgah { get; set; }

        /// <summary>
        /// Activity is a byte code from 0 to 255, not a bool.
        /// </summary>
        public Byte Activity { get; set; }

        public string SignatursePeymankarPath { get; set; }

        public string YearCreate { get; set; }

        /// <summary>
        /// A Double keeps about 15 to 17 significant digits, so whole amounts are exact well past
        /// typical contract sizes, but decimal fractions such as 0.1 are only approximated.
        /// </summary>
        public Double MonyGharardad { get; set; }

        public string DateGharardad { get; set; }

        public string StartGharardad { get; set; }

        public string EndGharardad { get; set; }

        public string NumberGharadad { get; set; }

        public string NumberHesab { get; set; }

        public int OfficeChartID { get; set; }

        public int IDNoeeMojri { get; set; }

        public string AccountingNumber { get; set; }

        #region Navigation Property

        /// <summary>
        /// All three keys are non-nullable ints, so each profile must reference an existing
        /// NoeeMojri, Dastgah and Office row.
        /// </summary>
        [ForeignKey("IDNoeeMojri")]
        public virtual NoeeMojri NoeeMojri_FK { get; set; }

        /// <summary>
        /// The key is IDNameDastgah while the navigation is Dastgah_FK, so only this attribute
        /// connects them.
        /// </summary>
        [ForeignKey("IDNameDastgah")]
        public virtual Dastgah Dastgah_FK { get; set; }

        [ForeignKey("OfficeChartID")]
        public virtual Office Office_FK { get; set; }

        #endregion
    }
}

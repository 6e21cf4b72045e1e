/*
 * Defines a named role pattern and its detail rows, with each detail tying one pattern to one
 * ApplicationRoles entry. A pattern's roles are found by reading every detail row with its
 * RolePatternID.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.Entities
{
    #region رول پترن

    public class RolePattern
    {
        [Key]
        public int RolePatternID { get; set; }

        public string RolePatternName { get; set; }

        public string RolePatternDesc { get; set; }
    }

    #endregion

    #region  جزئیات ول پترن

    public class RolePatternDetails
    {
        [Key]
        public int RolePatternDetailsID { get; set; }

        public int RolePatternID { get; set; }

        /// <summary>
        /// No uniqueness is declared on RolePatternID with RoleID, so one role can be stored twice
        /// in a pattern unless callers check.
        /// </summary>
        public string RoleID { get; set; }

        #region Navigation Property

        [ForeignKey("RolePatternID")]
        public virtual RolePattern RP { get; set; }


        [ForeignKey("RoleID")]
        public virtual ApplicationRoles Roles { get; set; }

        #endregion

    }

    #endregion
}

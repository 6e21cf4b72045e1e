/*
 * Assigns a user to a MenholManage row over a start and end date with a bool status. Both links
 * are declared by ForeignKey attributes on the navigation properties.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.Entities
{
    #region Menhol 

    public class MenholManageEntesab
    {
        [Key]
        public int UserEntesabMenholID { get; set; }

        public string UserID { get; set; }

        public int IDMenholManage { get; set; }

        /// <summary>
        /// Both dates are non-nullable DateTime, so an unset end date reads DateTime.MinValue
        /// rather than being empty.
        /// </summary>
        public DateTime  StartEntesabMenholManageDate { get; set; }

        public DateTime EndEntesabMenholManageDate { get; set; }

        /// <summary>
        /// The status flag is a separate column, and the entity does not derive it from the dates.
        /// </summary>
        public bool StstusEntesabMenholManage { get; set; }

        #region Navigation Property

        [ForeignKey("IDMenholManage")]
        public virtual MenholManage MenholManage_FK { get; set; }

        [ForeignKey("UserID")]
        public virtual ApplicationUsers Users { get; set; }

        #endregion
    }

    #endregion
}

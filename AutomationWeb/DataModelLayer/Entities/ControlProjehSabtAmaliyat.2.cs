/*
 * Each row records a float HajmAnjamShodeh against one ControlProjeh through IDProjeh, with the
 * creating user, a creation date and year strings.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.Entities
{
    public class ControlProjehSabtAmaliyat
    {
        [Key]
        public int IDCPSabtAmaliyat { set; get; }
        /// <summary>
        /// Non-nullable int, so Entity Framework treats the link to ControlProjeh as required.
        /// </summary>
        public int IDProjeh { set; get; }
        public DateTime CreateDate { set; get; }
        public float HajmAnjamShodeh { set; get; }
        public string YearCreate { set; get; }
        public string UserID { set; get; }
        public string YearZeraee { set; get; }

        [ForeignKey("IDProjeh")]
        public virtual ControlProjeh ControlProjeh_fk { set; get; }
        [ForeignKey("UserID")]
        public virtual ApplicationUsers ApplicationUsers_Fk { set; get; }
    }
}

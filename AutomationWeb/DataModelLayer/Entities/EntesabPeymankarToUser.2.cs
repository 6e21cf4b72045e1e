/*
 * Links an Identity user to a PeymankarUser for a period bounded by two DateTime values, with a
 * bool status flag.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.Entities
{
    public class EntesabPeymankarToUser
    {
        [Key]
        public int UserEntesabUserToPeymankarID { set; get; }
        public string UserID { set; get; }
        public int IDPeymankar { set; get; }
        public DateTime StartEntesabDate { set; get; }
        public DateTime EndEntesabDate { set; get; }
        public bool StstusEntesab { set; get; }

        /// <summary>
        /// Users binds through the string UserID, which matches the string Id that ApplicationUsers
        /// inherits from IdentityUser.
        /// </summary>
        [ForeignKey("UserID")]
        public virtual ApplicationUsers Users { set; get; }

        [ForeignKey("IDPeymankar")]
        public virtual PeymankarUser PeymankarUser_fk { set; get; }
    }
}

/*
 * Holds a user's TimeIn and TimeOut along with MizanPeymayesh, and links Mokhtasaat through
 * IDMoKhtasatMazaree and ApplicationUsers through UserID by [ForeignKey] on virtual navigation
 * properties. LocationUser is an int, while LocationUserSabt is a separate string.
 */
using AutomationWeb.DataModelLayer.Entities;
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Reflection.Emit;

namespace AutomationWeb.DataModelLayer.Migrations
{
    public class SaveLocationUserInfoOfDay
    {
        public int LocationUser { get; set; }

        /// <summary>
        /// TimeIn and TimeOut are non-nullable, so an unset TimeOut holds DateTime.MinValue rather
        /// than null.
        /// </summary>
        public DateTime TimeIn { get; set; }
        public DateTime TimeOut { get; set; }
        public float MizanPeymayesh { get; set; }
        public int IDMoKhtasatMazaree { get; set; }
        public string LocationUserSabt { get; set; }
        public string UserID { get; set; }


        [ForeignKey("IDMoKhtasatMazaree")]
        public virtual Mokhtasaat MokhtasaatFK { get; set; }
        [ForeignKey("UserID")]
        public virtual ApplicationUsers UsersFK { get; set; }
    }
}

/*
 * Links a PeymankarUser to an Operation over two DateTime values, with a bool status flag.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.Entities
{
    public class EntesabPeymankar
    {
        [Key]
        public int EntesabPeymanKarID { get; set; }

        public int IDPeymankar { set; get; }

        /// <summary>
        /// Bound by name in the ForeignKey attribute on Operation_fk; renaming it needs that
        /// attribute string changed too.
        /// </summary>
        public int OperitionID { set; get; }

        /// <summary>
        /// Non-nullable, so an unassigned date holds DateTime.MinValue rather than null.
        /// </summary>
        public DateTime PeymankarStartDate { get; set; }
        public DateTime PeymankarStartEnd { get; set; }

        public bool StstusEntesabPeymankar { get; set; }

        [ForeignKey("OperitionID")]
        public virtual Operation Operation_fk { set; get; }

        [ForeignKey("IDPeymankar")]
        public virtual PeymankarUser PeymankarUser_fk { set; get; }
    }
}

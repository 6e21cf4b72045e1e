/*
 * Records one send of a MenholDayView from one user to another, with flags for read, sent and
 * confirmed state that default to false.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.Entities
{
    #region Menhol day view send

    public class MenholDayViewSend
    {
        [Key]
        public int SendMenholDayViewID { get; set; }

        public int IDMenholDayView { get; set; }

        public DateTime SendMenholDayViewDate { get; set; }

        /// <summary>
        /// Only the receiver has a navigation property, and userId_sender is a plain column with no
        /// mapped relationship.
        /// </summary>
        public string userId_sender { get; set; }

        public string userId_reciver { get; set; }

        public bool ReadType { get; set; }

        public bool statusErsal { get; set; }

        public bool statusTaeed { get; set; }

        public string Description { get; set; }

        #region Navigation Property

        /// <summary>
        /// The attribute string must match the scalar property exactly, including the underscore
        /// and the lower-case start.
        /// </summary>
        [ForeignKey("userId_reciver")]
        public virtual ApplicationUsers Users_Reciver { get; set; }

        [ForeignKey("IDMenholDayView")]
        public virtual MenholDayView MenholDayView_FK { get; set; }

        #endregion

    }

    #endregion
}

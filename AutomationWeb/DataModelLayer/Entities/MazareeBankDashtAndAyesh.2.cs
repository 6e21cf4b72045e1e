/*
 * Record for one MazraeeAsli entry, with status, Variteh and Sen links, two hectare figures, year
 * strings, and start and end dates kept as strings. Its key IDMazareeKshtShodeh is the value that
 * Kesht.IDMazraee and MazareeManage.IDMazareeKshtShodeh hold.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.Entities
{
    public class MazareeBankDashtAndAyesh
    {
        [Key]
        public int IDMazareeKshtShodeh { set; get; }
        public int IDMazraee { set; get; }
        /// <summary>
        /// The earlier status id is a string with no relationship, while IDStatusCurrent below is
        /// an int bound to MazraeeStatus.
        /// </summary>
        public string IDStatusCurrentGhabl { set; get; }
        public string YearStatusCurrentGhabl { set; get; }
        public int IDStatusCurrent { set; get; }
        public string YearStatusCurrent { set; get; }
        public string SystemKesht { set; get; }
        public string NoeeKesht { set; get; }
        public int IDVariteh { set; get; }
        public int IDSen { set; get; }
        /// <summary>
        /// Two separate float hectare columns; nothing in this class ties HektarKeshtShodeh to
        /// HektarAsli.
        /// </summary>
        public float HektarAsli { set; get; }
        public float HektarKeshtShodeh { set; get; }
        public string YearKesht { set; get; }
        public string YearAyesh { set; get; }
        public string NameBloke { set; get; }
        public string IPS { set; get; }
        public string StatusArazi { set; get; }
        /// <summary>
        /// All dates in this class are strings, so the type itself does not check or compare them
        /// as dates.
        /// </summary>
        public string DateStartKesht { set; get; }
        public string DateEndKesht { set; get; }
        public string DateJalasehAyesh { set; get; }
        public string UserID { set; get; }
        public string DateCreate { set; get; }
        public string DateStartAyesh { set; get; }
        public string DateEndAyesh { set; get; }
        public string YearZeraee { set; get; }


        /// <summary>
        /// The same three properties also exist on MazareeManage; nothing here keeps the two copies
        /// in step.
        /// </summary>
        public string NumberMazraee { set; get; }

        public string MazareeDesc { set; get; }

        public int MazareeLevel { set; get; }

        [ForeignKey("IDStatusCurrent")]
        public virtual MazraeeStatus MazraeeStatus_FK { set; get; }
      
        [ForeignKey("IDVariteh")]
        public virtual Variteh Variteh_FK { set; get; }

        [ForeignKey("IDSen")]
        public virtual Sen Sen_FK { set; get; }

        [ForeignKey("UserID")]
        public virtual ApplicationUsers ApplicationUsers_FK { set; get; }

        [ForeignKey("IDMazraee")]
        public virtual MazraeeAsli MazraeeAsli_FK { set; get; }
    }
}

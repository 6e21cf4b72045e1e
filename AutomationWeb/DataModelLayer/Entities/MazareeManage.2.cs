/*
 * Holds a number, a description and a level for one MazareeBankDashtAndAyesh row, bound through
 * the non-nullable IDMazareeKshtShodeh, so the link is required.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.Entities
{
    public class MazareeManage
    {
        [Key]
        public int IDMazraeeManage { set; get; }
        public int IDMazareeKshtShodeh { set; get; }

        public string NumberMazraee { get; set; }

        public string MazareeDesc { get; set; }

        public int MazareeLevel { get; set; }



        [ForeignKey("IDMazareeKshtShodeh")]
        public virtual MazareeBankDashtAndAyesh MazareeBankDashtAndAyesh_FK { set; get; }
    }
}

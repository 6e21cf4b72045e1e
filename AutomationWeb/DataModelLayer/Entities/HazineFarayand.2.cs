/*
 * Code entry with two code strings, a description and a DraftType byte, owned by one Office
 * through OfficeID.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.Entities
{
    public class HazineFarayand
    {
        [Key]
        public int IDCodeHazine { set; get; }
        public string CodeHazineh { set; get; }
        public string CodeFarayand { set; get; }
        public int OfficeID { set; get; }
        public string ShrahFaryand { set; get; }
        public byte DraftType { set; get; }

        /// <summary>
        /// The attribute applies to the property after the comment line, so OfficeID is the foreign
        /// key for OfficeFK.
        /// </summary>
        [ForeignKey("OfficeID")]
        // Navigation property
        public virtual Office OfficeFK { set; get; }
    }
}

/*
 * Entity keyed by AdminStrativeFormLetterID that holds a title and a content string tied to a user
 * through UserID; the type is a bool, so only two kinds can be stored.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.Entities
{
    public class AdminStrativeFormLetter
    {
        [Key]
        public int AdminStrativeFormLetterID { get; set; }
        public bool AdminStrativeFormTypeLetter { get; set; }
        public string AdminStrativeFormTitleLetter { get; set; }
        public string AdminStrativeFormContentLetter { get; set; }
        public string UserID { get; set; }

        [ForeignKey("UserID")]
        public virtual ApplicationUsers User { get; set; }
    }
}

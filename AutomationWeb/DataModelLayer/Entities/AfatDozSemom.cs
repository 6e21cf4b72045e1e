/*
 * Entity keyed by IDDozSemoom whose numeric fields are all nullable. IDSam is int?, so the link to
 * Sam is optional, and nothing in this class computes DozSam from MeghdarSam and MasahatSampashi.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.Entities
{
    public class AfatDozSemom
    {
        [Key]
        public int IDDozSemoom { get; set; }
        public float? MeghdarSam { get; set; }
        public float? MasahatSampashi { get; set; }
        public float? DozSam { get; set; }
        public int? IDSam { get; set; }
        public float? DarsadSam { get; set; }

        public string NoeeMohasbeh { get; set; }

        
        [ForeignKey("IDSam")]
        public virtual Sam Sam_FK { get; set; }
    }
}

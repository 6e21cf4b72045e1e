/*
 * Entity storing one latitude and longitude pair for a UserId under a 64-bit key that the database
 * generates on insert; Time is a string kept apart from the DateTime Date.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.Entities
{
    public class AgentPosition
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public Int64 Id { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public string Time { get; set; }
        public DateTime Date { get; set; }
        public string Name { get; set; }
        public  bool IsValid { get; set; }
        public string UserId { get; set; }
    }
}

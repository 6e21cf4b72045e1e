/*
 * Holds a user-to-job assignment: the user's string key, the job's int key, start and end dates
 * and a status flag, with no validation attributes.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace AutomationWeb.DataModelLayer.ViewModels
{
   public class EntesabJabUserViewModel
    {

      
        public int UserEntesabJobID { get; set; }

        public string UserID { get; set; }

        public int jobsChartID { get; set; }


        public DateTime StartEntesabJabDate { get; set; }

        public DateTime EndEntesabJobDate { get; set; }

        public bool StstusEntesabJob { get; set; }




    }
}

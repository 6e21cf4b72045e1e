/*
 * Pairs a user with an entry keyed by IDPeymankar over a date range with a status flag. It adds
 * text fields for status, names and operation for display.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.ViewModels
{
    public class EntesabPeymankarToUserViewModel
    {
        /// <summary>
        /// [Key] marks this int as the identifier for tools that read DataAnnotations.
        /// </summary>
        [Key]
        public int UserEntesabUserToPeymankarID { get; set; }

        public string UserID { get; set; }
        public int IDPeymankar { get; set; }

        public DateTime StartEntesabDate { get; set; }



        public DateTime EndEntesabDate { get; set; }

        


        public bool StstusEntesab { get; set; }

        public string StstusEntesabText { get; set; }

        public string FullNamePey { get; set; }

        public string FatherName { get; set; }

        public string OperationName { get; set; }

    }
}

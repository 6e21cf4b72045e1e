/*
 * Extends the ASP.NET Core Identity user with profile fields; the string Id inherited from
 * IdentityUser is the value that the string UserID foreign keys of the other entities hold.
 */
using Microsoft.AspNetCore.Identity;
using System;

namespace AutomationWeb.DataModelLayer.Entities
{
    public class ApplicationUsers : IdentityUser
    {
        public string UserFirstName { get; set; }
        public string UserFamily { get; set; }
        public string PersonelCode { get; set; }
        public string Address { get; set; }
        /// <summary>
        /// Gender, Activity and IsAdmin are byte codes, not bool or enum.
        /// </summary>
        public byte Gender { get; set; }
        public byte Activity { get; set; }
        public string BrithDayDate { get; set; }
        public string ImagePath { get; set; }
        public string SignatursePath { get; set; }
        public DateTime CreateDate { get; set; }
        public byte IsAdmin { get; set; }
    }
}

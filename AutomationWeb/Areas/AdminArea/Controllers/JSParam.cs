/*
 * Carries one entity plus plain string values and an array of identifiers together as a single
 * object.
 */
using AutomationWeb.DataModelLayer.Entities;

namespace AutomationWeb.Areas.AdminArea.Controllers
{
    public class JSParam
{
        public MazraeeManageEntesab model { get; set; }
        public string getYearZeraee { get; set; }
        /// <summary>
        /// No initializer, so this stays null until assigned.
        /// </summary>
        public string[] IDMazareeKshtShodehSelect { get; set; }

        public string userId { get; set; }
        public string YearZeraee { get; set; }
    }
}

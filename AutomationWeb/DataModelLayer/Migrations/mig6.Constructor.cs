/*
 * Gives the partial Entity Framework Core migration class mig6 an empty public constructor.
 */
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace AutomationWeb.DataModelLayer.Migrations
{
    public partial class mig6 : Migration
    {
        /// <summary>
        /// Construction does nothing beyond what the Migration base class does.
        /// </summary>
        public mig6()
        {
        }
    }
}

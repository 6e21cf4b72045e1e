/*
 * Records an Entity Framework Core migration, mig88, for ApplicationDbContex that leaves the
 * schema unchanged in both directions.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

namespace AutomationWeb.DataModelLayer.Migrations
{
    [DbContext(typeof(ApplicationDbContex))]
    [Migration("20221121195158_mig88")]
    public partial class mig88 : Migration
    {
        /// <summary>
        /// Applying it runs no schema operations and only adds its row to the migrations history.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
        }

        /// <summary>
        /// Reverting it alters no tables and only removes its history row.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
        }
    }
}

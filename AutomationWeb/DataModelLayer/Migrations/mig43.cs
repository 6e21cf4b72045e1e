/*
 * Migration mig43 changes no schema in either direction; its Designer half records the target
 * model snapshot.
 */
using Microsoft.EntityFrameworkCore.Migrations;

namespace AutomationWeb.DataModelLayer.Migrations
{
    public partial class mig43 : Migration
    {
        /// <summary>
        /// Applying this only adds mig43 to the migrations history.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
        }
    }
}

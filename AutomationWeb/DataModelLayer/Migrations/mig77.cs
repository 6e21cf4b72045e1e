/*
 * Rolls this migration back by dropping two tables from the database schema.
 */
using Microsoft.EntityFrameworkCore.Migrations;

namespace AutomationWeb.DataModelLayer.Migrations
{
    public partial class mig77 : Migration
    {
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping a table also deletes every row it holds.
            migrationBuilder.DropTable("Tbl_MenholDayViewReferal");

            migrationBuilder.DropTable("Tbl_MenholDayViewSend");
        }
    }
}

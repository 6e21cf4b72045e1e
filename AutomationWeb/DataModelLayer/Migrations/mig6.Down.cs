/*
 * Rolls back this migration by removing the Tbl_TahieeGhalameh table from the database schema.
 */
using Microsoft.EntityFrameworkCore.Migrations;

namespace AutomationWeb.DataModelLayer.Migrations
{
    public partial class mig6 : Migration
    {
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the table also deletes every row stored in it.
            migrationBuilder.DropTable(
                name: "Tbl_TahieeGhalameh");
        }
    }
}

/*
 * Rolls back an Entity Framework Core migration by dropping the Tbl_KeshtReferal and Tbl_KeshtSend
 * tables.
 */
using Microsoft.EntityFrameworkCore.Migrations;

namespace AutomationWeb.DataModelLayer.Migrations
{
    /// <inheritdoc />
    public partial class mig49 : Migration
    {
        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping a table discards all its rows, so rolling back loses this data.
            migrationBuilder.DropTable(
                name: "Tbl_KeshtReferal");

            migrationBuilder.DropTable(
                name: "Tbl_KeshtSend");
        }
    }
}

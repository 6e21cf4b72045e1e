/*
 * Rolls back this Entity Framework Core migration by removing the Tbl_Kesht table.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.AspNetCore.Identity;

#nullable disable

namespace AutomationWeb.DataModelLayer.Migrations
{
    public partial class mig13 : Migration
    {
        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the table also deletes every row stored in it.
            migrationBuilder.DropTable(
                name: "Tbl_Kesht");
        }
    }
}

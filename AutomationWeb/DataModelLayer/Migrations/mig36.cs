/*
 * Rolling this Entity Framework Core migration back removes the Tbl_TBazooee table.
 */
using Microsoft.EntityFrameworkCore.Migrations;

namespace AutomationWeb.DataModelLayer.Migrations
{
    /// <inheritdoc />
    public partial class mig36 : Migration
    {
        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the table also discards every row it holds.
            migrationBuilder.DropTable(
                name: "Tbl_TBazooee");
        }
    }
}

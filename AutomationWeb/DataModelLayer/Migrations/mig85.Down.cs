/*
 * Undoes this migration by dropping two tables, which discards every row they hold.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace AutomationWeb.DataModelLayer.Migrations
{
    public partial class mig85 : Migration
    {
        /// <summary>
        /// Entity Framework Core runs this when the database is migrated back to a point before
        /// this migration.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(
                name: "Tbl_AbyariPResidegi");

            migrationBuilder.DropTable(
                name: "Tbl_Tax");
        }
    }
}

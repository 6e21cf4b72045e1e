/*
 * An Entity Framework Core migration: Up adds a text column to the status table, and Down removes
 * it so the schema can be rolled back.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace AutomationWeb.DataModelLayer.Migrations
{
    [DbContext(typeof(ApplicationDbContex))]
    [Migration("20221121195158_mig88")]
    public partial class mig88 : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is nullable, so existing rows get null and need no default value.
            migrationBuilder.AddColumn<string>(
                name: "ConvertToHororf",
                table: "Tbl_AbyariStatus",
                type: "nvarchar(max)",
                nullable: true);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column also discards any values stored in it.
            migrationBuilder.DropColumn(
                name: "ConvertToHororf",
                table: "Tbl_AbyariStatus");
        }
    }
}

/*
 * Adds a nullable text column YearZeraee to table Tbl_MenholDayView when the migration is applied,
 * and removes it again when the migration is rolled back.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace AutomationWeb.DataModelLayer.Migrations
{
    [DbContext(typeof(ApplicationDbContex))]
    [Migration("20221122105605_mig93")]
    public partial class mig93 : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable, so existing rows simply get null and need no default value.
            migrationBuilder.AddColumn<string>(
                name: "YearZeraee",
                table: "Tbl_MenholDayView",
                type: "nvarchar(max)",
                nullable: true);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards any values stored in it.
            migrationBuilder.DropColumn(
                name: "YearZeraee",
                table: "Tbl_MenholDayView");
        }
    }
}

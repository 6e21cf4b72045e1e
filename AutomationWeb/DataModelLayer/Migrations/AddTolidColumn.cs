/*
 * Entity Framework Core migration whose Up adds a text column "Tolid" to Tbl_MenholManage and
 * whose Down removes it, undoing the change.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace AutomationWeb.DataModelLayer.Migrations
{
    [DbContext(typeof(ApplicationDbContex))]
    [Migration("20221205222953_mig98")]
    public partial class AddTolidColumn : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is nullable, so existing rows get NULL and need no default value.
            migrationBuilder.AddColumn<string>(
                name: "Tolid",
                table: "Tbl_MenholManage",
                type: "nvarchar(max)",
                nullable: true);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards any values stored in it.
            migrationBuilder.DropColumn(
                name: "Tolid",
                table: "Tbl_MenholManage");
        }
    }
}

/*
 * An Entity Framework Core migration that renames a column in Tbl_MazraeeManageEntesab, with each
 * direction undoing the other.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace AutomationWeb.DataModelLayer.Migrations
{
    [DbContext(typeof(ApplicationDbContex))]
    [Migration("20221125154704_mig96")]
    public partial class mig96 : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Renaming rather than dropping and re-adding keeps the existing column values.
            migrationBuilder.RenameColumn(
                name: "Year",
                table: "Tbl_MazraeeManageEntesab",
                newName: "YearZeraee");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Swaps name and newName from Up, so a rollback restores the column to its earlier
            // name.
            migrationBuilder.RenameColumn(
                name: "YearZeraee",
                table: "Tbl_MazraeeManageEntesab",
                newName: "Year");
        }
    }
}

/*
 * Changes the MonyGharardad column of Tbl_PeymankarUser from a "real" store type mapped to float
 * to a "float" store type mapped to double; Down reverses the change.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace AutomationWeb.DataModelLayer.Migrations
{
    [DbContext(typeof(ApplicationDbContex))]
    [Migration("20221130145541_mig97")]
    public partial class mig97 : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // oldClrType and oldType describe the column's current shape so the change can be
            // generated from it.
            migrationBuilder.AlterColumn<double>(
                name: "MonyGharardad",
                table: "Tbl_PeymankarUser",
                type: "float",
                oldClrType: typeof(float),
                oldType: "real");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Narrowing back to "real" can round stored values that need more precision than a
            // float holds.
            migrationBuilder.AlterColumn<float>(
                name: "MonyGharardad",
                table: "Tbl_PeymankarUser",
                type: "real",
                oldClrType: typeof(double),
                oldType: "float");
        }
    }
}

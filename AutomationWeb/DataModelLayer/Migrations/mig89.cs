/*
 * Schema migration for Entity Framework Core that adds one nullable string column, YearZeraee, to
 * six tables and removes it again. Up runs when the database is moved forward to this migration,
 * and Down runs when it is rolled back past it. Both methods touch the same six tables, with Down
 * going in reverse order, so that either one leaves the schema as the other found it.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace AutomationWeb.DataModelLayer.Migrations
{
    [DbContext(typeof(ApplicationDbContex))]
    [Migration("20221121201930_mig89")]
    public partial class mig89 : Migration
    {
        /// <summary>
        /// The columns are nullable, so rows already in these tables get NULL and no default value
        /// is needed.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // nvarchar(max) puts no length limit on the stored text.
            migrationBuilder.AddColumn<string>(
                name: "YearZeraee",
                table: "Tbl_TBazooee",
                type: "nvarchar(max)",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "YearZeraee",
                table: "Tbl_TahieeGhalameh",
                type: "nvarchar(max)",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "YearZeraee",
                table: "Tbl_Kesht",
                type: "nvarchar(max)",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "YearZeraee",
                table: "Tbl_Afat",
                type: "nvarchar(max)",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "YearZeraee",
                table: "Tbl_AbyariPResidegi",
                type: "nvarchar(max)",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "YearZeraee",
                table: "Tbl_Abyari",
                type: "nvarchar(max)",
                nullable: true);
        }

        /// <summary>
        /// Dropping the columns discards any values written to them since Up ran.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(
                name: "YearZeraee",
                table: "Tbl_TBazooee");

            migrationBuilder.DropColumn(
                name: "YearZeraee",
                table: "Tbl_TahieeGhalameh");

            migrationBuilder.DropColumn(
                name: "YearZeraee",
                table: "Tbl_Kesht");

            migrationBuilder.DropColumn(
                name: "YearZeraee",
                table: "Tbl_Afat");

            migrationBuilder.DropColumn(
                name: "YearZeraee",
                table: "Tbl_AbyariPResidegi");

            migrationBuilder.DropColumn(
                name: "YearZeraee",
                table: "Tbl_Abyari");
        }
    }
}

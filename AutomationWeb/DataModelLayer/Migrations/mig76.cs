/*
 * An EF Core migration that drops the "Year" column from Tbl_MenholManageEntesab on upgrade and
 * adds it back on rollback.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace AutomationWeb.DataModelLayer.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(ApplicationDbContex))]
    [Migration("20221024105438_mig76")]
    public partial class mig76 : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Dropping the column deletes every value stored in it.
            migrationBuilder.DropColumn(
                name: "Year",
                table: "Tbl_MenholManageEntesab");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // This restores only the schema, as nullable nvarchar(max), so existing rows get null;
            // the dropped values do not come back.
            migrationBuilder.AddColumn<string>(
                name: "Year",
                table: "Tbl_MenholManageEntesab",
                type: "nvarchar(max)",
                nullable: true);
        }
    }
}

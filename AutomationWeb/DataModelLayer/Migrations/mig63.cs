/*
 * Renames one column of Tbl_AbyariSend from SentAfatDate to SentAbyariDate when applied, and back
 * when rolled back.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

namespace AutomationWeb.DataModelLayer.Migrations
{
    [DbContext(typeof(ApplicationDbContex))]
    [Migration("20220911172638_mig63")]
    public partial class mig63 : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // A rename keeps the column's existing data.
            migrationBuilder.RenameColumn(
                name: "SentAfatDate",
                table: "Tbl_AbyariSend",
                newName: "SentAbyariDate");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Mirrors Up with the names swapped; otherwise a rollback would look for a column that
            // no longer exists.
            migrationBuilder.RenameColumn(
                name: "SentAbyariDate",
                table: "Tbl_AbyariSend",
                newName: "SentAfatDate");
        }
    }
}

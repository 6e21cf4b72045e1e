/*
 * EF Core migration that renames a date column in two send tables, giving each table its own name
 * in place of the shared SentKeshtDate; Down turns both back.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace AutomationWeb.DataModelLayer.Migrations
{
    [DbContext(typeof(ApplicationDbContex))]
    [Migration("20220910083441_mig57")]
    public partial class mig57 : Migration
    {
        /// <summary>
        /// Each rename targets one table, so the same old column name can be changed differently in
        /// each.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.RenameColumn(
                name: "SentKeshtDate",
                table: "Tbl_TBazooeeSend",
                newName: "SentTBazoeeDate"
                );

            migrationBuilder.RenameColumn(
                name: "SentKeshtDate",
                table: "Tbl_TahieeGhalamehSend",
                newName: "SentGalamehDate"
                );
        }

        /// <summary>
        /// Both columns can return to SentKeshtDate because they sit in different tables.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.RenameColumn(
                name: "SentTBazoeeDate",
                table: "Tbl_TBazooeeSend",
                newName: "SentKeshtDate"
                );
            migrationBuilder.RenameColumn(
                name: "SentGalamehDate",
                table: "Tbl_TahieeGhalamehSend",
                newName: "SentKeshtDate"
                );
        }
    }
}

/*
 * Renames a date column in Tbl_AfatSend from SentKeshtDate to SentAfatDate, and Down restores the
 * old name.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

namespace AutomationWeb.DataModelLayer.Migrations
{
    [DbContext(typeof(ApplicationDbContex))]
    [Migration("20220910083712_mig58")]
    public partial class RenameSentKeshtDateColumn : Migration
    {
        /// <summary>
        /// Migrating forward renames the column in place, so its existing values stay.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.RenameColumn(
                name: "SentKeshtDate",
                table: "Tbl_AfatSend",
                newName: "SentAfatDate");
        }

        /// <summary>
        /// Mirrors Up with the names swapped, so rolling back returns the schema to its earlier
        /// state.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.RenameColumn(
                name: "SentAfatDate",
                table: "Tbl_AfatSend",
                newName: "SentKeshtDate");
        }
    }
}

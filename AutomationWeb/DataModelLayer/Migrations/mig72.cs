/*
 * Removes the link between the IDMazraee column of Tbl_MazaareeMokhtasaat and Tbl_MazraeeAsli when
 * applied, and rebuilds the link when rolled back.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

namespace AutomationWeb.DataModelLayer.Migrations
{
    public partial class mig72 : Microsoft.EntityFrameworkCore.Migrations.Migration
    {
        protected override void Up(Microsoft.EntityFrameworkCore.Migrations.MigrationBuilder migrationBuilder)
        {
            // The constraint is dropped before its index because the index may still be backing
            // it.
            migrationBuilder.DropForeignKey(
                name: "FK_Tbl_MazaareeMokhtasaat_Tbl_MazraeeAsli_IDMazraee",
                table: "Tbl_MazaareeMokhtasaat");

            // Only the index goes; the IDMazraee column and its data stay in the table.
            migrationBuilder.DropIndex(
                name: "IX_Tbl_MazaareeMokhtasaat_IDMazraee",
                table: "Tbl_MazaareeMokhtasaat");
        }

        protected override void Down(Microsoft.EntityFrameworkCore.Migrations.MigrationBuilder migrationBuilder)
        {
            // Rollback runs in reverse order, so the index exists before the constraint that uses
            // it.
            migrationBuilder.CreateIndex(
                name: "IX_Tbl_MazaareeMokhtasaat_IDMazraee",
                table: "Tbl_MazaareeMokhtasaat",
                column: "IDMazraee");

            // With Cascade, deleting a Tbl_MazraeeAsli row also deletes the Tbl_MazaareeMokhtasaat
            // rows whose IDMazraee matches it.
            migrationBuilder.AddForeignKey(
                name: "FK_Tbl_MazaareeMokhtasaat_Tbl_MazraeeAsli_IDMazraee",
                table: "Tbl_MazaareeMokhtasaat",
                column: "IDMazraee",
                principalTable: "Tbl_MazraeeAsli",
                principalColumn: "IDMazraee",
                onDelete: ReferentialAction.Cascade);
        }
    }
}

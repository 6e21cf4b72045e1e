/*
 * Adds a required boolean column named statusErja to four referral tables as an Entity Framework
 * Core migration for ApplicationDbContex, and removes it on rollback. Up and Down touch the same
 * four tables, so applying and then reverting leaves the schema as it was.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace AutomationWeb.DataModelLayer.Migrations
{
    [DbContext(typeof(ApplicationDbContex))]
    [Migration("20220912090845_mig66")]
    public partial class mig66 : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is non-nullable, so the default of false fills it for existing rows;
            // without a default, adding a NOT NULL column to a populated table would fail.
            migrationBuilder.AddColumn<bool>(
                name: "statusErja",
                table: "Tbl_TBazooeeReferal",
                type: "bit",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<bool>(
                name: "statusErja",
                table: "Tbl_TahieeGhalamehReferal",
                type: "bit",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<bool>(
                name: "statusErja",
                table: "Tbl_KeshtReferal",
                type: "bit",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<bool>(
                name: "statusErja",
                table: "Tbl_AfatReferal",
                type: "bit",
                nullable: false,
                defaultValue: false);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the columns discards every stored statusErja value, so running Up again
            // resets all rows to false.
            migrationBuilder.DropColumn(
                name: "statusErja",
                table: "Tbl_TBazooeeReferal");

            migrationBuilder.DropColumn(
                name: "statusErja",
                table: "Tbl_TahieeGhalamehReferal");

            migrationBuilder.DropColumn(
                name: "statusErja",
                table: "Tbl_KeshtReferal");

            migrationBuilder.DropColumn(
                name: "statusErja",
                table: "Tbl_AfatReferal");
        }
    }
}

/*
 * Entity Framework Core migration that reshapes the Abyari status tables: Up removes OfficeName
 * from Tbl_AbyariStatus, adds a nullable Description and two boolean flags to
 * Tbl_AbyariStatusSend, and adds two boolean flags to Tbl_AbyariStatusReferal, while Down undoes
 * each of these steps.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using AutomationWeb.DataModelLayer;

#nullable disable

namespace AutomationWeb.DataModelLayer.Migrations
{
    [DbContext(typeof(ApplicationDbContex))]
    [Migration("20221111071352_mig83")]
    public partial class mig83 : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Dropping the column deletes its stored values, so running Down later brings the
            // column back but not its data.
            migrationBuilder.DropColumn(
                name: "OfficeName",
                table: "Tbl_AbyariStatus");

            // Because the column is nullable, existing rows simply receive NULL and no default is
            // needed.
            migrationBuilder.AddColumn<string>(
                name: "Description",
                table: "Tbl_AbyariStatusSend",
                type: "nvarchar(max)",
                nullable: true);

            // The column is NOT NULL, so defaultValue false gives existing rows a value; without a
            // default, adding it to a table that already has rows would fail.
            migrationBuilder.AddColumn<bool>(
                name: "statusErsal",
                table: "Tbl_AbyariStatusSend",
                type: "bit",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<bool>(
                name: "statusTaeed",
                table: "Tbl_AbyariStatusSend",
                type: "bit",
                nullable: false,
                defaultValue: false);

            // The same false default applies here so that existing referral rows stay valid.
            migrationBuilder.AddColumn<bool>(
                name: "statusErja",
                table: "Tbl_AbyariStatusReferal",
                type: "bit",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<bool>(
                name: "statusTaeedRecive",
                table: "Tbl_AbyariStatusReferal",
                type: "bit",
                nullable: false,
                defaultValue: false);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(
                name: "Description",
                table: "Tbl_AbyariStatusSend");

            migrationBuilder.DropColumn(
                name: "statusErsal",
                table: "Tbl_AbyariStatusSend");

            migrationBuilder.DropColumn(
                name: "statusTaeed",
                table: "Tbl_AbyariStatusSend");

            migrationBuilder.DropColumn(
                name: "statusErja",
                table: "Tbl_AbyariStatusReferal");

            migrationBuilder.DropColumn(
                name: "statusTaeedRecive",
                table: "Tbl_AbyariStatusReferal");

            // The column comes back as nullable nvarchar(max), so every existing row holds NULL in
            // OfficeName after rollback.
            migrationBuilder.AddColumn<string>(
                name: "OfficeName",
                table: "Tbl_AbyariStatus",
                type: "nvarchar(max)",
                nullable: true);
        }
    }
}

using AutomationWeb.DataModelLayer;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

#nullable disable

namespace AutomationWeb.DataModelLayer.Migrations
{
    public partial class ApplicationDbContextMigration : Migration
    {
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(
                name: "Tbl_AfatReferal");

            migrationBuilder.DropTable(
                name: "Tbl_AfatSend");

            migrationBuilder.DropTable(
                name: "Tbl_TahieeGhalamehReferal");

            migrationBuilder.DropTable(
                name: "Tbl_TahieeGhalamehSend");

            migrationBuilder.DropTable(
                name: "Tbl_TBazooeeReferal");

            migrationBuilder.DropTable(
                name: "Tbl_TBazooeeSend");
        }
    }
}

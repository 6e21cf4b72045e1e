using AutomationWeb.DataModelLayer;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace AutomationWeb.DataModelLayer.Migrations
{
    public partial class DropStatusTablesAndSendUserId : Migration
    {
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(
                name: "Tbl_AfatStatusReferall");

            migrationBuilder.DropTable(
                name: "Tbl_AfatStatusSend");

            migrationBuilder.DropTable(
                name: "Tbl_KeshtStatusReferall");

            migrationBuilder.DropTable(
                name: "Tbl_KeshtStatusSend");

            migrationBuilder.DropTable(
                name: "Tbl_TahieeGhalamehStatusReferall");

            migrationBuilder.DropTable(
                name: "Tbl_TahieeGhalamehStatusSend");

            migrationBuilder.DropTable(
                name: "Tbl_TBazooeeStatusReferall");

            migrationBuilder.DropTable(
                name: "Tbl_TBazooeeStatusSend");

            migrationBuilder.DropTable(
                name: "Tbl_AfatStatus");

            migrationBuilder.DropTable(
                name: "Tbl_KeshtStatus");

            migrationBuilder.DropTable(
                name: "Tbl_TahieeGhalamehStatus");

            migrationBuilder.DropTable(
                name: "Tbl_TBazooeeStatus");

            migrationBuilder.DropColumn(
                name: "UserId",
                table: "Tbl_TahieeGhalamehSend");
        }
    }
}

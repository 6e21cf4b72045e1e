/*
 * Adds to the schema a unique index on TestRuns.BrowserID, a unique index on
 * Browsers.ReferringServerHostname, and a cascading foreign key from TestRuns.LogID to Logs; Down
 * removes all three.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace AutomationWeb.DataModelLayer.Migrations
{
    [DbContext(typeof(ApplicationDbContex))]
    [Migration("20220826175020_mig37")]
    public partial class mig37 : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The filter leaves NULL BrowserID rows out of the index, so any number of runs may
            // lack a browser while each non-null browser belongs to at most one run.
            migrationBuilder.CreateIndex(
                name: "IX_TestRuns_BrowserID",
                table: "TestRuns",
                column: "BrowserID",
                unique: true,
                filter: "[BrowserID] IS NOT NULL");

            migrationBuilder.CreateIndex(
                name: "IX_Browsers_ReferringServerHostname",
                table: "Browsers",
                column: "ReferringServerHostname",
                unique: true,
                filter: "[ReferringServerHostname] IS NOT NULL");

            // With Cascade, deleting a Logs row also deletes every TestRuns row whose LogID points
            // to it.
            migrationBuilder.AddForeignKey(
                name: "FK_TestRuns_Logs_LogID",
                table: "TestRuns",
                column: "LogID",
                principalTable: "Logs",
                principalColumn: "LogID",
                onDelete: ReferentialAction.Cascade);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Reverses Up, dropping the foreign key before the indexes.
            migrationBuilder.DropForeignKey(
                name: "FK_TestRuns_Logs_LogID",
                table: "TestRuns");

            migrationBuilder.DropIndex(
                name: "IX_TestRuns_BrowserID",
                table: "TestRuns");

            migrationBuilder.DropIndex(
                name: "IX_Browsers_ReferringServerHostname",
                table: "Browsers");
        }
    }
}

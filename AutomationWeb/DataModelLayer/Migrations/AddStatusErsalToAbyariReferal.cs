/*
 * Schema migration that adds a non-nullable bit column statusErsal to Tbl_AbyariReferal in Up and
 * drops it in Down.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace AutomationWeb.DataModelLayer.Migrations
{
    [DbContext(typeof(ApplicationDbContex))]
    [Migration("20220912073219_mig64")]
    public partial class AddStatusErsalToAbyariReferal : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
// The positional arguments make the column non-nullable with a default of false, so existing rows
// get false instead of breaking the NOT NULL rule.
migrationBuilder.AddColumn<bool>("statusErsal", "Tbl_AbyariReferal", "bit", null, null, false, null, false, false, null, null, null, null, null, null, null, null);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column loses every stored value, and running Up again resets all rows
            // to false.
            migrationBuilder.DropColumn("statusErsal", "Tbl_AbyariReferal", null);
        }
    }
}

/*
 * EF Core migration that adds a nullable UserId text column to Tbl_AgentPosition on upgrade and
 * removes it on rollback.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace AutomationWeb.DataModelLayer.Migrations
{
    [DbContext(typeof(ApplicationDbContex))]
    [Migration("20221027185843_mig80")]
    public partial class mig80 : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable, so existing rows simply get null and no default value is needed.
            migrationBuilder.AddColumn<string>("UserId", "Tbl_AgentPosition", "nvarchar(max)", nullable: true);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Rolling back discards any UserId values stored since Up ran.
            migrationBuilder.DropColumn("UserId", "Tbl_AgentPosition");
        }
    }
}

/*
 * An Entity Framework Core migration that creates one SQL Server table with an auto-numbered
 * integer key, a required integer column and four optional text columns. Down drops that table, so
 * applying and then reverting leaves the schema as it was.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace AutomationWeb.DataModelLayer.Migrations
{
    [DbContext(typeof(ApplicationDbContex))]
    [Migration("20221102113911_mig81")]
    public partial class CreateMazaareeMokhtasaat4GooshTable : Migration
    {
        /// <summary>
        /// Runs when the migration is applied; the identity annotation makes SQL Server number rows
        /// from 1, rising by 1.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Besides the key, the only non-nullable column is an int with no default, so every
            // insert must supply it, while the text columns accept null.
            migrationBuilder.CreateTable(
                name: "Tbl_MazaareeMokhtasaat4Goosh",
                columns: table => new
                {
                    IDMokhtasaat4Goosh = table.Column<int>(type: "int", nullable: false)
                        .Annotation("SqlServer:Identity", "1, 1"),
                    NameMokhtasaat4Goosh = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    EghdamatMasoolin = table.Column<int>(type: "int", nullable: false),
                    VaziateMokhtasaat = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    NoeeMokhtasaat = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    NameTaaedKonande = table.Column<string>(type: "nvarchar(max)", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Tbl_MazaareeMokhtasaat4Goosh", x => x.IDMokhtasaat4Goosh);
                });
        }

        /// <summary>
        /// Reverts Up by dropping the whole table, which also deletes every row stored in it.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(
                name: "Tbl_MazaareeMokhtasaat4Goosh");
        }
    }
}

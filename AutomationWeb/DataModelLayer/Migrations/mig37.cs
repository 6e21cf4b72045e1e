/*
 * Evolves the database schema through EF Core: it makes one existing datetime2 column nullable and
 * adds a new table with an identity key, four required foreign keys and an index on each
 * foreign-key column. The DbContext attribute binds the migration to the ApplicationDbContex
 * model. The Migration attribute supplies the id whose timestamp prefix orders it among the other
 * migrations. The steps in Up run in sequence, so the table has to exist before its indexes are
 * created.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace AutomationWeb.DataModelLayer.Migrations
{
    [DbContext(typeof(ApplicationDbContex))]
    [Migration("20220826175020_mig37")]
    public partial class mig37 : Migration
    {
        /// <summary>
        /// EF Core runs Up when the database is updated past this migration, and records the
        /// migration id in its history table once Up succeeds, so the migration is not applied
        /// twice.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The old CLR type and store type describe the column's previous state so the provider
            // can emit an ALTER COLUMN. The store type stays datetime2 and only the nullability
            // changes, from NOT NULL to NULL. Existing rows keep their values. After this change,
            // code reading the column has to handle nulls.
            migrationBuilder.AlterColumn<DateTime>(
                name: "EndDateAmaliyat",
                table: "Tbl_Abyari",
                type: "datetime2",
                nullable: true,
                oldClrType: typeof(DateTime),
                oldType: "datetime2");

            // The identity annotation "1, 1" means a seed of 1 and an increment of 1, so the first
            // inserted row gets AfatID 1, the next 2, and so on. Non-nullable int, tinyint and
            // real columns have no default, so every insert must supply them; EF Core sends the
            // CLR default of 0 when a property is left unset. The tinyint columns map to byte and
            // hold 0 to 255. The real columns map to float. CodeAfat is capped at 450 characters,
            // while the other text columns are nvarchar(max).
            migrationBuilder.CreateTable(
                name: "Tbl_Afat",
                columns: table => new
                {
                    AfatID = table.Column<int>(type: "int", nullable: false)
                        .Annotation("SqlServer:Identity", "1, 1"),
                    DateAfat = table.Column<int>(type: "int", nullable: false),
                    DateSabt = table.Column<int>(type: "int", nullable: false),
                    DateAfatShamsi = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    NameAfat = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    DateSabtShamsi = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    NumPoshMorgh = table.Column<int>(type: "int", nullable: false),
                    DarsadForsat = table.Column<byte>(type: "tinyint", nullable: false),
                    HadeseAfat = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    CodeAfat = table.Column<string>(type: "nvarchar(450)", nullable: true),
                    IDMazraee = table.Column<int>(type: "int", nullable: false),
                    DarsadTamelat = table.Column<byte>(type: "tinyint", nullable: false),
                    MarhaleTakhfif = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    IDCodeDastgah = table.Column<int>(type: "int", nullable: false),
                    shMorgh = table.Column<int>(type: "int", nullable: false),
                    shKol = table.Column<int>(type: "int", nullable: false),
                    shMoshakhase = table.Column<int>(type: "int", nullable: false),
                    CodeBandAfat = table.Column<int>(type: "int", nullable: false),
                    CodeZirBandAfat = table.Column<int>(type: "int", nullable: false),
                    CodeRadifAfat = table.Column<int>(type: "int", nullable: false),
                    CodeGeroohAfat = table.Column<int>(type: "int", nullable: false),
                    CodeFarmAfat = table.Column<int>(type: "int", nullable: false),
                    CodeFarademAfat = table.Column<int>(type: "int", nullable: false),
                    CodeGorohFarademAfat = table.Column<int>(type: "int", nullable: false),
                    JobID = table.Column<int>(type: "int", nullable: false),
                    UserID = table.Column<int>(type: "int", nullable: false),
                    StatusTakhfif = table.Column<int>(type: "int", nullable: false),
                    StatusTamin = table.Column<int>(type: "int", nullable: false),
                    StatusAfat = table.Column<int>(type: "int", nullable: false),
                    CodeOstan = table.Column<int>(type: "int", nullable: false),
                    CodeShahrestan = table.Column<int>(type: "int", nullable: false),
                    CodeBakhsh = table.Column<int>(type: "int", nullable: false),
                    CodeDehestan = table.Column<int>(type: "int", nullable: false),
                    CodeRoosta = table.Column<int>(type: "int", nullable: false),
                    CodeMahsool = table.Column<int>(type: "int", nullable: false),
                    CodeNoeKesht = table.Column<int>(type: "int", nullable: false),
                    SaleZeraee = table.Column<int>(type: "int", nullable: false),
                    TedadGhest = table.Column<int>(type: "int", nullable: false),
                    StatusPardakht = table.Column<int>(type: "int", nullable: false),
                    NameBandAfat = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    NameZirBandAfat = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    NameRadifAfat = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    NameGeroohAfat = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    NameFarmAfat = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    NameFarademAfat = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    NameGorohFarademAfat = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    EzharNazarKarshnaseZaban = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    EzharNazarBazresZaban = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    ArzeshMMbarAsarJarian = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    ArzeshPoolbarAsarJarian = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    ArzeshHektareAsarJarian = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    ArzeshMaljOTaghirat = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    TedadRas = table.Column<int>(type: "int", nullable: false),
                    kilegramEstehsali = table.Column<int>(type: "int", nullable: false),
                    MasahatKol = table.Column<float>(type: "real", nullable: false),
                    MasahatKhesaratDideh = table.Column<float>(type: "real", nullable: false),
                    DarsadKhesarat = table.Column<float>(type: "real", nullable: false),
                    TedadTalafat = table.Column<int>(type: "int", nullable: false),
                    ArzeshEstehsali = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    MabalghTaminBimeShodeh = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    MabalghArzeshTaadoliKol = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    MabalghTakhfif = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    KhesaratDamMazrowh = table.Column<string>(type: "nvarchar(max)", nullable: true)
                },
                constraints: table =>
                {
                    // AfatID alone is the primary key, so each row is identified by its identity
                    // value.
                    table.PrimaryKey("PK_Tbl_Afat", x => x.AfatID);
                    // IDCodeDastgah is non-nullable, so every row must point at an existing
                    // Tbl_Dastgah row. Because of the cascade, deleting that Dastgah row also
                    // deletes all Afat rows that reference it.
                    table.ForeignKey(
                        name: "FK_Tbl_Afat_Tbl_Dastgah_IDCodeDastgah",
                        column: x => x.IDCodeDastgah,
                        principalTable: "Tbl_Dastgah",
                        principalColumn: "IDNameDastgah",
                        onDelete: ReferentialAction.Cascade);
                    // This key cascades the same way: removing a Tbl_Jobs row removes every Afat
                    // row whose JobID matches its jobsChartID.
                    table.ForeignKey(
                        name: "FK_Tbl_Afat_Tbl_Jobs_JobID",
                        column: x => x.JobID,
                        principalTable: "Tbl_Jobs",
                        principalColumn: "jobsChartID",
                        onDelete: ReferentialAction.Cascade);
                    // Deleting a Tbl_MazareeBankDashtAndAyesh row cascades to the Afat rows that
                    // reference its IDMazareeKshtShodeh.
                    table.ForeignKey(
                        name: "FK_Tbl_Afat_Tbl_MazareeBankDashtAndAyesh_IDMazraee",
                        column: x => x.IDMazraee,
                        principalTable: "Tbl_MazareeBankDashtAndAyesh",
                        principalColumn: "IDMazareeKshtShodeh",
                        onDelete: ReferentialAction.Cascade);
                    // Unlike the other three keys, this one uses Restrict. A user who still has
                    // Afat rows cannot be deleted until those rows are removed or reassigned; the
                    // delete fails rather than cascading.
                    table.ForeignKey(
                        name: "FK_Tbl_Afat_Tbl_Users_UserID",
                        column: x => x.UserID,
                        principalTable: "Tbl_Users",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                });

            // SQL Server does not index foreign-key columns on its own. This non-unique index
            // speeds joins on IDCodeDastgah and the row lookups done when a referenced Dastgah row
            // is deleted. It also lets many Afat rows share the same value.
            migrationBuilder.CreateIndex(
                name: "IX_Tbl_Afat_IDCodeDastgah",
                table: "Tbl_Afat",
                column: "IDCodeDastgah");

            // This non-unique index backs the IDMazraee foreign key, so the cascade triggered by
            // deleting a referenced row finds the matching Afat rows without a full table scan.
            migrationBuilder.CreateIndex(
                name: "IX_Tbl_Afat_IDMazraee",
                table: "Tbl_Afat",
                column: "IDMazraee");

            // This index supports lookups of Afat rows by JobID, including the cascade delete from
            // Tbl_Jobs.
            migrationBuilder.CreateIndex(
                name: "IX_Tbl_Afat_JobID",
                table: "Tbl_Afat",
                column: "JobID");

            // This index lets the Restrict check on user deletion, and queries filtering by
            // UserID, seek the matching rows directly.
            migrationBuilder.CreateIndex(
                name: "IX_Tbl_Afat_UserID",
                table: "Tbl_Afat",
                column: "UserID");
        }
    }
}

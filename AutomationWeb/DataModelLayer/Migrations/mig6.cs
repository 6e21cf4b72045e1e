/*
 * Creates one SQL Server table through Entity Framework Core's migration builder. It defines the
 * columns, an identity primary key, and four foreign keys. It then adds a non-unique index on each
 * foreign-key column. The DbContext attribute binds the migration to ApplicationDbContex, and the
 * migration id's timestamp prefix sets its place in the apply order. Tbl_Dastgah,
 * Tbl_MazareeBankDashtAndAyesh, Tbl_Jobs and Tbl_Users must already exist with the referenced key
 * columns when Up runs, or creating the foreign keys fails.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace AutomationWeb.DataModelLayer.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(ApplicationDbContex))]
    [Migration("20220803023455_mig6")]
    public partial class mig6 : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Every value-typed column is NOT NULL, so inserts must supply each one. Only the
            // nvarchar(max) string columns accept NULL. The identity annotation "1, 1" means seed
            // 1 and increment 1, so the first inserted row gets GalamehID 1 and the next gets 2.
            // The float columns map to SQL real, a 4-byte type, and the DateTime columns map to
            // datetime2.
            migrationBuilder.CreateTable(
                name: "Tbl_TahieeGhalameh",
                columns: table => new
                {
                    GalamehID = table.Column<int>(type: "int", nullable: false)
                        .Annotation("SqlServer:Identity", "1, 1"),
                    VaznChar = table.Column<float>(type: "real", nullable: false),
                    VaznCharInRotubat = table.Column<float>(type: "real", nullable: false),
                    IDDastgah = table.Column<int>(type: "int", nullable: false),
                    UserID = table.Column<int>(type: "int", nullable: false),
                    IDMazraee = table.Column<int>(type: "int", nullable: false),
                    FirstFroudGspandRowz = table.Column<int>(type: "int", nullable: false),
                    FirstFroudGspandMah = table.Column<int>(type: "int", nullable: false),
                    FirstFroudGspandDeraj = table.Column<int>(type: "int", nullable: false),
                    FirstFroudGspandVazn = table.Column<int>(type: "int", nullable: false),
                    SecondFroudGspandRowz = table.Column<int>(type: "int", nullable: false),
                    SecondFroudGspandMah = table.Column<int>(type: "int", nullable: false),
                    NameDamy = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    Tozihat = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    CodeGhalat = table.Column<int>(type: "int", nullable: false),
                    TarikhEtebarGhalameh = table.Column<DateTime>(type: "datetime2", nullable: false),
                    IDNameAmel = table.Column<int>(type: "int", nullable: false),
                    NameAmel = table.Column<int>(type: "int", nullable: false),
                    IDRanandeh = table.Column<int>(type: "int", nullable: false),
                    ShomarehBarnameh = table.Column<int>(type: "int", nullable: false),
                    NameRanandeh = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    TedadGosfand = table.Column<int>(type: "int", nullable: false),
                    TarikhFroshtGosfand = table.Column<byte>(type: "tinyint", nullable: false),
                    VaznangehFroshtGosfand = table.Column<DateTime>(type: "datetime2", nullable: false),
                    IDNameAnvaeMeat = table.Column<int>(type: "int", nullable: false),
                    IDQalam = table.Column<byte>(type: "tinyint", nullable: false),
                    TarikhVaz = table.Column<DateTime>(type: "datetime2", nullable: false),
                    VaznAkhareReyeTar = table.Column<int>(type: "int", nullable: false),
                    VaznAkharatTahieGhalameh = table.Column<int>(type: "int", nullable: false),
                    ShomarehAmalkardJahatForosh = table.Column<int>(type: "int", nullable: false),
                    CodeNezarat = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    BodjeGosfand = table.Column<int>(type: "int", nullable: false),
                    IDMazareeKshtShodeh = table.Column<int>(type: "int", nullable: false),
                    RotubatFroudMoteleVages = table.Column<int>(type: "int", nullable: false),
                    DokomansalgiDam = table.Column<float>(type: "real", nullable: false),
                    DokomansalgiGhochGosfand = table.Column<float>(type: "real", nullable: false),
                    Dore = table.Column<int>(type: "int", nullable: false),
                    Field1 = table.Column<int>(type: "int", nullable: false),
                    Field2 = table.Column<int>(type: "int", nullable: false),
                    JobID = table.Column<int>(type: "int", nullable: false)
                },
                constraints: table =>
                {
                    // GalamehID is the only key column. Because it is an identity, the database
                    // generates its values and inserts should not set it.
                    table.PrimaryKey("PK_Tbl_TahieeGhalameh", x => x.GalamehID);
                    // With cascade, deleting a Tbl_Dastgah row also deletes every row here whose
                    // IDDastgah equals that row's IDNameDastgah.
                    table.ForeignKey(
                        name: "FK_Tbl_TahieeGhalameh_Tbl_Dastgah_IDDastgah",
                        column: x => x.IDDastgah,
                        principalTable: "Tbl_Dastgah",
                        principalColumn: "IDNameDastgah",
                        onDelete: ReferentialAction.Cascade);
                    // The constraint is on IDMazraee. The column IDMazareeKshtShodeh in this table
                    // shares its name with the principal column but has no constraint. Deleting
                    // the referenced row cascades to the rows here.
                    table.ForeignKey(
                        name: "FK_Tbl_TahieeGhalameh_Tbl_MazareeBankDashtAndAyesh_IDMazraee",
                        column: x => x.IDMazraee,
                        principalTable: "Tbl_MazareeBankDashtAndAyesh",
                        principalColumn: "IDMazareeKshtShodeh",
                        onDelete: ReferentialAction.Cascade);
                    // Deleting a Tbl_Jobs row removes the rows here whose JobID equals its
                    // jobsChartID.
                    table.ForeignKey(
                        name: "FK_Tbl_TahieeGhalameh_Tbl_Jobs_JobID",
                        column: x => x.JobID,
                        principalTable: "Tbl_Jobs",
                        principalColumn: "jobsChartID",
                        onDelete: ReferentialAction.Cascade);
                    // Unlike the other three keys, this one is Restrict. Deleting a Tbl_Users row
                    // fails while any row here still holds its Id in UserID, so those rows must be
                    // removed or repointed first.
                    table.ForeignKey(
                        name: "FK_Tbl_TahieeGhalameh_Tbl_Users_UserID",
                        column: x => x.UserID,
                        principalTable: "Tbl_Users",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                });

            // SQL Server does not index foreign-key columns on its own. Without these indexes,
            // joins on these columns and the lookups a cascade or restrict check makes on delete
            // would scan the whole table.
            migrationBuilder.CreateIndex(
                name: "IX_Tbl_TahieeGhalameh_IDDastgah",
                table: "Tbl_TahieeGhalameh",
                column: "IDDastgah");

            // This index covers IDMazraee, which the cascade from Tbl_MazareeBankDashtAndAyesh
            // searches on.
            migrationBuilder.CreateIndex(
                name: "IX_Tbl_TahieeGhalameh_IDMazraee",
                table: "Tbl_TahieeGhalameh",
                column: "IDMazraee");

            // This index covers JobID, which the cascade from Tbl_Jobs searches on.
            migrationBuilder.CreateIndex(
                name: "IX_Tbl_TahieeGhalameh_JobID",
                table: "Tbl_TahieeGhalameh",
                column: "JobID");

            // This index covers UserID, so the restrict check on deleting a user can find
            // referencing rows without a scan.
            migrationBuilder.CreateIndex(
                name: "IX_Tbl_TahieeGhalameh_UserID",
                table: "Tbl_TahieeGhalameh",
                column: "UserID");
        }

    }
}

/*
 * Changes the Tbl_AbyariStatus table for ApplicationDbContex so that its many prefixed columns are
 * replaced by three unsuffixed ones. Up drops twenty-six columns: nine AnjamShode*, seven
 * Jarimeh*, nine TaeedShodeh* and TakmiliAbDovomBeBaad. It then renames three Takmili* columns to
 * TaeedShodeh, Jarimeh and AnjamShode, and a rename keeps the stored values. Down undoes the
 * renames and re-creates the same twenty-six columns as non-nullable float filled with 0.0. EF
 * Core runs Up when the database is updated past this migration's ID and Down when it is rolled
 * back before it. Neither direction copies values between columns.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

namespace AutomationWeb.DataModelLayer.Migrations
{
    [DbContext(typeof(ApplicationDbContex))]
    [Migration("20221106182707_mig82")]
    public partial class AbyariStatusColumnRestructure : Migration
    {
        /// <summary>
        /// Each drop discards that column's data for every row, so the values cannot be recovered
        /// by running Down later. The drops come before the renames, but none of the three new
        /// names matches a dropped column. The unsuffixed names TaeedShodeh, Jarimeh and AnjamShode
        /// are only prefixes of the dropped names, so the two groups of steps do not collide.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // These nine AnjamShode* drops share their suffixes with the nine TaeedShodeh* drops
            // below. Down re-adds each one as a float with default 0.0.
            migrationBuilder.DropColumn(
                name: "AnjamShodeAbshoee",
                table: "Tbl_AbyariStatus");

            migrationBuilder.DropColumn(
                name: "AnjamShodeAbyariAvalinAbRatoon",
                table: "Tbl_AbyariStatus");

            migrationBuilder.DropColumn(
                name: "AnjamShodeAbyariKhakPlant",
                table: "Tbl_AbyariStatus");

            migrationBuilder.DropColumn(
                name: "AnjamShodeAbyariNobat2BeBaad",
                table: "Tbl_AbyariStatus");

            migrationBuilder.DropColumn(
                name: "AnjamShodeCood",
                table: "Tbl_AbyariStatus");

            migrationBuilder.DropColumn(
                name: "AnjamShodeGheirNeishekari",
                table: "Tbl_AbyariStatus");

            migrationBuilder.DropColumn(
                name: "AnjamShodeMakhar",
                table: "Tbl_AbyariStatus");

            // Tarmim and Vajin appear here and in the TaeedShodeh group, but there is no
            // JarimehTarmim or JarimehVajin drop. That is why the Jarimeh group has seven drops
            // instead of nine.
            migrationBuilder.DropColumn(
                name: "AnjamShodeTarmim",
                table: "Tbl_AbyariStatus");

            migrationBuilder.DropColumn(
                name: "AnjamShodeVajin",
                table: "Tbl_AbyariStatus");

            // Start of the seven Jarimeh* drops. Their suffixes run from Abshoee through Makhar,
            // the same as the AnjamShode group minus Tarmim and Vajin.
            migrationBuilder.DropColumn(
                name: "JarimehAbshoee",
                table: "Tbl_AbyariStatus");

            migrationBuilder.DropColumn(
                name: "JarimehAbyariAvalinAbRatoon",
                table: "Tbl_AbyariStatus");

            migrationBuilder.DropColumn(
                name: "JarimehAbyariKhakPlant",
                table: "Tbl_AbyariStatus");

            migrationBuilder.DropColumn(
                name: "JarimehAbyariNobat2BeBaad",
                table: "Tbl_AbyariStatus");

            migrationBuilder.DropColumn(
                name: "JarimehCood",
                table: "Tbl_AbyariStatus");

            migrationBuilder.DropColumn(
                name: "JarimehGheirNeishekari",
                table: "Tbl_AbyariStatus");

            migrationBuilder.DropColumn(
                name: "JarimehMakhar",
                table: "Tbl_AbyariStatus");

            // Start of the nine TaeedShodeh* drops. They have the same suffixes as the AnjamShode
            // group, so each AnjamShode column dropped above has a TaeedShodeh partner here.
            migrationBuilder.DropColumn(
                name: "TaeedShodehAbshoee",
                table: "Tbl_AbyariStatus");

            migrationBuilder.DropColumn(
                name: "TaeedShodehAbyariAvalinAbRatoon",
                table: "Tbl_AbyariStatus");

            migrationBuilder.DropColumn(
                name: "TaeedShodehAbyariKhakPlant",
                table: "Tbl_AbyariStatus");

            migrationBuilder.DropColumn(
                name: "TaeedShodehAbyariNobat2BeBaad",
                table: "Tbl_AbyariStatus");

            migrationBuilder.DropColumn(
                name: "TaeedShodehCood",
                table: "Tbl_AbyariStatus");

            migrationBuilder.DropColumn(
                name: "TaeedShodehGheirNeishekari",
                table: "Tbl_AbyariStatus");

            migrationBuilder.DropColumn(
                name: "TaeedShodehMakhar",
                table: "Tbl_AbyariStatus");

            migrationBuilder.DropColumn(
                name: "TaeedShodehTarmim",
                table: "Tbl_AbyariStatus");

            migrationBuilder.DropColumn(
                name: "TaeedShodehVajin",
                table: "Tbl_AbyariStatus");

            // This is the only Takmili column that is dropped. The other three Takmili columns
            // named in this method are renamed instead, so their data survives under new names.
            migrationBuilder.DropColumn(
                name: "TakmiliAbDovomBeBaad",
                table: "Tbl_AbyariStatus");

            // A rename keeps the column's type, nullability and row values. Existing
            // TakmiliKodDahi values therefore become the TaeedShodeh values without a copy step.
            migrationBuilder.RenameColumn(
                name: "TakmiliKodDahi",
                table: "Tbl_AbyariStatus",
                newName: "TaeedShodeh");

            // TakmiliAbRatoon values carry over as Jarimeh. Mapping code that reads Jarimeh sees
            // exactly what was stored under the old name.
            migrationBuilder.RenameColumn(
                name: "TakmiliAbRatoon",
                table: "Tbl_AbyariStatus",
                newName: "Jarimeh");

            // TakmiliAbKhakPlant values carry over as AnjamShode. This is the last of the three
            // renames and the last step of Up.
            migrationBuilder.RenameColumn(
                name: "TakmiliAbKhakPlant",
                table: "Tbl_AbyariStatus",
                newName: "AnjamShode");
        }

        /// <summary>
        /// Restores the old shape of Tbl_AbyariStatus by running Up's steps in reverse order:
        /// renames first, then the re-added columns. The old structure comes back, but not the old
        /// values of the dropped columns. Every existing row gets 0.0 in each re-created column.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The three renames mirror the three in Up, so values written to TaeedShodeh, Jarimeh
            // and AnjamShode while Up was applied move back under their Takmili names.
            migrationBuilder.RenameColumn(
                name: "TaeedShodeh",
                table: "Tbl_AbyariStatus",
                newName: "TakmiliKodDahi");

            migrationBuilder.RenameColumn(
                name: "Jarimeh",
                table: "Tbl_AbyariStatus",
                newName: "TakmiliAbRatoon");

            migrationBuilder.RenameColumn(
                name: "AnjamShode",
                table: "Tbl_AbyariStatus",
                newName: "TakmiliAbKhakPlant");

            // Each re-added column is declared nullable: false with defaultValue 0.0. The default
            // lets the column be added to a table that already holds rows. For example, a table
            // with 10 rows gets AnjamShodeAbshoee = 0.0 in all 10.
            migrationBuilder.AddColumn<double>(
                name: "AnjamShodeAbshoee",
                table: "Tbl_AbyariStatus",
                type: "float",
                nullable: false,
                defaultValue: 0.0);

            migrationBuilder.AddColumn<double>(
                name: "AnjamShodeAbyariAvalinAbRatoon",
                table: "Tbl_AbyariStatus",
                type: "float",
                nullable: false,
                defaultValue: 0.0);

            migrationBuilder.AddColumn<double>(
                name: "AnjamShodeAbyariKhakPlant",
                table: "Tbl_AbyariStatus",
                type: "float",
                nullable: false,
                defaultValue: 0.0);

            migrationBuilder.AddColumn<double>(
                name: "AnjamShodeAbyariNobat2BeBaad",
                table: "Tbl_AbyariStatus",
                type: "float",
                nullable: false,
                defaultValue: 0.0);

            migrationBuilder.AddColumn<double>(
                name: "AnjamShodeCood",
                table: "Tbl_AbyariStatus",
                type: "float",
                nullable: false,
                defaultValue: 0.0);

            migrationBuilder.AddColumn<double>(
                name: "AnjamShodeGheirNeishekari",
                table: "Tbl_AbyariStatus",
                type: "float",
                nullable: false,
                defaultValue: 0.0);

            migrationBuilder.AddColumn<double>(
                name: "AnjamShodeMakhar",
                table: "Tbl_AbyariStatus",
                type: "float",
                nullable: false,
                defaultValue: 0.0);

            migrationBuilder.AddColumn<double>(
                name: "AnjamShodeTarmim",
                table: "Tbl_AbyariStatus",
                type: "float",
                nullable: false,
                defaultValue: 0.0);

            migrationBuilder.AddColumn<double>(
                name: "AnjamShodeVajin",
                table: "Tbl_AbyariStatus",
                type: "float",
                nullable: false,
                defaultValue: 0.0);

            // The seven Jarimeh* columns are re-added here, matching the seven dropped in Up. No
            // JarimehTarmim or JarimehVajin is created, so Down leaves the table with exactly the
            // columns Up removed.
            migrationBuilder.AddColumn<double>(
                name: "JarimehAbshoee",
                table: "Tbl_AbyariStatus",
                type: "float",
                nullable: false,
                defaultValue: 0.0);

            migrationBuilder.AddColumn<double>(
                name: "JarimehAbyariAvalinAbRatoon",
                table: "Tbl_AbyariStatus",
                type: "float",
                nullable: false,
                defaultValue: 0.0);

            migrationBuilder.AddColumn<double>(
                name: "JarimehAbyariKhakPlant",
                table: "Tbl_AbyariStatus",
                type: "float",
                nullable: false,
                defaultValue: 0.0);

            migrationBuilder.AddColumn<double>(
                name: "JarimehAbyariNobat2BeBaad",
                table: "Tbl_AbyariStatus",
                type: "float",
                nullable: false,
                defaultValue: 0.0);

            migrationBuilder.AddColumn<double>(
                name: "JarimehCood",
                table: "Tbl_AbyariStatus",
                type: "float",
                nullable: false,
                defaultValue: 0.0);

            migrationBuilder.AddColumn<double>(
                name: "JarimehGheirNeishekari",
                table: "Tbl_AbyariStatus",
                type: "float",
                nullable: false,
                defaultValue: 0.0);

            migrationBuilder.AddColumn<double>(
                name: "JarimehMakhar",
                table: "Tbl_AbyariStatus",
                type: "float",
                nullable: false,
                defaultValue: 0.0);

            // The nine TaeedShodeh* columns are re-created with the same float type, non-null rule
            // and 0.0 default as the AnjamShode* group.
            migrationBuilder.AddColumn<double>(
                name: "TaeedShodehAbshoee",
                table: "Tbl_AbyariStatus",
                type: "float",
                nullable: false,
                defaultValue: 0.0);

            migrationBuilder.AddColumn<double>(
                name: "TaeedShodehAbyariAvalinAbRatoon",
                table: "Tbl_AbyariStatus",
                type: "float",
                nullable: false,
                defaultValue: 0.0);

            migrationBuilder.AddColumn<double>(
                name: "TaeedShodehAbyariKhakPlant",
                table: "Tbl_AbyariStatus",
                type: "float",
                nullable: false,
                defaultValue: 0.0);

            migrationBuilder.AddColumn<double>(
                name: "TaeedShodehAbyariNobat2BeBaad",
                table: "Tbl_AbyariStatus",
                type: "float",
                nullable: false,
                defaultValue: 0.0);

            migrationBuilder.AddColumn<double>(
                name: "TaeedShodehCood",
                table: "Tbl_AbyariStatus",
                type: "float",
                nullable: false,
                defaultValue: 0.0);

            migrationBuilder.AddColumn<double>(
                name: "TaeedShodehGheirNeishekari",
                table: "Tbl_AbyariStatus",
                type: "float",
                nullable: false,
                defaultValue: 0.0);

            migrationBuilder.AddColumn<double>(
                name: "TaeedShodehMakhar",
                table: "Tbl_AbyariStatus",
                type: "float",
                nullable: false,
                defaultValue: 0.0);

            migrationBuilder.AddColumn<double>(
                name: "TaeedShodehTarmim",
                table: "Tbl_AbyariStatus",
                type: "float",
                nullable: false,
                defaultValue: 0.0);

            migrationBuilder.AddColumn<double>(
                name: "TaeedShodehVajin",
                table: "Tbl_AbyariStatus",
                type: "float",
                nullable: false,
                defaultValue: 0.0);

            // TakmiliAbDovomBeBaad is re-created last, completing the twenty-six columns Up
            // dropped. Like the others, it starts at 0.0 for every row instead of its earlier
            // values.
            migrationBuilder.AddColumn<double>(
                name: "TakmiliAbDovomBeBaad",
                table: "Tbl_AbyariStatus",
                type: "float",
                nullable: false,
                defaultValue: 0.0);
        }
    }
}

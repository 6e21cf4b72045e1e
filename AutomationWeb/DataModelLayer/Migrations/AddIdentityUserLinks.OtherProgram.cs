/*
 * Changes the database schema for the application's context in one reversible step: Up adds a
 * required integer UserId column to the Patient table and creates four new tables, and Down
 * removes exactly those changes. Three of the new tables repeat the same long list of non-nullable
 * bit flag columns, and the fourth holds nullable real-valued scores for a patient. None of the
 * new tables declares a foreign key or an extra index, so PatientSNo and VisitID are plain
 * integers that the database does not check. The migration framework runs Up when applying and
 * Down when reverting, matching this class by the identifier in its Migration attribute.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace AutomationWeb.DataModelLayer.Migrations
{
    [DbContext(typeof(ApplicationDbContex))]
    [Migration("20220727115823_mig1")]
    public partial class AddIdentityUserLinks : Migration
    {
        /// <summary>
        /// Runs the five schema operations in order. No new table references Patient or any other
        /// new table, so the column could be added and the tables created in any order without
        /// failing.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Existing Patient rows need a value because the column is non-nullable, so
            // defaultValue 0 fills each of them. After the upgrade every pre-existing patient has
            // UserId 0 until the application stores a real one, and this migration adds no foreign
            // key or index for the column.
            migrationBuilder.AddColumn<int>(
                name: "UserId",
                table: "Patient",
                type: "int",
                nullable: false,
                defaultValue: 0);

            // SrNo is an identity column seeded at 1 with step 1, so SQL Server assigns 1, 2, 3
            // and so on as rows are inserted, and it rejects explicit values unless identity
            // insert is switched on. OperationName is required and limited to 500 characters. Each
            // flag is a non-nullable bit with no default, so an insert must give true or false for
            // every one. Remarks and VisitID are the only nullable columns.
            migrationBuilder.CreateTable(
                name: "OperationTypes",
                columns: table => new
                {
                    SrNo = table.Column<int>(type: "int", nullable: false)
                        .Annotation("SqlServer:Identity", "1, 1"),
                    OperationName = table.Column<string>(type: "nvarchar(500)", maxLength: 500, nullable: false),
                    Glucose = table.Column<bool>(type: "bit", nullable: false),
                    Hba1c = table.Column<bool>(type: "bit", nullable: false),
                    Sbp = table.Column<bool>(type: "bit", nullable: false),
                    Weight = table.Column<bool>(type: "bit", nullable: false),
                    Height = table.Column<bool>(type: "bit", nullable: false),
                    Chol = table.Column<bool>(type: "bit", nullable: false),
                    BMI = table.Column<bool>(type: "bit", nullable: false),
                    Hdl = table.Column<bool>(type: "bit", nullable: false),
                    Ldl = table.Column<bool>(type: "bit", nullable: false),
                    Egfr = table.Column<bool>(type: "bit", nullable: false),
                    Urine = table.Column<bool>(type: "bit", nullable: false),
                    Alb_Crt = table.Column<bool>(type: "bit", nullable: false),
                    Crp = table.Column<bool>(type: "bit", nullable: false),
                    X_ray_Lungs = table.Column<bool>(type: "bit", nullable: false),
                    ECG = table.Column<bool>(type: "bit", nullable: false),
                    ECO = table.Column<bool>(type: "bit", nullable: false),
                    stress_Testing = table.Column<bool>(type: "bit", nullable: false),
                    CM_Report = table.Column<bool>(type: "bit", nullable: false),
                    CAG = table.Column<bool>(type: "bit", nullable: false),
                    PCI = table.Column<bool>(type: "bit", nullable: false),
                    Angio_Report = table.Column<bool>(type: "bit", nullable: false),
                    Endoscopy_report = table.Column<bool>(type: "bit", nullable: false),
                    CT_ANG_Abdomen = table.Column<bool>(type: "bit", nullable: false),
                    CT_ANG_Renal = table.Column<bool>(type: "bit", nullable: false),
                    CT_ANG_Hepatic = table.Column<bool>(type: "bit", nullable: false),
                    CT_ANG_Mesenteric = table.Column<bool>(type: "bit", nullable: false),
                    AngioResult = table.Column<bool>(type: "bit", nullable: false),
                    MCUG = table.Column<bool>(type: "bit", nullable: false),
                    EUS = table.Column<bool>(type: "bit", nullable: false),
                    ERCP = table.Column<bool>(type: "bit", nullable: false),
                    Histopath_Report = table.Column<bool>(type: "bit", nullable: false),
                    TAC_ABD = table.Column<bool>(type: "bit", nullable: false),
                    CT_KUB = table.Column<bool>(type: "bit", nullable: false),
                    CT_ABD_Scan = table.Column<bool>(type: "bit", nullable: false),
                    MRCP = table.Column<bool>(type: "bit", nullable: false),
                    PETCT = table.Column<bool>(type: "bit", nullable: false),
                    DEXA = table.Column<bool>(type: "bit", nullable: false),
                    ClinicAudit = table.Column<bool>(type: "bit", nullable: false),
                    T1DMedsType = table.Column<bool>(type: "bit", nullable: false),
                    T2DMedsType = table.Column<bool>(type: "bit", nullable: false),
                    CHDMedsType = table.Column<bool>(type: "bit", nullable: false),
                    AMLMedsType = table.Column<bool>(type: "bit", nullable: false),
                    HTMedsType = table.Column<bool>(type: "bit", nullable: false),
                    Remarks = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    VisitID = table.Column<int>(type: "int", nullable: true)
                },
                constraints: table =>
                {
                    // The key is SrNo alone, so nothing stops two rows from having the same
                    // OperationName.
                    table.PrimaryKey("PK_OperationTypes", x => x.SrNo);
                });

            // Has the same column set and order as OperationTypes, except that OperationName is
            // capped at 200 characters instead of 500. A 300-character name that fits
            // OperationTypes therefore fails on insert here.
            migrationBuilder.CreateTable(
                name: "OperationTypes2",
                columns: table => new
                {
                    SrNo = table.Column<int>(type: "int", nullable: false)
                        .Annotation("SqlServer:Identity", "1, 1"),
                    OperationName = table.Column<string>(type: "nvarchar(200)", maxLength: 200, nullable: false),
                    Glucose = table.Column<bool>(type: "bit", nullable: false),
                    Hba1c = table.Column<bool>(type: "bit", nullable: false),
                    Sbp = table.Column<bool>(type: "bit", nullable: false),
                    Weight = table.Column<bool>(type: "bit", nullable: false),
                    Height = table.Column<bool>(type: "bit", nullable: false),
                    Chol = table.Column<bool>(type: "bit", nullable: false),
                    BMI = table.Column<bool>(type: "bit", nullable: false),
                    Hdl = table.Column<bool>(type: "bit", nullable: false),
                    Ldl = table.Column<bool>(type: "bit", nullable: false),
                    Egfr = table.Column<bool>(type: "bit", nullable: false),
                    Urine = table.Column<bool>(type: "bit", nullable: false),
                    Alb_Crt = table.Column<bool>(type: "bit", nullable: false),
                    Crp = table.Column<bool>(type: "bit", nullable: false),
                    X_ray_Lungs = table.Column<bool>(type: "bit", nullable: false),
                    ECG = table.Column<bool>(type: "bit", nullable: false),
                    ECO = table.Column<bool>(type: "bit", nullable: false),
                    stress_Testing = table.Column<bool>(type: "bit", nullable: false),
                    CM_Report = table.Column<bool>(type: "bit", nullable: false),
                    CAG = table.Column<bool>(type: "bit", nullable: false),
                    PCI = table.Column<bool>(type: "bit", nullable: false),
                    Angio_Report = table.Column<bool>(type: "bit", nullable: false),
                    Endoscopy_report = table.Column<bool>(type: "bit", nullable: false),
                    CT_ANG_Abdomen = table.Column<bool>(type: "bit", nullable: false),
                    CT_ANG_Renal = table.Column<bool>(type: "bit", nullable: false),
                    CT_ANG_Hepatic = table.Column<bool>(type: "bit", nullable: false),
                    CT_ANG_Mesenteric = table.Column<bool>(type: "bit", nullable: false),
                    AngioResult = table.Column<bool>(type: "bit", nullable: false),
                    MCUG = table.Column<bool>(type: "bit", nullable: false),
                    EUS = table.Column<bool>(type: "bit", nullable: false),
                    ERCP = table.Column<bool>(type: "bit", nullable: false),
                    Histopath_Report = table.Column<bool>(type: "bit", nullable: false),
                    TAC_ABD = table.Column<bool>(type: "bit", nullable: false),
                    CT_KUB = table.Column<bool>(type: "bit", nullable: false),
                    CT_ABD_Scan = table.Column<bool>(type: "bit", nullable: false),
                    MRCP = table.Column<bool>(type: "bit", nullable: false),
                    PETCT = table.Column<bool>(type: "bit", nullable: false),
                    DEXA = table.Column<bool>(type: "bit", nullable: false),
                    ClinicAudit = table.Column<bool>(type: "bit", nullable: false),
                    T1DMedsType = table.Column<bool>(type: "bit", nullable: false),
                    T2DMedsType = table.Column<bool>(type: "bit", nullable: false),
                    CHDMedsType = table.Column<bool>(type: "bit", nullable: false),
                    AMLMedsType = table.Column<bool>(type: "bit", nullable: false),
                    HTMedsType = table.Column<bool>(type: "bit", nullable: false),
                    Remarks = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    VisitID = table.Column<int>(type: "int", nullable: true)
                },
                constraints: table =>
                {
                    // The key is SrNo alone, as in OperationTypes. The constraint name differs
                    // only by table name because SQL Server requires constraint names to be unique
                    // within a schema.
                    table.PrimaryKey("PK_OperationTypes2", x => x.SrNo);
                });

            // Holds scores in rows keyed by their own identity SrNo. PatientSNo is required, but
            // it is a plain int, so the table allows several rows for one patient or a number that
            // matches no patient. The five score columns are nullable real, which is
            // single-precision float, so a missing score is stored as NULL rather than 0.
            migrationBuilder.CreateTable(
                name: "PatientOtherInformation",
                columns: table => new
                {
                    SrNo = table.Column<int>(type: "int", nullable: false)
                        .Annotation("SqlServer:Identity", "1, 1"),
                    PatientSNo = table.Column<int>(type: "int", nullable: false),
                    FourTScore = table.Column<float>(type: "real", nullable: true),
                    EQ5D = table.Column<float>(type: "real", nullable: true),
                    EQSummaryScore = table.Column<float>(type: "real", nullable: true),
                    EQVASByPatient = table.Column<float>(type: "real", nullable: true),
                    EQVASByPhysician = table.Column<float>(type: "real", nullable: true)
                },
                constraints: table =>
                {
                    // Only SrNo is indexed by this key, and this migration creates no index on
                    // PatientSNo for lookups by patient.
                    table.PrimaryKey("PK_PatientOtherInformation", x => x.SrNo);
                });

            // Holds the flag set per visit. Unlike the OperationTypes tables, it has no
            // OperationName column and makes both PatientSNo and VisitID required, where those
            // tables leave VisitID nullable. The flag columns use the same names and the same
            // non-nullable bit type as OperationTypes, and Remarks is the only nullable column.
            migrationBuilder.CreateTable(
                name: "PatientVisitOperationTypesRecord",
                columns: table => new
                {
                    SrNo = table.Column<int>(type: "int", nullable: false)
                        .Annotation("SqlServer:Identity", "1, 1"),
                    PatientSNo = table.Column<int>(type: "int", nullable: false),
                    VisitID = table.Column<int>(type: "int", nullable: false),
                    Glucose = table.Column<bool>(type: "bit", nullable: false),
                    Hba1c = table.Column<bool>(type: "bit", nullable: false),
                    Sbp = table.Column<bool>(type: "bit", nullable: false),
                    Weight = table.Column<bool>(type: "bit", nullable: false),
                    Height = table.Column<bool>(type: "bit", nullable: false),
                    Chol = table.Column<bool>(type: "bit", nullable: false),
                    BMI = table.Column<bool>(type: "bit", nullable: false),
                    Hdl = table.Column<bool>(type: "bit", nullable: false),
                    Ldl = table.Column<bool>(type: "bit", nullable: false),
                    Egfr = table.Column<bool>(type: "bit", nullable: false),
                    Urine = table.Column<bool>(type: "bit", nullable: false),
                    Alb_Crt = table.Column<bool>(type: "bit", nullable: false),
                    Crp = table.Column<bool>(type: "bit", nullable: false),
                    X_ray_Lungs = table.Column<bool>(type: "bit", nullable: false),
                    ECG = table.Column<bool>(type: "bit", nullable: false),
                    ECO = table.Column<bool>(type: "bit", nullable: false),
                    stress_Testing = table.Column<bool>(type: "bit", nullable: false),
                    CM_Report = table.Column<bool>(type: "bit", nullable: false),
                    CAG = table.Column<bool>(type: "bit", nullable: false),
                    PCI = table.Column<bool>(type: "bit", nullable: false),
                    Angio_Report = table.Column<bool>(type: "bit", nullable: false),
                    Endoscopy_report = table.Column<bool>(type: "bit", nullable: false),
                    CT_ANG_Abdomen = table.Column<bool>(type: "bit", nullable: false),
                    CT_ANG_Renal = table.Column<bool>(type: "bit", nullable: false),
                    CT_ANG_Hepatic = table.Column<bool>(type: "bit", nullable: false),
                    CT_ANG_Mesenteric = table.Column<bool>(type: "bit", nullable: false),
                    AngioResult = table.Column<bool>(type: "bit", nullable: false),
                    MCUG = table.Column<bool>(type: "bit", nullable: false),
                    EUS = table.Column<bool>(type: "bit", nullable: false),
                    ERCP = table.Column<bool>(type: "bit", nullable: false),
                    Histopath_Report = table.Column<bool>(type: "bit", nullable: false),
                    TAC_ABD = table.Column<bool>(type: "bit", nullable: false),
                    CT_KUB = table.Column<bool>(type: "bit", nullable: false),
                    CT_ABD_Scan = table.Column<bool>(type: "bit", nullable: false),
                    MRCP = table.Column<bool>(type: "bit", nullable: false),
                    PETCT = table.Column<bool>(type: "bit", nullable: false),
                    DEXA = table.Column<bool>(type: "bit", nullable: false),
                    ClinicAudit = table.Column<bool>(type: "bit", nullable: false),
                    T1DMedsType = table.Column<bool>(type: "bit", nullable: false),
                    T2DMedsType = table.Column<bool>(type: "bit", nullable: false),
                    CHDMedsType = table.Column<bool>(type: "bit", nullable: false),
                    AMLMedsType = table.Column<bool>(type: "bit", nullable: false),
                    HTMedsType = table.Column<bool>(type: "bit", nullable: false),
                    Remarks = table.Column<string>(type: "nvarchar(max)", nullable: true)
                },
                constraints: table =>
                {
                    // Nothing makes the pair of PatientSNo and VisitID unique, so the same visit
                    // can be recorded in more than one row.
                    table.PrimaryKey("PK_PatientVisitOperationTypesRecord", x => x.SrNo);
                });
        }

        /// <summary>
        /// Reverses Up. Each drop removes its table together with that table's rows and primary
        /// key, so reverting discards the data in all four tables and every UserId value in
        /// Patient.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Removes the column that Up added first. Any UserId values written since then are
            // lost, and applying Up again fills the column with 0 for every existing patient.
            migrationBuilder.DropColumn(
                name: "UserId",
                table: "Patient");

            // The four tables have no foreign keys between them, so these drops succeed in any
            // order. Down runs them in the order Up created them, not in reverse.
            migrationBuilder.DropTable(
                name: "OperationTypes");

            migrationBuilder.DropTable(
                name: "OperationTypes2");

            migrationBuilder.DropTable(
                name: "PatientOtherInformation");

            // After this final drop the schema holds none of Up's changes, so applying Up again
            // recreates all four tables empty, with identity counting restarting at 1.
            migrationBuilder.DropTable(
                name: "PatientVisitOperationTypesRecord");
        }
    }
}

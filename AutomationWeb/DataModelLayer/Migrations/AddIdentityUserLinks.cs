/*
 * Undoes this Entity Framework Core migration by dropping a fixed list of tables: the ASP.NET Core
 * Identity claim, login, role and token tables, and then the application's own tables. Migrating
 * the database back past this migration runs the drops in the order listed. Each table's rows are
 * lost with it.
 */
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

namespace AutomationWeb.DataModelLayer.Migrations
{
    public partial class AddIdentityUserLinks : Migration
    {
        /// <summary>
        /// Each DropTable call queues one drop operation, and the operations run in call order.
        /// Most databases refuse to drop a table while another remaining table still holds a
        /// foreign key to it. When adding, removing or moving a drop, keep every referencing table
        /// ahead of the tables it points at.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The five AspNet tables hold Identity role claims, user claims, external logins,
            // user-role links and user tokens. They are cleared first, ahead of any user or role
            // table they might reference.
            migrationBuilder.DropTable(
                name: "AspNetRoleClaims");

            migrationBuilder.DropTable(
                name: "AspNetUserClaims");

            migrationBuilder.DropTable(
                name: "AspNetUserLogins");

            migrationBuilder.DropTable(
                name: "AspNetUserRoles");

            migrationBuilder.DropTable(
                name: "AspNetUserTokens");

            // The Tbl_ tables from here to Tbl_RolePatternDetails are dropped before the tables
            // that follow them in the list.
            migrationBuilder.DropTable(
                name: "Tbl_AbyariReferal");

            migrationBuilder.DropTable(
                name: "Tbl_AbyariSend");

            migrationBuilder.DropTable(
                name: "Tbl_AbyariStatusReferal");

            migrationBuilder.DropTable(
                name: "Tbl_AbyariStatusSend");

            migrationBuilder.DropTable(
                name: "Tbl_AbyariZamanbandi");

            migrationBuilder.DropTable(
                name: "Tbl_AdminStrativeFormLetter");

            migrationBuilder.DropTable(
                name: "Tbl_ControlProjeh");

            migrationBuilder.DropTable(
                name: "Tbl_ControlProjehSabtAmaliyat");

            migrationBuilder.DropTable(
                name: "Tbl_EntesabJobs");

            migrationBuilder.DropTable(
                name: "Tbl_GheymatGharadadHajmOperation");

            migrationBuilder.DropTable(
                name: "Tbl_HazineFarayand");

            migrationBuilder.DropTable(
                name: "Tbl_LetterRefereal");

            migrationBuilder.DropTable(
                name: "Tbl_LetterSend");

            migrationBuilder.DropTable(
                name: "Tbl_MazraeeManageEntesab");

            migrationBuilder.DropTable(
                name: "Tbl_Report");

            migrationBuilder.DropTable(
                name: "Tbl_RolePatternDetails");

            // The tables from here on come later in the list, so whatever they are linked to above
            // is already gone by the time each one is dropped.
            migrationBuilder.DropTable(
                name: "Tbl_AbyariStatus");

            migrationBuilder.DropTable(
                name: "Tbl_PeymankarUser");

            migrationBuilder.DropTable(
                name: "Tbl_Vahed");

            migrationBuilder.DropTable(
                name: "Tbl_Opertion");

            migrationBuilder.DropTable(
                name: "Tbl_Letter");

            migrationBuilder.DropTable(
                name: "Tbl_MazareeManage");

            migrationBuilder.DropTable(
                name: "Tbl_Roles");

            migrationBuilder.DropTable(
                name: "Tbl_RolePattern");

            migrationBuilder.DropTable(
                name: "Tbl_Abyari");

            migrationBuilder.DropTable(
                name: "Tbl_Dastgah");

            migrationBuilder.DropTable(
                name: "NoeeMojri");

            migrationBuilder.DropTable(
                name: "Tbl_MazareeBankDashtAndAyesh");

            migrationBuilder.DropTable(
                name: "Tbl_Jobs");

            migrationBuilder.DropTable(
                name: "Tbl_MazraeeAsli");

            migrationBuilder.DropTable(
                name: "Tbl_Sen");

            migrationBuilder.DropTable(
                name: "Tbl_MazraeeStatus");

            migrationBuilder.DropTable(
                name: "Tbl_Variteh");

            migrationBuilder.DropTable(
                name: "Tbl_Users");

            // Tbl_Office is the final drop, so no table still dropped after it can block it.
            migrationBuilder.DropTable(
                name: "Tbl_Office");
        }
    }
}

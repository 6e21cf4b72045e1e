using AutomationWeb.DataModelLayer.Entities;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Identity.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore;

namespace AutomationWeb.DataModelLayer
{
    /// <summary>
    /// Identity context keyed by string, using the system's own user and role types. It holds the
    /// Identity tables and every business table below.
    /// </summary>
    public class ApplicationDbContex : IdentityDbContext<ApplicationUsers, ApplicationRoles, string>
    {
        /// <summary>
        /// The options are typed to this context so dependency injection hands it its own
        /// configuration, such as the SQL Server connection.
        /// </summary>
        public ApplicationDbContex(DbContextOptions<ApplicationDbContex> option) : base(option)
        {
        }

        /// <summary>
        /// Only users and roles get table names in OnModelCreating. Every other table is named
        /// after its DbSet property, not its entity class, so renaming a property renames the table
        /// and needs a migration.
        /// </summary>
        public DbSet<JobsChart> Tbl_Jobs { get; set; }

        public DbSet<Report> Tbl_Report { get; set; }

        public DbSet<Office> Tbl_Office { get; set; }

        public DbSet<EntesabJabUser> Tbl_EntesabJobs { get; set; }

        public DbSet<RolePattern> Tbl_RolePattern { get; set; }

        public DbSet<Operation> Tbl_Opertion { get; set; }

        public DbSet<RolePatternDetails> Tbl_RolePatternDetails { get; set; }

        public DbSet<PeymankarUser> Tbl_PeymankarUser { get; set; }

        public DbSet<Dastgah> Tbl_Dastgah { get; set; }

        public DbSet<Vahed> Tbl_Vahed { get; set; }

        public DbSet<GheymatGharadadHajmOperation> Tbl_GheymatGharadadHajmOperation { get; set; }

        /// <summary>
        /// This property has no Tbl_ prefix, so its table is named NoeeMojri.
        /// </summary>
        public DbSet<NoeeMojri> NoeeMojri { get; set; }

        public DbSet<MazraeeAsli> Tbl_MazraeeAsli { get; set; }

        public DbSet<MazareeBankDashtAndAyesh> Tbl_MazareeBankDashtAndAyesh { get; set; }

        public DbSet<Variteh> Tbl_Variteh { get; set; }

        public DbSet<Sen> Tbl_Sen { get; set; }

        public DbSet<MazraeeStatus> Tbl_MazraeeStatus { get; set; }

        public DbSet<Abyari> Tbl_Abyari { get; set; }

        public DbSet<AbyariSend> Tbl_AbyariSend { get; set; }

        public DbSet<AbyariReferal> Tbl_AbyariReferal { get; set; }

        public DbSet<Letter> Tbl_Letter { get; set; }

        /// <summary>
        /// The table follows the property name, so SendLetters rows are stored in Tbl_LetterSend.
        /// </summary>
        public DbSet<SendLetters> Tbl_LetterSend { get; set; }

        public DbSet<LetterRefereal> Tbl_LetterRefereal { get; set; }

        public DbSet<AdminStrativeFormLetter> Tbl_AdminStrativeFormLetter { get; set; }

        public DbSet<HazineFarayand> Tbl_HazineFarayand { get; set; }

        public DbSet<AbyariStatus> Tbl_AbyariStatus { get; set; }

        public DbSet<AbyariStatusSend> Tbl_AbyariStatusSend { get; set; }

        public DbSet<AbyariStatusReferal> Tbl_AbyariStatusReferal { get; set; }

        public DbSet<MazareeManage> Tbl_MazareeManage { get; set; }

        public DbSet<MazraeeManageEntesab> Tbl_MazraeeManageEntesab { get; set; }

        public DbSet<ControlProjeh> Tbl_ControlProjeh { get; set; }

        public DbSet<ControlProjehSabtAmaliyat> Tbl_ControlProjehSabtAmaliyat { get; set; }

        public DbSet<AbyariZamanbandi> Tbl_AbyariZamanbandi { get; set; }

        public DbSet<TahieeGhalameh> Tbl_TahieeGhalameh { get; set; }

        public DbSet<TahieeGhalamehSend> Tbl_TahieeGhalamehSend { get; set; }

        public DbSet<TahieeGhalamehReferal> Tbl_TahieeGhalamehReferal { get; set; }

        public DbSet<PersonelPerymankarGhalameh> Tbl_PersonelPerymankarGhalameh { get; set; }

        public DbSet<PersonelPerymankarKesht> Tbl_PersonelPerymankarKesht { get; set; }

        public DbSet<Kesht> Tbl_Kesht { get; set; }

        public DbSet<KeshtSend> Tbl_KeshtSend { get; set; }

        public DbSet<KeshtReferal> Tbl_KeshtReferal { get; set; }

        public DbSet<EntesabPeymankar> Tbl_EntesabPeymankar { get; set; }

        public DbSet<logUser> Tbl_logUser { get; set; }

        public DbSet<EntesabPeymankarToUser> Tbl_EntesabPeymankarToUser { get; set; }

        public DbSet<TBazooee> Tbl_TBazooee { get; set; }

        public DbSet<TBazooeeSend> Tbl_TBazooeeSend { get; set; }

        public DbSet<TBazooeeReferal> Tbl_TBazooeeReferal { get; set; }

        public DbSet<Afat> Tbl_Afat { get; set; }

        public DbSet<AfatSend> Tbl_AfatSend { get; set; }

        public DbSet<AfatReferal> Tbl_AfatReferal { get; set; }

        public DbSet<Sam> Tbl_Sam { get; set; }

        public DbSet<AfatDozSemom> Tbl_AfatDozSemom { get; set; }

        public DbSet<AlafHarz> Tbl_AlafHarz { get; set; }

        /// <summary>
        /// Mokhtasaat rows are stored in Tbl_MazaareeMokhtasaat, which follows the property name
        /// rather than the class name.
        /// </summary>
        public DbSet<Mokhtasaat> Tbl_MazaareeMokhtasaat { get; set; }

        public DbSet<MenholDayView> Tbl_MenholDayView { get; set; }

        public DbSet<MenholManage> Tbl_MenholManage { get; set; }

        public DbSet<MenholManageEntesab> Tbl_MenholManageEntesab { get; set; }

        public DbSet<MenholDayViewSend> Tbl_MenholDayViewSend { get; set; }

        public DbSet<MenholDayViewReferal> Tbl_MenholDayViewReferal { get; set; }


        public DbSet<AgentPosition> Tbl_AgentPosition { get; set; }

        public DbSet<MazaareeMokhtasaat4Goosh> Tbl_MazaareeMokhtasaat4Goosh { get; set; }


        public DbSet<Tax> Tbl_Tax { get; set; }

        public DbSet<AbyariPResidegi> Tbl_AbyariPResidegi { get; set; }

        public DbSet<AfatStatus> Tbl_AfatStatus { get; set; }

        public DbSet<AfatStatusSend> Tbl_AfatStatusSend { get; set; }

        public DbSet<AfatStatusReferall> Tbl_AfatStatusReferall { get; set; }

        public DbSet<KeshtStatus> Tbl_KeshtStatus { get; set; }

        public DbSet<KeshtStatusSend> Tbl_KeshtStatusSend { get; set; }

        public DbSet<KeshtStatusReferall> Tbl_KeshtStatusReferall { get; set; }

        public DbSet<TahieeGhalamehStatus> Tbl_TahieeGhalamehStatus { get; set; }

        public DbSet<TahieeGhalamehStatusSend> Tbl_TahieeGhalamehStatusSend { get; set; }

        public DbSet<TahieeGhalamehStatusReferall> Tbl_TahieeGhalamehStatusReferall { get; set; }

        public DbSet<TBazooeeStatus> Tbl_TBazooeeStatus { get; set; }

        public DbSet<TBazooeeStatusSend> Tbl_TBazooeeStatusSend { get; set; }

        public DbSet<TBazooeeStatusReferall> Tbl_TBazooeeStatusReferall { get; set; }

        protected override void OnModelCreating(ModelBuilder builder)
        {


            // This must run before the ToTable calls below. The base method maps the Identity
            // entities to their default table names, and the calls below override that mapping. In
            // the reverse order the defaults would win.
            base.OnModelCreating(builder);
            builder.Entity<ApplicationUsers>(entity =>
            {
                // Only users and roles are renamed. Claims, logins, tokens and user-role links
                // keep their default Identity table names.
                entity.ToTable("Tbl_Users");
            });

            builder.Entity<ApplicationRoles>(entity =>
            {
                entity.ToTable("Tbl_Roles");
            });
        }
    }
}

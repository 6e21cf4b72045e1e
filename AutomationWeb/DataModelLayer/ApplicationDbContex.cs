/*
 * Sets up the Entity Framework Core context for the application, built on ASP.NET Core Identity
 * with string keys. It exposes one set per stored table, maps two read-only row shapes onto
 * hand-written SQL joins over those tables, and seeds the reference rows that other code looks up
 * by fixed id. The DbSet property names are the table names the SQL strings quote, so renaming a
 * property also means editing the queries. OnModelCreating must let the Identity base configure
 * its tables first, and only then rename, add query types and seed data.
 */
using AutomationWeb.DataModelLayer.Entities;
using AutomationWeb.DataModelLayer.ViewModels;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Identity.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;

namespace AutomationWeb.DataModelLayer
{
    /// <summary>
    /// Users and roles are the Identity tables; every other table comes from the DbSet properties
    /// below, with no explicit table mapping.
    /// </summary>
    public class ApplicationDbContex : IdentityDbContext<ApplicationUsers, ApplicationRoles, string>
    {
        /// <summary>
        /// The options, including the provider and connection, come from whoever builds the
        /// context; nothing is configured here.
        /// </summary>
        public ApplicationDbContex(DbContextOptions<ApplicationDbContex> option) : base(option)
        {
        }

        /// <summary>
        /// No table mapping is applied to these sets, so each table takes the property name, for
        /// example Tbl_Opertion with that spelling. The SQL in OnModelCreating quotes exactly these
        /// names.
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
        /// This set has no Tbl_ prefix, so its table is NoeeMojri, which is how the contractor
        /// query joins it.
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


            // Runs first so the Identity keys, indexes and default table names exist; the ToTable
            // calls after it replace those names.
            base.OnModelCreating(builder);
            // Renames the Identity user table; queries and migrations see Tbl_Users rather than
            // the Identity default.
            builder.Entity<ApplicationUsers>(entity =>
            {
                entity.ToTable("Tbl_Users");
            });

            builder.Entity<ApplicationRoles>(entity =>
            {
                entity.ToTable("Tbl_Roles");
            });

            // The two row types the unit of work serves: SQL over the real tables, one row per
            // contractor's priced operation and one per farm row.
            builder.Entity<PeymankarUserGheymatViewModel>().HasNoKey().ToSqlQuery(@"
                SELECT p.""IDPeymankar"", g.""IDMonyGharadad"", g.""IDVahed"", g.""OpertionChartID"",
                    p.""NamePeymankar"", p.""FamilyPeymankar"", p.""FatherName"", p.""ComponyName"", p.""Mobile"", p.""Email"",
                    p.""CodeMeli"", p.""AddressPeymankar"", p.""CodePosti"", p.""SabtDate"", p.""Tozihat1"", p.""IDNameDastgah"",
                    p.""Activity"", p.""SignatursePeymankarPath"", p.""YearCreate"", CAST(p.""MonyGharardad"" AS text) AS ""MonyGharardad"",
                    p.""DateGharardad"", p.""StartGharardad"", p.""EndGharardad"", p.""NumberGharadad"", p.""NumberHesab"",
                    p.""OfficeChartID"", n.""NameNoeeMojri"", p.""AccountingNumber"", o.""OfficeChartName"", d.""NameDastgah"",
                    p.""IDNoeeMojri"", CAST(g.""MonyGheymatVahed"" AS text) AS ""MonyGheymatVahed"",
                    CAST(g.""HajmGharadad"" AS text) AS ""HajmGharadad"", v.""NameVahed"", op.""OpertionChartName"",
                    CONCAT(p.""NamePeymankar"", ' ', p.""FamilyPeymankar"") AS ""FullNamePeymankar""
                FROM ""Tbl_PeymankarUser"" AS p
                INNER JOIN ""Tbl_GheymatGharadadHajmOperation"" AS g ON g.""IDPeymankar"" = p.""IDPeymankar""
                LEFT JOIN ""Tbl_Vahed"" AS v ON v.""IDVahed"" = g.""IDVahed""
                LEFT JOIN ""Tbl_Opertion"" AS op ON op.""OpertionChartID"" = g.""OpertionChartID""
                LEFT JOIN ""Tbl_Office"" AS o ON o.""OfficeChartID"" = p.""OfficeChartID""
                LEFT JOIN ""Tbl_Dastgah"" AS d ON d.""IDNameDastgah"" = p.""IDNameDastgah""
                LEFT JOIN ""NoeeMojri"" AS n ON n.""IDNoeeMojri"" = p.""IDNoeeMojri""");
            // The form's [Required] marks would make EF refuse the empty columns of stored rows.
            foreach (var property in builder.Entity<PeymankarUserGheymatViewModel>().Metadata.GetProperties().Where(p => p.ClrType == typeof(string)))
            {
                // Only string-typed properties are loosened this way; properties of other types
                // keep whatever nullability their CLR type gives them.
                property.IsNullable = true;
            }
            // Farm rows, each joined to its variety, age, main farm, office and current status.
            // Every join is LEFT, so a farm row with a missing lookup still appears, with nulls in
            // those columns. The contractor query is different: its INNER JOIN drops contractors
            // that have no priced operation. The office is reached through the main farm's
            // IDOffice, not through the farm row. The status is looked up from IDStatusCurrent
            // only. Aliases such as NameVariteh, OfficeName and tolid must match the view model's
            // property names, or those properties stay empty.
            builder.Entity<Vm_TblMazareeBankDashtAndAyeshViewModel>().HasNoKey().ToSqlQuery(@"
                SELECT f.""IDMazareeKshtShodeh"", f.""IDMazraee"", f.""IDStatusCurrentGhabl"", f.""YearStatusCurrentGhabl"",
                    f.""IDStatusCurrent"", f.""YearStatusCurrent"", f.""SystemKesht"", f.""NoeeKesht"", f.""IDVariteh"", f.""IDSen"",
                    f.""HektarAsli"", f.""HektarKeshtShodeh"", f.""YearKesht"", f.""YearAyesh"", f.""NameBloke"", f.""IPS"",
                    f.""StatusArazi"", f.""DateStartKesht"", f.""DateEndKesht"", f.""DateJalasehAyesh"", f.""UserID"", f.""DateCreate"",
                    f.""DateStartAyesh"", f.""DateEndAyesh"", f.""YearZeraee"", f.""NumberMazraee"", v.""NoeeVarite"" AS ""NameVariteh"",
                    s.""NameSen"", o.""OfficeChartName"" AS ""OfficeName"", a.""Tolid"" AS ""tolid"", st.""Status""
                FROM ""Tbl_MazareeBankDashtAndAyesh"" AS f
                LEFT JOIN ""Tbl_Variteh"" AS v ON v.""IDVariteh"" = f.""IDVariteh""
                LEFT JOIN ""Tbl_Sen"" AS s ON s.""IDSen"" = f.""IDSen""
                LEFT JOIN ""Tbl_MazraeeAsli"" AS a ON a.""IDMazraee"" = f.""IDMazraee""
                LEFT JOIN ""Tbl_Office"" AS o ON o.""OfficeChartID"" = a.""IDOffice""
                LEFT JOIN ""Tbl_MazraeeStatus"" AS st ON st.""IDStatusMazaree"" = f.""IDStatusCurrent""");

            // Reference rows the code names by id and no screen creates. Posts: 8, 10, 11 and 51
            // are named where the controllers test them; the others sit under the CEO. Offices 4-6
            // and the operation categories the price form offers sit under the charts' root (id 1,
            // drawn by the tree views), each form's white-listed operations under one category.
            // Pesticides 1-23 are the ones SabtSemom links by id. EnsureCreated moves each seeded
            // table's identity sequence past these ids (the provider's setval after the inserts).
            builder.Entity<JobsChart>().HasData(
                new JobsChart { jobsChartID = 8, JobsChartName = "مدیر عامل", JobsChartLevel = 1 },
                new JobsChart { jobsChartID = 10, JobsChartName = "مدیر مالی", JobsChartLevel = 8 },
                new JobsChart { jobsChartID = 11, JobsChartName = "مدیر بازرسی", JobsChartLevel = 8 },
                new JobsChart { jobsChartID = 51, JobsChartName = "مدیریت ارجاعات", JobsChartLevel = 8 },
                new JobsChart { jobsChartID = 5, JobsChartName = "پست 5", JobsChartLevel = 8 },
                new JobsChart { jobsChartID = 13, JobsChartName = "پست 13", JobsChartLevel = 8 },
                new JobsChart { jobsChartID = 14, JobsChartName = "پست 14", JobsChartLevel = 8 },
                new JobsChart { jobsChartID = 15, JobsChartName = "پست 15", JobsChartLevel = 8 },
                new JobsChart { jobsChartID = 16, JobsChartName = "پست 16", JobsChartLevel = 8 });
            // The roots of the office, operation and report trees (level 0, which the tree pages
            // draw as their node "1" and do not list), so no added row takes id 1.
            builder.Entity<Office>().HasData(new Office { OfficeChartID = 1, OfficeChartName = "مدیریت ادارات شرکت نمونه", OfficeChartLevel = 0 });
            // The farm tree's root can't be seeded (a node needs a farm row), so its nodes start at 2.
            builder.Entity<MazareeManage>().Property(m => m.IDMazraeeManage).HasIdentityOptions(startValue: 2);
            // Root of the operation tree, at level 0. Seeding id 1 here means none of the category
            // lists below may contain 1.
            builder.Entity<Operation>().HasData(new Operation { OpertionChartID = 1, OpertionChartName = "عملیات های کشاورزی", OpertionChartLevel = 0 });
            // Root of the report tree, seeded the same way as the office and operation roots.
            builder.Entity<Report>().HasData(new Report { ReportID = 1, ReportName = "گزارشات نرم افزار", ReportLevel = 0 });
            // In these seeded trees the Level column holds the parent's id rather than a depth.
            // Office 4 gets level 1 and so hangs under the root with id 1, just as the job posts
            // with level 8 hang under post 8. The names are built from a fixed prefix followed by
            // the id.
            builder.Entity<Office>().HasData(new[] { 4, 5, 6 }.Select(id => new Office { OfficeChartID = id, OfficeChartName = "اداره " + id, OfficeChartLevel = 1 }));
            // Each key is a parent id and each value lists that parent's child ids. Keys 2, 4, 26
            // and 48 are themselves children of 1, so the tree is root, then category, then
            // operation. Ids 3, 37 and 38 are categories with no children here. An id may appear
            // only once across all lists, because HasData rejects two seed rows with the same key.
            var operations = new Dictionary<int, int[]>
            {
                [1] = new[] { 2, 3, 4, 26, 37, 38, 48 },
                [2] = new[] { 5, 6, 7, 8, 9, 10, 11, 15, 16, 17, 18, 19, 20, 21, 22, 23, 24, 25, 44, 45, 47, 61, 62, 66, 81, 82, 83, 85, 86,
                    87, 88, 89, 132, 133, 134, 135, 187, 188, 192, 193, 194, 195, 196, 197, 198, 203, 204, 205, 206, 207, 208, 209, 210,
                    211, 212, 213, 214, 215 },
                [4] = new[] { 12, 13, 14, 36, 39, 40, 41, 42, 43, 46, 63, 64, 65, 73, 77, 78, 79, 80, 84, 202 },
                [26] = new[] { 27, 28, 29, 32, 33, 122, 125, 157, 158, 189 },
                [48] = new[] { 55, 56, 57, 58, 59, 60, 72 }
            };
            // Names for the seven children of category 48. Every other operation gets a generated
            // name built from a prefix and its id.
            var operationNames = new Dictionary<int, string>
            {
                [55] = "نی بری سبز و بسته بندی باندل های 50 عددی",
                [56] = "کشت دستی قلمه",
                [57] = "حمل تریلی در درون مزرعه کشت با تراکتور 399",
                [58] = "پاکسازی تریلر",
                [59] = "حمل تریلی از مزرعه تهیه قلمه به مزرعه کشت با تراکتور 399",
                [60] = "اجاره بهاء تراکتور جهت فعالیت کششی",
                [72] = "بارگیری باندل ها در تریلر حمل قلمه"
            };
            // Flattens the map into one row per (parent, child) pair, with the parent as the
            // level. For example, key 26 with child 122 gives OpertionChartID 122, level 26 and a
            // generated name, while 55 under 48 takes its name from the map above. This second
            // HasData call adds to the root row seeded earlier instead of replacing it.
            builder.Entity<Operation>().HasData(operations.SelectMany(level => level.Value.Select(id => new Operation
            {
                OpertionChartID = id,
                OpertionChartName = operationNames.ContainsKey(id) ? operationNames[id] : "عملیات " + id,
                OpertionChartLevel = level.Key
            })));
            // A single contractor type and a single unit are seeded, each with id 1.
            builder.Entity<NoeeMojri>().HasData(new NoeeMojri { IDNoeeMojri = 1, NameNoeeMojri = "نوع مجری 1" });
            builder.Entity<Vahed>().HasData(new Vahed { IDVahed = 1, NameVahed = "واحد 1" });
            // Each pesticide's id is its position in the array plus one, so "Tofordi" is 1 and
            // "Abamektin" is 23. Inserting or reordering a name shifts every later id that code
            // links to by number.
            builder.Entity<Sam>().HasData(new[] { "Tofordi", "Sankor", "Randap", "Atrazin", "Aradikan", "Tabosan", "GiyahGit", "GiyahVit",
                "Terflan", "Nisron", "BoroDifakom", "Diyazanbon", "GalantSuper", "Lontral", "Tilet", "Folikor", "DeltaMetrin", "Stokler",
                "Parakvit", "Amatrin", "Sitovit", "FreeGit", "Abamektin" }.Select((name, i) => new Sam { SamID = i + 1, SamName = name }));
        }
    }
}

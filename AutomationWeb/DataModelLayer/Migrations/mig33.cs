/*
 * Declares a schema migration for ApplicationDbContex that changes nothing in the database and
 * only records the full Entity Framework Core model the database should match once it is applied.
 * Up and Down are empty, so applying or reverting it only adds or removes its row in the
 * migrations history table. BuildTargetModel first sets model-wide SQL Server options. It then
 * describes each entity's columns, key, indexes and table. A second pass over the same entity
 * names declares foreign-key relationships and navigations. That pass refers by name to properties
 * declared in the first pass, so renaming a property means changing both places.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace AutomationWeb.DataModelLayer.Migrations
{
    /// <summary>
    /// The DbContext attribute binds this migration to ApplicationDbContex, so only that context's
    /// migrator applies it. The Migration attribute gives the ID that EF Core sorts migrations by
    /// and writes into the history table.
    /// </summary>
    [DbContext(typeof(ApplicationDbContex))]
    [Migration("20220816092012_mig33")]
    public class mig33 : Migration
    {
        /// <summary>
        /// Up holds no operations. Applying the migration leaves every table, column and index as
        /// it is, and EF Core only inserts the migration ID into the history table.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
        }

        /// <summary>
        /// Down is empty as well, so reverting past this migration removes only its history row and
        /// drops nothing.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
        }

        /// <summary>
        /// Fills the migration's target model, which describes the schema once this migration is
        /// applied. EF Core calls it, not application code. Because Up is empty, editing it alters
        /// no database by itself.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // UseIdentityColumns makes SQL Server IDENTITY the default for generated integer keys,
            // seeded at 1 and stepping by 1. The first row in an empty table gets key 1 and the
            // next gets 2, and a rolled-back insert can still use up a number and leave a gap.
            // MaxIdentifierLength 128 matches SQL Server's identifier limit, so EF Core shortens
            // longer index and constraint names to fit.
            modelBuilder
                .UseIdentityColumns()
                .HasAnnotation("Relational:MaxIdentifierLength", 128)
                .HasAnnotation("ProductVersion", "5.0.0");

            // Maps Abyari to Tbl_Abyari. Value-type properties (int, float, byte, bool, DateTime)
            // become NOT NULL columns. A row therefore always stores a value for each, and an
            // unset property is saved as its default: 0, false or 0001-01-01. String properties
            // carry no IsRequired here, so their columns accept NULL.
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.Abyari", b =>
            {
                // AbyariID is the IDENTITY key. ValueGeneratedOnAdd means EF Core leaves it out of
                // the INSERT and reads the database value back into the entity. A new Abyari
                // should keep AbyariID at 0 before SaveChanges. A nonzero value would be sent
                // explicitly, and SQL Server rejects that for an IDENTITY column unless
                // IDENTITY_INSERT is on.
                b.Property<int>("AbyariID").ValueGeneratedOnAdd().HasColumnType("int").UseIdentityColumn();
                b.Property<string>("AbyariNumber").HasColumnType("nvarchar(max)");
                b.Property<byte>("AbyariType").HasColumnType("tinyint");
                // C# float maps to SQL real, a 4-byte single-precision type with about 7
                // significant digits. 0.1 is stored as about 0.100000001, and adding 0.1 ten times
                // in single precision gives 1.0000001 rather than 1. Sums over many real columns
                // can therefore differ slightly from hand totals.
                b.Property<float>("Abyaritakmily").HasColumnType("real");
                b.Property<float>("BaghiMandehAbyari").HasColumnType("real");
                b.Property<float>("BaghiMandehKodDahi").HasColumnType("real");
                b.Property<DateTime>("CreateDateAmaliyat").HasColumnType("datetime2");
                b.Property<byte>("DraftType").HasColumnType("tinyint");
                b.Property<float>("EmrozAbyari").HasColumnType("real");
                b.Property<float>("EmrozCod").HasColumnType("real");
                b.Property<DateTime>("EndDateAmaliyat").HasColumnType("datetime2");
                // IDMazraee here is the foreign key to MazareeBankDashtAndAyesh, whose key is
                // IDMazareeKshtShodeh (see the relationship pass). It is not a key into
                // MazraeeAsli, even though MazraeeAsli's own key has the same name IDMazraee.
                b.Property<int>("IDMazraee").HasColumnType("int");
                // IDMonyGharadad, IDOpration and IDPeymankar are plain int columns with no
                // relationship and no index in this model. The database accepts any number for
                // them, 0 included, without checking that a matching GheymatGharadadHajmOperation,
                // Operation or PeymankarUser row exists.
                b.Property<int>("IDMonyGharadad").HasColumnType("int");
                b.Property<int>("IDOpration").HasColumnType("int");
                b.Property<int>("IDPeymankar").HasColumnType("int");
                // IsInDraft is a bit and DraftType a tinyint holding 0 to 255. They are stored
                // independently, so nothing in the schema keeps the two consistent with each
                // other.
                b.Property<bool>("IsInDraft").HasColumnType("bit");
                b.Property<float>("JarimehAbyari").HasColumnType("real");
                b.Property<float>("JarimehCood").HasColumnType("real");
                b.Property<int>("JobID").HasColumnType("int");
                b.Property<float>("KodTakmili").HasColumnType("real");
                b.Property<int>("MainLetterID").HasColumnType("int");
                // MizanKoddahi is an int while the neighbouring Rand amounts are real. A
                // fractional value assigned to it in code is truncated by the C# cast before it is
                // stored, so 2.7 becomes 2.
                b.Property<int>("MizanKoddahi").HasColumnType("int");
                b.Property<string>("Month").HasColumnType("nvarchar(max)");
                b.Property<string>("NobatKodDahi").HasColumnType("nvarchar(max)");
                b.Property<string>("OfficeName").HasColumnType("nvarchar(max)");
                b.Property<float>("RandAbyari").HasColumnType("real");
                b.Property<float>("RandTakmilyAbyari").HasColumnType("real");
                b.Property<float>("RandTakmilyKodDahi").HasColumnType("real");
                b.Property<float>("RandkodDahi").HasColumnType("real");
                b.Property<byte>("SendModiriyat").HasColumnType("tinyint");
                // SendSanadDate is nvarchar(max) text here. Kesht and TahieeGhalameh store their
                // SendSanadDate as datetime2. As text, ordering is by character, so '9' sorts
                // after '10'. Comparing these dates across tables needs a conversion.
                b.Property<string>("SendSanadDate").HasColumnType("nvarchar(max)");
                b.Property<DateTime>("StartDateAmaliyat").HasColumnType("datetime2");
                b.Property<float>("TaEmrozAbyari").HasColumnType("real");
                b.Property<float>("TaEmrozCodDahi").HasColumnType("real");
                b.Property<float>("TarmimSarfaroo").HasColumnType("real");
                // UserID is nvarchar(450), not nvarchar(max), because it is indexed and references
                // the user key. nvarchar uses 2 bytes per character, so 450 characters fill SQL
                // Server's 900-byte index-key limit exactly. An nvarchar(max) column cannot be an
                // index key at all.
                b.Property<string>("UserID").HasColumnType("nvarchar(450)");
                b.Property<float>("VajinAlafHarz").HasColumnType("real");
                b.Property<string>("Year").HasColumnType("nvarchar(max)");
                // The primary key is clustered by default on SQL Server, so rows are physically
                // ordered by AbyariID and new rows append at the end.
                b.HasKey("AbyariID");
                // These three indexes cover the foreign-key columns, one per relationship declared
                // in the second pass. Queries such as all Abyari rows for one
                // MazareeBankDashtAndAyesh row, one job or one user seek instead of scanning.
                b.HasIndex("IDMazraee");
                b.HasIndex("JobID");
                b.HasIndex("UserID");
                // ToTable sets the physical table name. Raw SQL and reports must use Tbl_Abyari,
                // not the class name.
                b.ToTable("Tbl_Abyari");
            });

            // Maps AbyariReferal to Tbl_AbyariReferal. Each row points at one Abyari row and at up
            // to three users: ReferUserID, RecieveReferUserID and mainUserID. Each of the three
            // user columns is nullable nvarchar(450) with its own index.
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.AbyariReferal", b =>
            {
                b.Property<int>("ReferralAbyariID").ValueGeneratedOnAdd().HasColumnType("int").UseIdentityColumn();
                b.Property<int>("AbyariID").HasColumnType("int");
                b.Property<string>("Description").HasColumnType("nvarchar(max)");
                // ReadTypeRecive, ReadTypeSender and ReadTypeSignature are tinyint. Each holds 0
                // to 255, and the schema restricts them to no smaller set of codes.
                b.Property<byte>("ReadTypeRecive").HasColumnType("tinyint");
                b.Property<byte>("ReadTypeSender").HasColumnType("tinyint");
                b.Property<byte>("ReadTypeSignature").HasColumnType("tinyint");
                b.Property<string>("RecieveReferUserID").HasColumnType("nvarchar(450)");
                // ReciveJobID and SenderJobID are nvarchar(max) text with no relationship or
                // index. The database neither links them to Tbl_Jobs nor checks their values. A
                // join to the int jobsChartID needs a conversion, and filtering on them scans the
                // table.
                b.Property<string>("ReciveJobID").HasColumnType("nvarchar(max)");
                b.Property<DateTime>("ReferDate").HasColumnType("datetime2");
                b.Property<string>("ReferUserID").HasColumnType("nvarchar(450)");
                b.Property<string>("SenderJobID").HasColumnType("nvarchar(max)");
                b.Property<string>("UserReciveSignaturID").HasColumnType("nvarchar(max)");
                b.Property<string>("UserSenderSignaturID").HasColumnType("nvarchar(max)");
                // mainUserID is indexed like the other two user columns, so finding the rows that
                // currently sit with one user is an index seek.
                b.Property<string>("mainUserID").HasColumnType("nvarchar(450)");
                b.HasKey("ReferralAbyariID");
                b.HasIndex("AbyariID");
                b.HasIndex("RecieveReferUserID");
                b.HasIndex("ReferUserID");
                b.HasIndex("mainUserID");
                b.ToTable("Tbl_AbyariReferal");
            });

            // Tbl_AbyariSend has one row per delivery of an Abyari row to a receiving user.
            // userId_reciver is nvarchar(450), indexed and linked to Tbl_Users. userId_sender is
            // nvarchar(max) with no index or relationship, so the sender's ID is text the database
            // does not check against Tbl_Users.
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.AbyariSend", b =>
            {
                b.Property<int>("SentAbyariID").ValueGeneratedOnAdd().HasColumnType("int").UseIdentityColumn();
                b.Property<int>("AbyariID").HasColumnType("int");
                // ReadType is a bit here, a plain true/false flag, unlike the tinyint read codes
                // in the referral tables.
                b.Property<bool>("ReadType").HasColumnType("bit");
                b.Property<DateTime>("SentAbyariDate").HasColumnType("datetime2");
                b.Property<string>("userId_reciver").HasColumnType("nvarchar(450)");
                b.Property<string>("userId_sender").HasColumnType("nvarchar(max)");
                b.HasKey("SentAbyariID");
                b.HasIndex("AbyariID");
                b.HasIndex("userId_reciver");
                b.ToTable("Tbl_AbyariSend");
            });

            // Tbl_AbyariStatus holds status figures per Abyari row. Its Jarimeh, TaeedShodeh,
            // Takmili and AnjamShode amounts are C# double mapped to SQL float: 8 bytes with about
            // 15 to 16 significant digits. Copying a real value from Tbl_Abyari into these columns
            // widens it exactly. Copying a double back into a real column may round it.
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.AbyariStatus", b =>
            {
                b.Property<int>("IDStatusAbyari").ValueGeneratedOnAdd().HasColumnType("int").UseIdentityColumn();
                b.Property<int>("AbyariID").HasColumnType("int");
                b.Property<double>("AnjamShodeAbshoee").HasColumnType("float");
                b.Property<double>("AnjamShodeAbyariAvalinAbRatoon").HasColumnType("float");
                b.Property<double>("AnjamShodeAbyariKhakPlant").HasColumnType("float");
                b.Property<double>("AnjamShodeAbyariNobat2BeBaad").HasColumnType("float");
                b.Property<double>("AnjamShodeCood").HasColumnType("float");
                b.Property<double>("AnjamShodeGheirNeishekari").HasColumnType("float");
                b.Property<double>("AnjamShodeMakhar").HasColumnType("float");
                b.Property<double>("AnjamShodeTarmim").HasColumnType("float");
                b.Property<double>("AnjamShodeVajin").HasColumnType("float");
                b.Property<string>("DateAz").HasColumnType("nvarchar(max)");
                // DateCreate is the only datetime2 here. DateAz, DateTa, DateSendMaili and the
                // other DateSend fields are nvarchar(max) text. Range filters on those text fields
                // compare character by character, so '9' sorts after '10' and a from-to window on
                // them needs care.
                b.Property<DateTime>("DateCreate").HasColumnType("datetime2");
                b.Property<string>("DateSendMaili").HasColumnType("nvarchar(max)");
                b.Property<string>("DateSendMoavenKeshavarzi").HasColumnType("nvarchar(max)");
                b.Property<string>("DateSendMoavenat").HasColumnType("nvarchar(max)");
                b.Property<string>("DateSendModiratStatus").HasColumnType("nvarchar(max)");
                b.Property<string>("DateTa").HasColumnType("nvarchar(max)");
                b.Property<string>("Description").HasColumnType("nvarchar(max)");
                b.Property<byte>("DraftType").HasColumnType("tinyint");
                // IDCodeHazine, IDPeymankar, JobID and MainLetterID are ints with no relationship
                // in this model. None of them is checked against HazineFarayand, PeymankarUser,
                // Tbl_Jobs or Tbl_Letter, and none is indexed.
                b.Property<int>("IDCodeHazine").HasColumnType("int");
                b.Property<int>("IDPeymankar").HasColumnType("int");
                b.Property<bool>("IsInDraft").HasColumnType("bit");
                b.Property<double>("JarimehAbshoee").HasColumnType("float");
                b.Property<double>("JarimehAbyariAvalinAbRatoon").HasColumnType("float");
                b.Property<double>("JarimehAbyariKhakPlant").HasColumnType("float");
                b.Property<double>("JarimehAbyariNobat2BeBaad").HasColumnType("float");
                b.Property<double>("JarimehCood").HasColumnType("float");
                b.Property<double>("JarimehGheirNeishekari").HasColumnType("float");
                b.Property<double>("JarimehMakhar").HasColumnType("float");
                b.Property<int>("JobID").HasColumnType("int");
                b.Property<int>("MainLetterID").HasColumnType("int");
                b.Property<string>("Month").HasColumnType("nvarchar(max)");
                b.Property<string>("NumberDoc").HasColumnType("nvarchar(max)");
                b.Property<string>("NumberStatus").HasColumnType("nvarchar(max)");
                b.Property<string>("OfficeName").HasColumnType("nvarchar(max)");
                // SendMali, SendMoavenKeshsavarzi, SendMoavenat and SendModiriatStatus are
                // separate tinyint columns (0 to 255). Each is stored independently of the
                // matching text date column, so the schema does not tie a send flag to a send
                // date.
                b.Property<byte>("SendMali").HasColumnType("tinyint");
                b.Property<byte>("SendMoavenKeshsavarzi").HasColumnType("tinyint");
                b.Property<byte>("SendMoavenat").HasColumnType("tinyint");
                b.Property<byte>("SendModiriatStatus").HasColumnType("tinyint");
                b.Property<string>("SendSanadDate").HasColumnType("nvarchar(max)");
                b.Property<double>("TaeedShodehAbshoee").HasColumnType("float");
                b.Property<double>("TaeedShodehAbyariAvalinAbRatoon").HasColumnType("float");
                b.Property<double>("TaeedShodehAbyariKhakPlant").HasColumnType("float");
                b.Property<double>("TaeedShodehAbyariNobat2BeBaad").HasColumnType("float");
                b.Property<double>("TaeedShodehCood").HasColumnType("float");
                b.Property<double>("TaeedShodehGheirNeishekari").HasColumnType("float");
                b.Property<double>("TaeedShodehMakhar").HasColumnType("float");
                b.Property<double>("TaeedShodehTarmim").HasColumnType("float");
                b.Property<double>("TaeedShodehVajin").HasColumnType("float");
                b.Property<double>("TakmiliAbDovomBeBaad").HasColumnType("float");
                b.Property<double>("TakmiliAbKhakPlant").HasColumnType("float");
                b.Property<double>("TakmiliAbRatoon").HasColumnType("float");
                b.Property<double>("TakmiliKodDahi").HasColumnType("float");
                b.Property<string>("UserID").HasColumnType("nvarchar(450)");
                b.Property<string>("Year").HasColumnType("nvarchar(max)");
                // Only AbyariID and UserID are indexed besides the key, matching the two
                // relationships declared for this entity.
                b.HasKey("IDStatusAbyari");
                b.HasIndex("AbyariID");
                b.HasIndex("UserID");
                b.ToTable("Tbl_AbyariStatus");
            });

            // Tbl_AbyariStatusReferal has the same column layout as Tbl_AbyariReferal. The parent
            // column is AbyariStatusID, pointing at Tbl_AbyariStatus, while the key keeps the name
            // ReferralAbyariID.
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.AbyariStatusReferal", b =>
            {
                b.Property<int>("ReferralAbyariID").ValueGeneratedOnAdd().HasColumnType("int").UseIdentityColumn();
                b.Property<int>("AbyariStatusID").HasColumnType("int");
                b.Property<string>("Description").HasColumnType("nvarchar(max)");
                b.Property<byte>("ReadTypeRecive").HasColumnType("tinyint");
                b.Property<byte>("ReadTypeSender").HasColumnType("tinyint");
                b.Property<byte>("ReadTypeSignature").HasColumnType("tinyint");
                b.Property<string>("RecieveReferUserID").HasColumnType("nvarchar(450)");
                b.Property<string>("ReciveJobID").HasColumnType("nvarchar(max)");
                b.Property<DateTime>("ReferDate").HasColumnType("datetime2");
                b.Property<string>("ReferUserID").HasColumnType("nvarchar(450)");
                b.Property<string>("SenderJobID").HasColumnType("nvarchar(max)");
                // The two signature ID columns carry no IsRequired in this model, so the database
                // accepts NULL in them.
                b.Property<string>("UserReciveSignaturID").HasColumnType("nvarchar(max)");
                b.Property<string>("UserSenderSignaturID").HasColumnType("nvarchar(max)");
                b.Property<string>("mainUserID").HasColumnType("nvarchar(450)");
                b.HasKey("ReferralAbyariID");
                b.HasIndex("AbyariStatusID");
                b.HasIndex("RecieveReferUserID");
                b.HasIndex("ReferUserID");
                b.HasIndex("mainUserID");
                b.ToTable("Tbl_AbyariStatusReferal");
            });

            // Mirrors Tbl_AbyariSend for status rows: one row per delivery of an AbyariStatus row
            // to a receiver. It has the same split between a linked, indexed userId_reciver and an
            // unlinked text userId_sender. Its date column keeps the name SentAbyariDate.
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.AbyariStatusSend", b =>
            {
                b.Property<int>("SentStatusAbyariID").ValueGeneratedOnAdd().HasColumnType("int").UseIdentityColumn();
                b.Property<int>("AbyariStatusID").HasColumnType("int");
                b.Property<bool>("ReadType").HasColumnType("bit");
                b.Property<DateTime>("SentAbyariDate").HasColumnType("datetime2");
                b.Property<string>("userId_reciver").HasColumnType("nvarchar(450)");
                b.Property<string>("userId_sender").HasColumnType("nvarchar(max)");
                b.HasKey("SentStatusAbyariID");
                b.HasIndex("AbyariStatusID");
                b.HasIndex("userId_reciver");
                b.ToTable("Tbl_AbyariStatusSend");
            });

            // Tbl_AbyariZamanbandi links one Office row and one Operation row, both indexed
            // foreign keys, to a time window and an area HektarAbyari. Its IDMazraee has no
            // relationship and no index. Unlike Abyari.IDMazraee it is not checked against any
            // farm table, and searching by it scans the table.
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.AbyariZamanbandi", b =>
            {
                b.Property<int>("IDAbyariZamanbandi").ValueGeneratedOnAdd().HasColumnType("int").UseIdentityColumn();
                b.Property<DateTime>("CreatDate").HasColumnType("datetime2");
                // EndAbyari and StartAbyari are independent NOT NULL datetime2 columns. The schema
                // does not require StartAbyari to precede EndAbyari.
                b.Property<DateTime>("EndAbyari").HasColumnType("datetime2");
                b.Property<float>("HektarAbyari").HasColumnType("real");
                b.Property<int>("IDMazraee").HasColumnType("int");
                b.Property<string>("MonthAbyari").HasColumnType("nvarchar(max)");
                b.Property<int>("OfficeChartID").HasColumnType("int");
                b.Property<int>("OpertionChartID").HasColumnType("int");
                b.Property<DateTime>("StartAbyari").HasColumnType("datetime2");
                b.Property<string>("YearAbyari").HasColumnType("nvarchar(max)");
                b.HasKey("IDAbyariZamanbandi");
                b.HasIndex("OfficeChartID");
                b.HasIndex("OpertionChartID");
                b.ToTable("Tbl_AbyariZamanbandi");
            });

            // In Tbl_AdminStrativeFormLetter, AdminStrativeFormTypeLetter is a NOT NULL bit, so
            // each row is one of exactly two letter kinds. UserID is an optional link to the
            // creating user.
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.AdminStrativeFormLetter", b =>
            {
                b.Property<int>("AdminStrativeFormLetterID").ValueGeneratedOnAdd().HasColumnType("int").UseIdentityColumn();
                b.Property<string>("AdminStrativeFormContentLetter").HasColumnType("nvarchar(max)");
                b.Property<string>("AdminStrativeFormTitleLetter").HasColumnType("nvarchar(max)");
                b.Property<bool>("AdminStrativeFormTypeLetter").HasColumnType("bit");
                b.Property<string>("UserID").HasColumnType("nvarchar(450)");
                b.HasKey("AdminStrativeFormLetterID");
                b.HasIndex("UserID");
                b.ToTable("Tbl_AdminStrativeFormLetter");
            });

            // Tbl_Roles holds ApplicationRoles: the IdentityRole columns Id, Name, NormalizedName
            // and ConcurrencyStamp, plus RoleLevel and Desc. Id is an nvarchar(450) string with no
            // ValueGeneratedOnAdd, so the database never creates it. IdentityRole fills it with a
            // new GUID string when constructed.
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.ApplicationRoles", b =>
            {
                b.Property<string>("Id").HasColumnType("nvarchar(450)");
                // IsConcurrencyToken makes EF Core add the originally loaded ConcurrencyStamp to
                // the WHERE clause of each UPDATE and DELETE. If another request changed the stamp
                // in the meantime, no row matches and SaveChanges throws
                // DbUpdateConcurrencyException.
                b.Property<string>("ConcurrencyStamp").IsConcurrencyToken().HasColumnType("nvarchar(max)");
                b.Property<string>("Desc").HasColumnType("nvarchar(max)");
                b.Property<string>("Name").HasMaxLength(256).HasColumnType("nvarchar(256)");
                b.Property<string>("NormalizedName").HasMaxLength(256).HasColumnType("nvarchar(256)");
                // RoleLevel is a string column, so ordering roles by it is textual: '10' sorts
                // before '9'.
                b.Property<string>("RoleLevel").HasColumnType("nvarchar(max)");
                b.HasKey("Id");
                // The unique index is filtered to non-null names. A plain unique index in SQL
                // Server allows only one NULL, and the filter lets many rows have a NULL
                // NormalizedName. It still rejects two roles that normalize to the same value, for
                // example 'Admin' and 'admin', which both become 'ADMIN'.
                b.HasIndex("NormalizedName").IsUnique().HasDatabaseName("RoleNameIndex").HasFilter("[NormalizedName] IS NOT NULL");
                b.ToTable("Tbl_Roles");
            });

            // Tbl_Users combines the IdentityUser columns with the added profile fields. The
            // Identity columns are password hash, security stamp, lockout, two-factor and phone
            // and email confirmation. The added fields are IsAdmin, Activity, UserFirstName,
            // UserFamily, PersonelCode, SignatursePath and ImagePath. As with roles, Id is a
            // string supplied by Identity, not by the database.
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", b =>
            {
                b.Property<string>("Id").HasColumnType("nvarchar(450)");
                // AccessFailedCount, LockoutEnabled and LockoutEnd drive Identity lockout. Each
                // failed sign-in raises the count. When lockout is enabled and the configured
                // limit is reached, LockoutEnd is set to a future datetimeoffset, and sign-in is
                // refused until then.
                b.Property<int>("AccessFailedCount").HasColumnType("int");
                // Activity and IsAdmin are tinyint, so they hold 0 to 255 rather than a true/false
                // bit. Code testing them has to compare against the exact numbers it writes.
                b.Property<byte>("Activity").HasColumnType("tinyint");
                b.Property<string>("Address").HasColumnType("nvarchar(max)");
                b.Property<string>("BrithDayDate").HasColumnType("nvarchar(max)");
                b.Property<string>("ConcurrencyStamp").IsConcurrencyToken().HasColumnType("nvarchar(max)");
                b.Property<DateTime>("CreateDate").HasColumnType("datetime2");
                b.Property<string>("Email").HasMaxLength(256).HasColumnType("nvarchar(256)");
                b.Property<bool>("EmailConfirmed").HasColumnType("bit");
                b.Property<byte>("Gender").HasColumnType("tinyint");
                b.Property<string>("ImagePath").HasColumnType("nvarchar(max)");
                b.Property<byte>("IsAdmin").HasColumnType("tinyint");
                b.Property<bool>("LockoutEnabled").HasColumnType("bit");
                b.Property<DateTimeOffset?>("LockoutEnd").HasColumnType("datetimeoffset");
                b.Property<string>("NormalizedEmail").HasMaxLength(256).HasColumnType("nvarchar(256)");
                b.Property<string>("NormalizedUserName").HasMaxLength(256).HasColumnType("nvarchar(256)");
                // PasswordHash holds Identity's hashed password, never the plain password.
                // SecurityStamp changes when credentials change, which makes Identity reject
                // cookies issued before the change.
                b.Property<string>("PasswordHash").HasColumnType("nvarchar(max)");
                b.Property<string>("PersonelCode").HasColumnType("nvarchar(max)");
                b.Property<string>("PhoneNumber").HasColumnType("nvarchar(max)");
                b.Property<bool>("PhoneNumberConfirmed").HasColumnType("bit");
                b.Property<string>("SecurityStamp").HasColumnType("nvarchar(max)");
                b.Property<string>("SignatursePath").HasColumnType("nvarchar(max)");
                b.Property<bool>("TwoFactorEnabled").HasColumnType("bit");
                b.Property<string>("UserFamily").HasColumnType("nvarchar(max)");
                // UserFirstName is nvarchar(max), as the Column attribute on the entity asks.
                // Without IsRequired the column accepts NULL.
                b.Property<string>("UserFirstName").HasColumnType("nvarchar(max)");
                // Email, NormalizedEmail, UserName and NormalizedUserName are capped at 256
                // characters. A longer value makes the save fail with a truncation error from SQL
                // Server.
                b.Property<string>("UserName").HasMaxLength(256).HasColumnType("nvarchar(256)");
                b.HasKey("Id");
                // EmailIndex is not unique, so two users may share a NormalizedEmail at the
                // database level. Only UserNameIndex enforces uniqueness, and its filter allows
                // many NULL user names, just as with role names.
                b.HasIndex("NormalizedEmail").HasDatabaseName("EmailIndex");
                b.HasIndex("NormalizedUserName").IsUnique().HasDatabaseName("UserNameIndex").HasFilter("[NormalizedUserName] IS NOT NULL");
                b.ToTable("Tbl_Users");
            });

            // In Tbl_ControlProjeh, each row ties a required Office, a required Operation and an
            // optional user to a project window and a total HajmAmaliyat. CountDayProjeh is its
            // own int column, not computed by the database from StartDateProjeh and EndDateProjeh.
            // Whatever writes the dates has to write the day count too.
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.ControlProjeh", b =>
            {
                b.Property<int>("IDProjeh").ValueGeneratedOnAdd().HasColumnType("int").UseIdentityColumn();
                b.Property<int>("CountDayProjeh").HasColumnType("int");
                b.Property<DateTime>("EndDateProjeh").HasColumnType("datetime2");
                b.Property<float>("HajmAmaliyat").HasColumnType("real");
                b.Property<int>("OfficeChartID").HasColumnType("int");
                b.Property<int>("OpertionChartID").HasColumnType("int");
                b.Property<DateTime>("StartDateProjeh").HasColumnType("datetime2");
                b.Property<string>("UserID").HasColumnType("nvarchar(450)");
                b.Property<string>("YearCreate").HasColumnType("nvarchar(max)");
                b.HasKey("IDProjeh");
                b.HasIndex("OfficeChartID");
                b.HasIndex("OpertionChartID");
                b.HasIndex("UserID");
                b.ToTable("Tbl_ControlProjeh");
            });

            // Several Tbl_ControlProjehSabtAmaliyat rows may point at the same IDProjeh, since the
            // relationship is one-to-many. The schema does not limit their HajmAnjamShodeh values
            // against the project's HajmAmaliyat.
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.ControlProjehSabtAmaliyat", b =>
            {
                b.Property<int>("IDCPSabtAmaliyat").ValueGeneratedOnAdd().HasColumnType("int").UseIdentityColumn();
                b.Property<DateTime>("CreateDate").HasColumnType("datetime2");
                b.Property<float>("HajmAnjamShodeh").HasColumnType("real");
                b.Property<int>("IDProjeh").HasColumnType("int");
                b.Property<string>("UserID").HasColumnType("nvarchar(450)");
                b.Property<string>("YearCreate").HasColumnType("nvarchar(max)");
                b.HasKey("IDCPSabtAmaliyat");
                b.HasIndex("IDProjeh");
                b.HasIndex("UserID");
                b.ToTable("Tbl_ControlProjehSabtAmaliyat");
            });

            // Tbl_Dastgah is a lookup with no foreign keys of its own. Kesht refers to its key
            // through IDCodeDastgah, and TahieeGhalameh and PeymankarUser through IDNameDastgah.
            // Deleting a row here cascades into all three, and through PeymankarUser further into
            // EntesabPeymankar, EntesabPeymankarToUser and GheymatGharadadHajmOperation.
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.Dastgah", b =>
            {
                b.Property<int>("IDNameDastgah").ValueGeneratedOnAdd().HasColumnType("int").UseIdentityColumn();
                b.Property<string>("CodeDastgah").HasColumnType("nvarchar(max)");
                b.Property<string>("NameDastgah").HasColumnType("nvarchar(max)");
                b.Property<string>("YearSabtDastgah").HasColumnType("nvarchar(max)");
                b.HasKey("IDNameDastgah");
                b.ToTable("Tbl_Dastgah");
            });

            // The table name Tbl_EntesabJobs differs from the class name EntesabJabUser. Each row
            // assigns a user to a jobsChartID with an active flag and start and end datetime2
            // values. No unique index covers the user and job pair, so the same assignment can be
            // stored more than once.
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.EntesabJabUser", b =>
            {
                b.Property<int>("UserEntesabJobID").ValueGeneratedOnAdd().HasColumnType("int").UseIdentityColumn();
                b.Property<DateTime>("EndEntesabJobDate").HasColumnType("datetime2");
                b.Property<DateTime>("StartEntesabJabDate").HasColumnType("datetime2");
                b.Property<bool>("StstusEntesabJob").HasColumnType("bit");
                b.Property<string>("UserID").HasColumnType("nvarchar(450)");
                b.Property<int>("jobsChartID").HasColumnType("int");
                b.HasKey("UserEntesabJobID");
                b.HasIndex("UserID");
                b.HasIndex("jobsChartID");
                b.ToTable("Tbl_EntesabJobs");
            });

            // Tbl_EntesabPeymankar links a PeymankarUser to an Operation row. Both keys are
            // required and cascading, so deleting either parent deletes the link. The end date
            // column keeps the property name PeymankarStartEnd.
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.EntesabPeymankar", b =>
            {
                b.Property<int>("EntesabPeymanKarID").ValueGeneratedOnAdd().HasColumnType("int").UseIdentityColumn();
                b.Property<int>("IDPeymankar").HasColumnType("int");
                b.Property<int>("OperitionID").HasColumnType("int");
                b.Property<DateTime>("PeymankarStartDate").HasColumnType("datetime2");
                b.Property<DateTime>("PeymankarStartEnd").HasColumnType("datetime2");
                b.Property<bool>("StstusEntesabPeymankar").HasColumnType("bit");
                b.HasKey("EntesabPeymanKarID");
                b.HasIndex("IDPeymankar");
                b.HasIndex("OperitionID");
                b.ToTable("Tbl_EntesabPeymankar");
            });

            // Tbl_EntesabPeymankarToUser links a PeymankarUser, required and cascading, to an
            // optional user. The bit StstusEntesab and the two datetime2 bounds are stored
            // independently of each other.
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.EntesabPeymankarToUser", b =>
            {
                b.Property<int>("UserEntesabUserToPeymankarID").ValueGeneratedOnAdd().HasColumnType("int").UseIdentityColumn();
                b.Property<DateTime>("EndEntesabDate").HasColumnType("datetime2");
                b.Property<int>("IDPeymankar").HasColumnType("int");
                b.Property<DateTime>("StartEntesabDate").HasColumnType("datetime2");
                b.Property<bool>("StstusEntesab").HasColumnType("bit");
                b.Property<string>("UserID").HasColumnType("nvarchar(450)");
                b.HasKey("UserEntesabUserToPeymankarID");
                b.HasIndex("IDPeymankar");
                b.HasIndex("UserID");
                b.ToTable("Tbl_EntesabPeymankarToUser");
            });

            // Tbl_GheymatGharadadHajmOperation owns the IDMonyGharadad key that Abyari, Kesht and
            // TahieeGhalameh also carry as unlinked ints. HajmGharadad and MonyGheymatVahed are
            // text, so arithmetic needs parsing first: '1500' times '2000' gives 3,000,000 only
            // after both are parsed, and a non-numeric entry fails at the parse rather than at
            // save.
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.GheymatGharadadHajmOperation", b =>
            {
                b.Property<int>("IDMonyGharadad").ValueGeneratedOnAdd().HasColumnType("int").UseIdentityColumn();
                // DroftType is spelled differently from the DraftType columns in other tables, and
                // SQL must use it as it stands.
                b.Property<byte>("DroftType").HasColumnType("tinyint");
                b.Property<string>("HajmGharadad").HasColumnType("nvarchar(max)");
                b.Property<int>("IDPeymankar").HasColumnType("int");
                b.Property<int>("IDVahed").HasColumnType("int");
                b.Property<string>("MonyGheymatVahed").HasColumnType("nvarchar(max)");
                b.Property<int>("OpertionChartID").HasColumnType("int");
                b.Property<string>("YearCreate").HasColumnType("nvarchar(max)");
                b.HasKey("IDMonyGharadad");
                b.HasIndex("IDPeymankar");
                b.HasIndex("IDVahed");
                b.HasIndex("OpertionChartID");
                b.ToTable("Tbl_GheymatGharadadHajmOperation");
            });

            // In Tbl_HazineFarayand, OfficeID is a required, cascading link to Tbl_Office.
            // CodeFarayand and CodeHazineh are nvarchar(max) text, so a code such as '012' keeps
            // its leading zero, which an int column would drop.
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.HazineFarayand", b =>
            {
                b.Property<int>("IDCodeHazine").ValueGeneratedOnAdd().HasColumnType("int").UseIdentityColumn();
                b.Property<string>("CodeFarayand").HasColumnType("nvarchar(max)");
                b.Property<string>("CodeHazineh").HasColumnType("nvarchar(max)");
                b.Property<byte>("DraftType").HasColumnType("tinyint");
                b.Property<int>("OfficeID").HasColumnType("int");
                b.Property<string>("ShrahFaryand").HasColumnType("nvarchar(max)");
                b.HasKey("IDCodeHazine");
                b.HasIndex("OfficeID");
                b.ToTable("Tbl_HazineFarayand");
            });

            // Tbl_Jobs's key jobsChartID starts with a lower-case j. Abyari, Kesht and
            // TahieeGhalameh refer to it through JobID, and EntesabJabUser through jobsChartID.
            // Deleting a job row cascades to all of them.
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.JobsChart", b =>
            {
                b.Property<int>("jobsChartID").ValueGeneratedOnAdd().HasColumnType("int").UseIdentityColumn();
                b.Property<string>("JobsChartDescrition").HasColumnType("nvarchar(max)");
                b.Property<int>("JobsChartLevel").HasColumnType("int");
                b.Property<string>("JobsChartName").HasColumnType("nvarchar(max)");
                b.HasKey("jobsChartID");
                b.ToTable("Tbl_Jobs");
            });

            // In Tbl_Kesht, day figures and to-date figures are stored side by side as separate
            // columns, such as HektarKeshtShodehEmroz and HektarKeshtShodehTaEmroz. The database
            // does not derive one from the other. Likewise SumHektarDastiMashiniEmroz is a plain
            // real column, not a computed one.
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.Kesht", b =>
            {
                b.Property<int>("KeshtID").ValueGeneratedOnAdd().HasColumnType("int").UseIdentityColumn();
                b.Property<int>("CountBandelKeshtShodeEmroz").HasColumnType("int");
                b.Property<int>("CountBandelKeshtShodeTaEmroz").HasColumnType("int");
                b.Property<int>("CountGhalamehDastiFaroEmroz").HasColumnType("int");
                b.Property<int>("CountGhalamehDastiFaroTaEmroz").HasColumnType("int");
                b.Property<int>("CountGhalamehMashiniFaroEmroz").HasColumnType("int");
                b.Property<int>("CountGhalamehMashiniFaroTaEmroz").HasColumnType("int");
                b.Property<int>("CountTreili10TonGhalameDasti_KestShodeEmroz").HasColumnType("int");
                b.Property<int>("CountTreili10TonGhalameDasti_KestShodeTaEmroz").HasColumnType("int");
                b.Property<int>("CountTreili10TonGhalameMashini_KestShodeEmroz").HasColumnType("int");
                b.Property<int>("CountTreili10TonGhalameMashini_KestShodeTaEmroz").HasColumnType("int");
                b.Property<int>("CountTreili5TonGhalameDasti_KestShodeEmroz").HasColumnType("int");
                b.Property<int>("CountTreili5TonGhalameDasti_KestShodeTaEmroz").HasColumnType("int");
                b.Property<int>("CountTreili5TonGhalameMashini_KestShodeEmroz").HasColumnType("int");
                b.Property<int>("CountTreili5TonGhalameMashini_KestShodeTaEmroz").HasColumnType("int");
                b.Property<string>("CreateDate").HasColumnType("nvarchar(max)");
                b.Property<byte>("DraftType").HasColumnType("tinyint");
                b.Property<float>("EjareeBahaTraktor").HasColumnType("real");
                b.Property<float>("HamlTraileAzMazraeeTaheeGhalamehBeMazraeeKeshtBaTraktor").HasColumnType("real");
                b.Property<float>("HamlTreiliDaronMazraeeKeshtBatraktor").HasColumnType("real");
                b.Property<float>("HektarKeshtShodehEmroz").HasColumnType("real");
                b.Property<float>("HektarKeshtShodehEmrozMashini").HasColumnType("real");
                b.Property<float>("HektarKeshtShodehTaEmroz").HasColumnType("real");
                b.Property<float>("HektarKeshtShodehTaEmrozMashini").HasColumnType("real");
                b.Property<int>("IDCodeDastgah").HasColumnType("int");
                b.Property<int>("IDMazraee").HasColumnType("int");
                b.Property<int>("IDMonyGharadad").HasColumnType("int");
                b.Property<int>("JobID").HasColumnType("int");
                // This month column is named Manth, not Month as in Tbl_Abyari and
                // Tbl_TahieeGhalameh. SQL spanning several of these tables has to use each name as
                // it stands.
                b.Property<string>("Manth").HasColumnType("nvarchar(max)");
                b.Property<string>("NameVahedEjareeBahaTraktor").HasColumnType("nvarchar(max)");
                b.Property<string>("NameVahedHamlTraileAzMazraeeTaheeGhalamehBeMazraeeKeshtBaTraktor").HasColumnType("nvarchar(max)");
                b.Property<string>("NameVahedHamlTreiliDaronMazraeeKeshtBatraktor").HasColumnType("nvarchar(max)");
                b.Property<string>("NameVahedPaksaziTreili").HasColumnType("nvarchar(max)");
                // NumberMazraeeTaheeGhalameh, OperitionID, PeymankarIDKeshtDasti,
                // PeymankarNameTaheeGhalameh and IDMonyGharadad are ints with no relationship.
                // None of them is checked against PeymankarUser, Operation or any farm table.
                b.Property<int>("NumberMazraeeTaheeGhalameh").HasColumnType("int");
                b.Property<int>("OperitionID").HasColumnType("int");
                b.Property<float>("Padash").HasColumnType("real");
                b.Property<float>("PaksaziTreili").HasColumnType("real");
                b.Property<int>("PeymankarIDKeshtDasti").HasColumnType("int");
                b.Property<int>("PeymankarNameTaheeGhalameh").HasColumnType("int");
                b.Property<byte>("SendModiriyat").HasColumnType("tinyint");
                // Here SendSanadDate is a NOT NULL datetime2. A row that has not been sent still
                // stores a date, 0001-01-01 if the property was never set.
                b.Property<DateTime>("SendSanadDate").HasColumnType("datetime2");
                b.Property<float>("SumHektarDastiMashiniEmroz").HasColumnType("real");
                b.Property<float>("SumHektarDastiMashiniiTaEmroz").HasColumnType("real");
                b.Property<string>("UserID").HasColumnType("nvarchar(450)");
                b.Property<string>("Year").HasColumnType("nvarchar(max)");
                b.Property<float>("jarimeh").HasColumnType("real");
                b.HasKey("KeshtID");
                b.HasIndex("IDCodeDastgah");
                b.HasIndex("IDMazraee");
                b.HasIndex("JobID");
                b.HasIndex("UserID");
                b.ToTable("Tbl_Kesht");
            });

            // In Tbl_Letter, LetterType, ImmediatallyStatus and ClassiffaicationStatus are tinyint
            // codes. MainLetterID is an int with no relationship, so a reply's link to its base
            // letter is not checked. Since identity keys start at 1, a MainLetterID of 0 matches
            // no letter.
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.Letter", b =>
            {
                b.Property<int>("LetterID").ValueGeneratedOnAdd().HasColumnType("int").UseIdentityColumn();
                b.Property<bool>("AttachmentStatus").HasColumnType("bit");
                b.Property<byte>("ClassiffaicationStatus").HasColumnType("tinyint");
                b.Property<byte>("ImmediatallyStatus").HasColumnType("tinyint");
                b.Property<bool>("IsInDraft").HasColumnType("bit");
                b.Property<string>("LetterAttachmentFile").HasColumnType("nvarchar(max)");
                b.Property<string>("LetterContent").HasColumnType("nvarchar(max)");
                b.Property<DateTime>("LetterCreateDate").HasColumnType("datetime2");
                b.Property<string>("LetterNumber").HasColumnType("nvarchar(max)");
                b.Property<string>("LetterSubject").HasColumnType("nvarchar(max)");
                b.Property<byte>("LetterType").HasColumnType("tinyint");
                b.Property<int>("MainLetterID").HasColumnType("int");
                // ReplyDate is the only nullable datetime2 in Tbl_Letter. An unanswered letter can
                // keep NULL, while LetterCreateDate must always have a value.
                b.Property<DateTime?>("ReplyDate").HasColumnType("datetime2");
                b.Property<bool>("ReplyStatus").HasColumnType("bit");
                b.Property<string>("UserID").HasColumnType("nvarchar(450)");
                b.HasKey("LetterID");
                b.HasIndex("UserID");
                b.ToTable("Tbl_Letter");
            });

            // Tbl_LetterRefereal follows the same three-user pattern as the Abyari referral
            // tables, keyed to Tbl_Letter. It has one tinyint ReadType code instead of three, and
            // no job or signature columns.
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.LetterRefereal", b =>
            {
                b.Property<int>("ReferralLetterID").ValueGeneratedOnAdd().HasColumnType("int").UseIdentityColumn();
                b.Property<string>("Description").HasColumnType("nvarchar(max)");
                b.Property<int>("LetterID").HasColumnType("int");
                b.Property<byte>("ReadType").HasColumnType("tinyint");
                b.Property<string>("RecieveReferUserID").HasColumnType("nvarchar(450)");
                b.Property<DateTime>("ReferDate").HasColumnType("datetime2");
                b.Property<string>("ReferUserID").HasColumnType("nvarchar(450)");
                b.Property<string>("mainUserID").HasColumnType("nvarchar(450)");
                b.HasKey("ReferralLetterID");
                b.HasIndex("LetterID");
                b.HasIndex("RecieveReferUserID");
                b.HasIndex("ReferUserID");
                b.HasIndex("mainUserID");
                b.ToTable("Tbl_LetterRefereal");
            });

            // Tbl_MazareeBankDashtAndAyesh is the central farm table. It depends on MazraeeAsli,
            // Sen, MazraeeStatus and Variteh, all required. It is itself the parent of Abyari,
            // Kesht, TahieeGhalameh and MazareeManage. Its five indexes cover those four parent
            // keys and UserID.
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.MazareeBankDashtAndAyesh", b =>
            {
                b.Property<int>("IDMazareeKshtShodeh").ValueGeneratedOnAdd().HasColumnType("int").UseIdentityColumn();
                b.Property<string>("DateCreate").HasColumnType("nvarchar(max)");
                b.Property<string>("DateEndAyesh").HasColumnType("nvarchar(max)");
                b.Property<string>("DateEndKesht").HasColumnType("nvarchar(max)");
                b.Property<string>("DateJalasehAyesh").HasColumnType("nvarchar(max)");
                b.Property<string>("DateStartAyesh").HasColumnType("nvarchar(max)");
                b.Property<string>("DateStartKesht").HasColumnType("nvarchar(max)");
                // HektarAsli and HektarKeshtShodeh are separate real columns. The schema does not
                // keep HektarKeshtShodeh within HektarAsli.
                b.Property<float>("HektarAsli").HasColumnType("real");
                b.Property<float>("HektarKeshtShodeh").HasColumnType("real");
                b.Property<int>("IDMazraee").HasColumnType("int");
                b.Property<int>("IDSen").HasColumnType("int");
                // IDStatusCurrent is an int foreign key to Tbl_MazraeeStatus. IDStatusCurrentGhabl
                // is nvarchar(max) text with no relationship, so copying the current value into it
                // means converting the int to a string.
                b.Property<int>("IDStatusCurrent").HasColumnType("int");
                b.Property<string>("IDStatusCurrentGhabl").HasColumnType("nvarchar(max)");
                b.Property<int>("IDVariteh").HasColumnType("int");
                b.Property<string>("IPS").HasColumnType("nvarchar(max)");
                b.Property<string>("MazareeDesc").HasColumnType("nvarchar(max)");
                b.Property<int>("MazareeLevel").HasColumnType("int");
                b.Property<string>("NameBloke").HasColumnType("nvarchar(max)");
                // NoeeKesht and SystemKesht are non-nullable strings on the entity but carry no
                // IsRequired here, so the database accepts NULL for them.
                b.Property<string>("NoeeKesht").HasColumnType("nvarchar(max)");
                b.Property<string>("NumberMazraee").HasColumnType("nvarchar(max)");
                b.Property<string>("StatusArazi").HasColumnType("nvarchar(max)");
                b.Property<string>("SystemKesht").HasColumnType("nvarchar(max)");
                b.Property<string>("UserID").HasColumnType("nvarchar(450)");
                b.Property<string>("YearAyesh").HasColumnType("nvarchar(max)");
                b.Property<string>("YearKesht").HasColumnType("nvarchar(max)");
                b.Property<string>("YearStatusCurrent").HasColumnType("nvarchar(max)");
                b.Property<string>("YearStatusCurrentGhabl").HasColumnType("nvarchar(max)");
                b.Property<string>("YearZeraee").HasColumnType("nvarchar(max)");
                b.HasKey("IDMazareeKshtShodeh");
                b.HasIndex("IDMazraee");
                b.HasIndex("IDSen");
                b.HasIndex("IDStatusCurrent");
                b.HasIndex("IDVariteh");
                b.HasIndex("UserID");
                b.ToTable("Tbl_MazareeBankDashtAndAyesh");
            });

            // Tbl_MazareeManage points at one MazareeBankDashtAndAyesh row through
            // IDMazareeKshtShodeh, required and cascading. Its NumberMazraee is a separate copy
            // that the database does not keep equal to the parent's.
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.MazareeManage", b =>
            {
                b.Property<int>("IDMazraeeManage").ValueGeneratedOnAdd().HasColumnType("int").UseIdentityColumn();
                b.Property<int>("IDMazareeKshtShodeh").HasColumnType("int");
                b.Property<string>("MazareeDesc").HasColumnType("nvarchar(max)");
                b.Property<int>("MazareeLevel").HasColumnType("int");
                b.Property<string>("NumberMazraee").HasColumnType("nvarchar(max)");
                b.HasKey("IDMazraeeManage");
                b.HasIndex("IDMazareeKshtShodeh");
                b.ToTable("Tbl_MazareeManage");
            });

            // In Tbl_MazraeeAsli, IDOffice is required and cascading. That puts Office at the top
            // of chains such as Office, MazraeeAsli, MazareeBankDashtAndAyesh, Abyari,
            // AbyariStatus, AbyariStatusSend. Deleting one Office row removes every row along
            // those paths.
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.MazraeeAsli", b =>
            {
                b.Property<int>("IDMazraee").ValueGeneratedOnAdd().HasColumnType("int").UseIdentityColumn();
                b.Property<float>("Hektar").HasColumnType("real");
                b.Property<int>("IDOffice").HasColumnType("int");
                b.Property<string>("Ips").HasColumnType("nvarchar(max)");
                b.Property<string>("NameBloke").HasColumnType("nvarchar(max)");
                b.Property<string>("NumberMazraee").HasColumnType("nvarchar(max)");
                b.Property<string>("Parcham").HasColumnType("nvarchar(max)");
                b.Property<string>("Tolid").HasColumnType("nvarchar(max)");
                b.HasKey("IDMazraee");
                b.HasIndex("IDOffice");
                b.ToTable("Tbl_MazraeeAsli");
            });

            // In Tbl_MazraeeManageEntesab, IDMazraeeManage has no relationship or index, so
            // assignments are not checked against Tbl_MazareeManage. Deleting a MazareeManage row
            // leaves its assignment rows in place. Only UserID is linked.
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.MazraeeManageEntesab", b =>
            {
                b.Property<int>("UserEntesabMazraeeID").ValueGeneratedOnAdd().HasColumnType("int").UseIdentityColumn();
                b.Property<DateTime>("EndEntesabMazareeManageDate").HasColumnType("datetime2");
                b.Property<int>("IDMazraeeManage").HasColumnType("int");
                b.Property<DateTime>("StartEntesabMazareeManageDate").HasColumnType("datetime2");
                b.Property<bool>("StstusEntesabMazareeManage").HasColumnType("bit");
                b.Property<string>("UserID").HasColumnType("nvarchar(450)");
                b.HasKey("UserEntesabMazraeeID");
                b.HasIndex("UserID");
                b.ToTable("Tbl_MazraeeManageEntesab");
            });

            // Tbl_MazraeeStatus is a lookup referenced by
            // MazareeBankDashtAndAyesh.IDStatusCurrent. Deleting a status cascades to every farm
            // row in that status and onward.
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.MazraeeStatus", b =>
            {
                b.Property<int>("IDStatusMazaree").ValueGeneratedOnAdd().HasColumnType("int").UseIdentityColumn();
                b.Property<string>("Status").HasColumnType("nvarchar(max)");
                b.HasKey("IDStatusMazaree");
                b.ToTable("Tbl_MazraeeStatus");
            });

            // This table is named NoeeMojri, without the Tbl_ prefix the other tables use, as the
            // Table attribute on the entity sets it.
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.NoeeMojri", b =>
            {
                b.Property<int>("IDNoeeMojri").ValueGeneratedOnAdd().HasColumnType("int").UseIdentityColumn();
                b.Property<string>("NameNoeeMojri").HasColumnType("nvarchar(max)");
                b.HasKey("IDNoeeMojri");
                b.ToTable("NoeeMojri");
            });

            // Tbl_Office is the principal of the widest set of cascades: AbyariZamanbandi,
            // ControlProjeh, HazineFarayand, MazraeeAsli and PeymankarUser all require an Office
            // row. Ghaleb is free text with no relationship.
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.Office", b =>
            {
                b.Property<int>("OfficeChartID").ValueGeneratedOnAdd().HasColumnType("int").UseIdentityColumn();
                b.Property<string>("Ghaleb").HasColumnType("nvarchar(max)");
                b.Property<string>("OfficeChartDescrition").HasColumnType("nvarchar(max)");
                b.Property<int>("OfficeChartLevel").HasColumnType("int");
                b.Property<string>("OfficeChartName").HasColumnType("nvarchar(max)");
                b.HasKey("OfficeChartID");
                b.ToTable("Tbl_Office");
            });

            // The table name is spelled Tbl_Opertion. AbyariZamanbandi, ControlProjeh and
            // GheymatGharadadHajmOperation refer to it through OpertionChartID, and
            // EntesabPeymankar through OperitionID. All four cascade on delete.
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.Operation", b =>
            {
                b.Property<int>("OpertionChartID").ValueGeneratedOnAdd().HasColumnType("int").UseIdentityColumn();
                b.Property<string>("OpertionChartDescrition").HasColumnType("nvarchar(max)");
                b.Property<int>("OpertionChartLevel").HasColumnType("int");
                b.Property<string>("OpertionChartName").HasColumnType("nvarchar(max)");
                b.HasKey("OpertionChartID");
                b.ToTable("Tbl_Opertion");
            });

            // Tbl_PersonelPerymankarGhalameh rows hang off Tbl_TahieeGhalameh through GalamehID.
            // CountGroup, CountSarKargar and CountKargar are separate ints, and the database does
            // not check that the first equals the sum of the other two.
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.PersonelPerymankarGhalameh", b =>
            {
                b.Property<int>("PersonelPeymankarGhalamehID").ValueGeneratedOnAdd().HasColumnType("int").UseIdentityColumn();
                b.Property<int>("CountGroup").HasColumnType("int");
                b.Property<int>("CountKargar").HasColumnType("int");
                b.Property<int>("CountSarKargar").HasColumnType("int");
                b.Property<string>("CreateDate").HasColumnType("nvarchar(max)");
                b.Property<string>("Description").HasColumnType("nvarchar(max)");
                b.Property<int>("GalamehID").HasColumnType("int");
                b.Property<string>("NameGroup").HasColumnType("nvarchar(max)");
                b.HasKey("PersonelPeymankarGhalamehID");
                b.HasIndex("GalamehID");
                b.ToTable("Tbl_PersonelPerymankarGhalameh");
            });

            // Tbl_PersonelPerymankarKesht has the same layout as the Ghalameh personnel table but
            // hangs off Tbl_Kesht through KeshtID. Deleting a Kesht row removes its personnel
            // rows.
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.PersonelPerymankarKesht", b =>
            {
                b.Property<int>("PersonelPeymankarKeshtID").ValueGeneratedOnAdd().HasColumnType("int").UseIdentityColumn();
                b.Property<int>("CountGroup").HasColumnType("int");
                b.Property<int>("CountKargar").HasColumnType("int");
                b.Property<int>("CountSarKargar").HasColumnType("int");
                b.Property<string>("CreateDate").HasColumnType("nvarchar(max)");
                b.Property<string>("Description").HasColumnType("nvarchar(max)");
                b.Property<int>("KeshtID").HasColumnType("int");
                b.Property<string>("NameGroup").HasColumnType("nvarchar(max)");
                b.HasKey("PersonelPeymankarKeshtID");
                b.HasIndex("KeshtID");
                b.ToTable("Tbl_PersonelPerymankarKesht");
            });

            // In Tbl_PeymankarUser, contract dates and amounts are nvarchar(max) text, so
            // MonyGharardad keeps whatever separators were typed and must be parsed before any
            // arithmetic. The three required, cascading parents are Dastgah, NoeeMojri and Office.
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.PeymankarUser", b =>
            {
                b.Property<int>("IDPeymankar").ValueGeneratedOnAdd().HasColumnType("int").UseIdentityColumn();
                b.Property<string>("AccountingNumber").HasColumnType("nvarchar(max)");
                b.Property<byte>("Activity").HasColumnType("tinyint");
                b.Property<string>("AddressPeymankar").HasColumnType("nvarchar(max)");
                b.Property<string>("CodeMeli").HasColumnType("nvarchar(max)");
                b.Property<string>("CodePosti").HasColumnType("nvarchar(max)");
                b.Property<string>("ComponyName").HasColumnType("nvarchar(max)");
                b.Property<string>("DateGharardad").HasColumnType("nvarchar(max)");
                b.Property<string>("Email").HasColumnType("nvarchar(max)");
                b.Property<string>("EndGharardad").HasColumnType("nvarchar(max)");
                b.Property<string>("FamilyPeymankar").HasColumnType("nvarchar(max)");
                b.Property<string>("FatherName").HasColumnType("nvarchar(max)");
                b.Property<int>("IDNameDastgah").HasColumnType("int");
                b.Property<int>("IDNoeeMojri").HasColumnType("int");
                b.Property<string>("Mobile").HasColumnType("nvarchar(max)");
                b.Property<string>("MonyGharardad").HasColumnType("nvarchar(max)");
                b.Property<string>("NamePeymankar").HasColumnType("nvarchar(max)");
                b.Property<string>("NumberGharadad").HasColumnType("nvarchar(max)");
                b.Property<string>("NumberHesab").HasColumnType("nvarchar(max)");
                b.Property<int>("OfficeChartID").HasColumnType("int");
                b.Property<string>("SabtDate").HasColumnType("nvarchar(max)");
                b.Property<string>("SignatursePeymankarPath").HasColumnType("nvarchar(max)");
                b.Property<string>("StartGharardad").HasColumnType("nvarchar(max)");
                b.Property<string>("Tozihat1").HasColumnType("nvarchar(max)");
                b.Property<string>("YearCreate").HasColumnType("nvarchar(max)");
                b.HasKey("IDPeymankar");
                b.HasIndex("IDNameDastgah");
                b.HasIndex("IDNoeeMojri");
                b.HasIndex("OfficeChartID");
                b.ToTable("Tbl_PeymankarUser");
            });

            // Tbl_Report is standalone, with no relationships in either direction.
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.Report", b =>
            {
                b.Property<int>("ReportID").ValueGeneratedOnAdd().HasColumnType("int").UseIdentityColumn();
                b.Property<string>("ReportDesc").HasColumnType("nvarchar(max)");
                b.Property<int>("ReportLevel").HasColumnType("int");
                b.Property<string>("ReportName").HasColumnType("nvarchar(max)");
                b.HasKey("ReportID");
                b.ToTable("Tbl_Report");
            });

            // Tbl_RolePattern is a named group of roles. Its members are the
            // Tbl_RolePatternDetails rows, and deleting a pattern deletes them.
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.RolePattern", b =>
            {
                b.Property<int>("RolePatternID").ValueGeneratedOnAdd().HasColumnType("int").UseIdentityColumn();
                b.Property<string>("RolePatternDesc").HasColumnType("nvarchar(max)");
                b.Property<string>("RolePatternName").HasColumnType("nvarchar(max)");
                b.HasKey("RolePatternID");
                b.ToTable("Tbl_RolePattern");
            });

            // RoleID is nvarchar(450) so it can be indexed and match the string key of Tbl_Roles.
            // Each detail row pairs one pattern with at most one role.
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.RolePatternDetails", b =>
            {
                b.Property<int>("RolePatternDetailsID").ValueGeneratedOnAdd().HasColumnType("int").UseIdentityColumn();
                b.Property<string>("RoleID").HasColumnType("nvarchar(450)");
                b.Property<int>("RolePatternID").HasColumnType("int");
                b.HasKey("RolePatternDetailsID");
                b.HasIndex("RoleID");
                b.HasIndex("RolePatternID");
                b.ToTable("Tbl_RolePatternDetails");
            });

            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.Sen", b =>
            {
                b.Property<int>("IDSen").ValueGeneratedOnAdd().HasColumnType("int").UseIdentityColumn();
                b.Property<string>("NameSen").HasColumnType("nvarchar(max)");
                b.HasKey("IDSen");
                b.ToTable("Tbl_Sen");
            });

            // The class SendLetters maps to the table Tbl_LetterSend. Like Tbl_AbyariSend, only
            // the receiver column is linked and indexed, while userId_sender is unlinked text.
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.SendLetters", b =>
            {
                b.Property<int>("SentLetterdID").ValueGeneratedOnAdd().HasColumnType("int").UseIdentityColumn();
                b.Property<int>("LetterID").HasColumnType("int");
                b.Property<bool>("ReadType").HasColumnType("bit");
                b.Property<DateTime>("SentLetterDate").HasColumnType("datetime2");
                b.Property<string>("userId_reciver").HasColumnType("nvarchar(450)");
                b.Property<string>("userId_sender").HasColumnType("nvarchar(max)");
                b.HasKey("SentLetterdID");
                b.HasIndex("LetterID");
                b.HasIndex("userId_reciver");
                b.ToTable("Tbl_LetterSend");
            });

            // In Tbl_TahieeGhalameh, IDMazraee, IDNameDastgah, JobID and UserID are the indexed
            // foreign keys. IDMonyGharadad, IDPeymankar, MahalErsal, OfficeID and OperitionID are
            // unlinked ints the database does not check.
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.TahieeGhalameh", b =>
            {
                b.Property<int>("GalamehID").ValueGeneratedOnAdd().HasColumnType("int").UseIdentityColumn();
                b.Property<int>("CountBandelBargiri").HasColumnType("int");
                b.Property<int>("CountBandelBargiriTaEmroz").HasColumnType("int");
                b.Property<int>("CountBandelBargiriTaeedShodeh").HasColumnType("int");
                b.Property<int>("CountBandelBorideEmroz").HasColumnType("int");
                b.Property<int>("CountBandelBorideTaEmroz").HasColumnType("int");
                b.Property<int>("CountJarimehBandelBargiri").HasColumnType("int");
                b.Property<int>("CountJarimehBandelBorideh").HasColumnType("int");
                b.Property<int>("CountTreily10TonEmroz").HasColumnType("int");
                b.Property<int>("CountTreily10TonMashiniEmroz").HasColumnType("int");
                b.Property<int>("CountTreily10TonMashiniTaEmroz").HasColumnType("int");
                b.Property<int>("CountTreily10TonTaEmroz").HasColumnType("int");
                b.Property<int>("CountTreily5TonEmroz").HasColumnType("int");
                b.Property<int>("CountTreily5TonMashiniEmroz").HasColumnType("int");
                b.Property<int>("CountTreily5TonTaEmroz").HasColumnType("int");
                b.Property<int>("CountTreily5TonmashiniTaEmroz").HasColumnType("int");
                b.Property<string>("CreateDate").HasColumnType("nvarchar(max)");
                // DarsadOft is text. Turning '12.5' into the number 12.5 needs a parse, and a
                // value typed with a comma as decimal separator parses differently depending on
                // the culture used.
                b.Property<string>("DarsadOft").HasColumnType("nvarchar(max)");
                // DateSendModiriyat and SendSanadDate are NOT NULL datetime2, so rows not yet sent
                // still carry a date value.
                b.Property<DateTime>("DateSendModiriyat").HasColumnType("datetime2");
                b.Property<string>("Description").HasColumnType("nvarchar(max)");
                b.Property<byte>("DraftType").HasColumnType("tinyint");
                b.Property<float>("HektarGhalamehEmroz").HasColumnType("real");
                b.Property<float>("HektarGhalamehEmrozMashini").HasColumnType("real");
                b.Property<float>("HektarGhalamehTaEmroz").HasColumnType("real");
                b.Property<float>("HektarGhalamehTaEmrozMashini").HasColumnType("real");
                b.Property<int>("IDMazraee").HasColumnType("int");
                b.Property<int>("IDMonyGharadad").HasColumnType("int");
                b.Property<int>("IDNameDastgah").HasColumnType("int");
                b.Property<int>("IDPeymankar").HasColumnType("int");
                b.Property<int>("JobID").HasColumnType("int");
                b.Property<int>("MahalErsal").HasColumnType("int");
                b.Property<string>("Month").HasColumnType("nvarchar(max)");
                b.Property<string>("NoeeTaheeGhalameh").HasColumnType("nvarchar(max)");
                b.Property<int>("OfficeID").HasColumnType("int");
                b.Property<int>("OperitionID").HasColumnType("int");
                b.Property<byte>("SendModiriyat").HasColumnType("tinyint");
                b.Property<DateTime>("SendSanadDate").HasColumnType("datetime2");
                b.Property<int>("TaeedBandelBorideEmroz").HasColumnType("int");
                b.Property<int>("TaeedBandelBorideTaEmroz").HasColumnType("int");
                b.Property<string>("UserID").HasColumnType("nvarchar(450)");
                b.Property<string>("Year").HasColumnType("nvarchar(max)");
                b.HasKey("GalamehID");
                b.HasIndex("IDMazraee");
                b.HasIndex("IDNameDastgah");
                b.HasIndex("JobID");
                b.HasIndex("UserID");
                b.ToTable("Tbl_TahieeGhalameh");
            });

            // Tbl_Vahed is a lookup referenced only by GheymatGharadadHajmOperation.IDVahed.
            // Deleting a unit deletes the contract price rows that use it.
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.Vahed", b =>
            {
                b.Property<int>("IDVahed").ValueGeneratedOnAdd().HasColumnType("int").UseIdentityColumn();
                b.Property<string>("NameVahed").HasColumnType("nvarchar(max)");
                b.HasKey("IDVahed");
                b.ToTable("Tbl_Vahed");
            });

            // Tbl_Variteh is a lookup referenced by MazareeBankDashtAndAyesh.IDVariteh. Deleting a
            // row cascades into the farm table and everything below it.
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.Variteh", b =>
            {
                b.Property<int>("IDVariteh").ValueGeneratedOnAdd().HasColumnType("int").UseIdentityColumn();
                b.Property<string>("NoeeVarite").HasColumnType("nvarchar(max)");
                b.HasKey("IDVariteh");
                b.ToTable("Tbl_Variteh");
            });

            // Tbl_logUser has no relationships. LogUserNameIn stores the name as text rather than
            // a user key, so log rows survive user deletion. LogDateClouckIn is text, so ordering
            // by it is character order.
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.logUser", b =>
            {
                b.Property<int>("UserLogID").ValueGeneratedOnAdd().HasColumnType("int").UseIdentityColumn();
                b.Property<string>("LogAction").HasColumnType("nvarchar(max)");
                b.Property<string>("LogBrowser").HasColumnType("nvarchar(max)");
                b.Property<string>("LogDateClouckIn").HasColumnType("nvarchar(max)");
                b.Property<string>("LogIpConnection").HasColumnType("nvarchar(max)");
                b.Property<string>("LogParameter").HasColumnType("nvarchar(max)");
                b.Property<string>("LogUserNameIn").HasColumnType("nvarchar(max)");
                b.HasKey("UserLogID");
                b.ToTable("Tbl_logUser");
            });

            // The Identity tables keep their AspNet names, unlike Tbl_Users and Tbl_Roles. RoleId
            // is IsRequired, so every role claim must belong to a role.
            modelBuilder.Entity("Microsoft.AspNetCore.Identity.IdentityRoleClaim<string>", b =>
            {
                b.Property<int>("Id").ValueGeneratedOnAdd().HasColumnType("int").UseIdentityColumn();
                b.Property<string>("ClaimType").HasColumnType("nvarchar(max)");
                b.Property<string>("ClaimValue").HasColumnType("nvarchar(max)");
                b.Property<string>("RoleId").IsRequired().HasColumnType("nvarchar(450)");
                b.HasKey("Id");
                b.HasIndex("RoleId");
                b.ToTable("AspNetRoleClaims");
            });

            // Each user claim row requires a UserId and is indexed by it, so loading one user's
            // claims is an index seek.
            modelBuilder.Entity("Microsoft.AspNetCore.Identity.IdentityUserClaim<string>", b =>
            {
                b.Property<int>("Id").ValueGeneratedOnAdd().HasColumnType("int").UseIdentityColumn();
                b.Property<string>("ClaimType").HasColumnType("nvarchar(max)");
                b.Property<string>("ClaimValue").HasColumnType("nvarchar(max)");
                b.Property<string>("UserId").IsRequired().HasColumnType("nvarchar(450)");
                b.HasKey("Id");
                b.HasIndex("UserId");
                b.ToTable("AspNetUserClaims");
            });

            // The key is LoginProvider plus ProviderKey, so one external account can be linked to
            // only one user. The separate UserId index serves lookups of a user's logins.
            modelBuilder.Entity("Microsoft.AspNetCore.Identity.IdentityUserLogin<string>", b =>
            {
                b.Property<string>("LoginProvider").HasColumnType("nvarchar(450)");
                b.Property<string>("ProviderKey").HasColumnType("nvarchar(450)");
                b.Property<string>("ProviderDisplayName").HasColumnType("nvarchar(max)");
                b.Property<string>("UserId").IsRequired().HasColumnType("nvarchar(450)");
                b.HasKey("LoginProvider", "ProviderKey");
                b.HasIndex("UserId");
                b.ToTable("AspNetUserLogins");
            });

            // The composite key UserId plus RoleId stops the same role being assigned to a user
            // twice. Because UserId leads the key, only RoleId needs its own index, used to find
            // the users in a role.
            modelBuilder.Entity("Microsoft.AspNetCore.Identity.IdentityUserRole<string>", b =>
            {
                b.Property<string>("UserId").HasColumnType("nvarchar(450)");
                b.Property<string>("RoleId").HasColumnType("nvarchar(450)");
                b.HasKey("UserId", "RoleId");
                b.HasIndex("RoleId");
                b.ToTable("AspNetUserRoles");
            });

            // The key UserId, LoginProvider, Name allows one token value per provider and name for
            // each user. No extra index is declared because UserId already leads the key.
            modelBuilder.Entity("Microsoft.AspNetCore.Identity.IdentityUserToken<string>", b =>
            {
                b.Property<string>("UserId").HasColumnType("nvarchar(450)");
                b.Property<string>("LoginProvider").HasColumnType("nvarchar(450)");
                b.Property<string>("Name").HasColumnType("nvarchar(450)");
                b.Property<string>("Value").HasColumnType("nvarchar(max)");
                b.HasKey("UserId", "LoginProvider", "Name");
                b.ToTable("AspNetUserTokens");
            });

            // Second pass: relationships. WithMany() with no argument means the principal has no
            // collection navigation back, so all Abyari rows of a farm are found by querying
            // Abyari on IDMazraee. Required relationships with Cascade make the database delete
            // dependent rows when their principal row is deleted.
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.Abyari", b =>
            {
                // Deleting a MazareeBankDashtAndAyesh row deletes its Abyari rows. Through the
                // cascades below, that also deletes their AbyariReferal, AbyariSend and
                // AbyariStatus rows, and then each status's referral and send rows.
                b.HasOne("AutomationWeb.DataModelLayer.Entities.MazareeBankDashtAndAyesh", "MazareeBankDashtAndAyeshFK").WithMany().HasForeignKey("IDMazraee").OnDelete(DeleteBehavior.Cascade).IsRequired();
                b.HasOne("AutomationWeb.DataModelLayer.Entities.JobsChart", "JobsChartFK").WithMany().HasForeignKey("JobID").OnDelete(DeleteBehavior.Cascade).IsRequired();
                // The user link has no IsRequired and no OnDelete, so it is optional and EF Core's
                // default ClientSetNull applies. Tracked dependents get UserID set to null when
                // the user is deleted. The database constraint has no action, though, so SQL
                // Server rejects deleting a user still referenced by rows not loaded into the
                // context.
                b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", "UsersFK").WithMany().HasForeignKey("UserID");
                // Navigation registers the reference properties, so queries can fill them with
                // Include.
                b.Navigation("JobsChartFK");
                b.Navigation("MazareeBankDashtAndAyeshFK");
                b.Navigation("UsersFK");
            });

            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.AbyariReferal", b =>
            {
                // An AbyariReferal requires its Abyari row and cascades with it. The three user
                // links are optional and follow the same ClientSetNull rule as Abyari.UserID.
                b.HasOne("AutomationWeb.DataModelLayer.Entities.Abyari", "Abyari_fk").WithMany().HasForeignKey("AbyariID").OnDelete(DeleteBehavior.Cascade).IsRequired();
                b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", "users_ReciveUserId_fk").WithMany().HasForeignKey("RecieveReferUserID");
                b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", "users_ReferUserId_fk").WithMany().HasForeignKey("ReferUserID");
                b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", "users_main_fk").WithMany().HasForeignKey("mainUserID");
                b.Navigation("Abyari_fk");
                b.Navigation("users_main_fk");
                b.Navigation("users_ReciveUserId_fk");
                b.Navigation("users_ReferUserId_fk");
            });

            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.AbyariSend", b =>
            {
                // Deleting an Abyari row deletes its send rows. The receiver link is optional.
                b.HasOne("AutomationWeb.DataModelLayer.Entities.Abyari", "Abyari_FK").WithMany().HasForeignKey("AbyariID").OnDelete(DeleteBehavior.Cascade).IsRequired();
                b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", "Users_Reciver").WithMany().HasForeignKey("userId_reciver");
                b.Navigation("Abyari_FK");
                b.Navigation("Users_Reciver");
            });

            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.AbyariStatus", b =>
            {
                // Each AbyariStatus requires its Abyari row, so deleting an Abyari removes its
                // statuses and, through the next two blocks, their referral and send rows.
                b.HasOne("AutomationWeb.DataModelLayer.Entities.Abyari", "AbyariFK").WithMany().HasForeignKey("AbyariID").OnDelete(DeleteBehavior.Cascade).IsRequired();
                b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", "UsersFK").WithMany().HasForeignKey("UserID");
                b.Navigation("AbyariFK");
                b.Navigation("UsersFK");
            });

            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.AbyariStatusReferal", b =>
            {
                // AbyariStatusReferal cascades from AbyariStatus. Its three user links are
                // optional, as in AbyariReferal.
                b.HasOne("AutomationWeb.DataModelLayer.Entities.AbyariStatus", "AbyariStatus_fk").WithMany().HasForeignKey("AbyariStatusID").OnDelete(DeleteBehavior.Cascade).IsRequired();
                b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", "users_ReciveUserId_fk").WithMany().HasForeignKey("RecieveReferUserID");
                b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", "users_ReferUserId_fk").WithMany().HasForeignKey("ReferUserID");
                b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", "users_main_fk").WithMany().HasForeignKey("mainUserID");
                b.Navigation("AbyariStatus_fk");
                b.Navigation("users_main_fk");
                b.Navigation("users_ReciveUserId_fk");
                b.Navigation("users_ReferUserId_fk");
            });

            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.AbyariStatusSend", b =>
            {
                // AbyariStatusSend cascades from AbyariStatus. Its receiver link is optional.
                b.HasOne("AutomationWeb.DataModelLayer.Entities.AbyariStatus", "AbyariStatus_FK").WithMany().HasForeignKey("AbyariStatusID").OnDelete(DeleteBehavior.Cascade).IsRequired();
                b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", "Users_Reciver").WithMany().HasForeignKey("userId_reciver");
                b.Navigation("AbyariStatus_FK");
                b.Navigation("Users_Reciver");
            });

            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.AbyariZamanbandi", b =>
            {
                // An AbyariZamanbandi row requires both an Office and an Operation row and is
                // deleted with either.
                b.HasOne("AutomationWeb.DataModelLayer.Entities.Office", "OfficeFK").WithMany().HasForeignKey("OfficeChartID").OnDelete(DeleteBehavior.Cascade).IsRequired();
                b.HasOne("AutomationWeb.DataModelLayer.Entities.Operation", "OperationFK").WithMany().HasForeignKey("OpertionChartID").OnDelete(DeleteBehavior.Cascade).IsRequired();
                b.Navigation("OfficeFK");
                b.Navigation("OperationFK");
            });

            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.AdminStrativeFormLetter", b =>
            {
                // The creating user of an administrative form letter is optional, so a letter row
                // can exist with a NULL UserID.
                b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", "User").WithMany().HasForeignKey("UserID");
                b.Navigation("User");
            });

            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.ControlProjeh", b =>
            {
                // ControlProjeh cascades from both Office and Operation, and
                // ControlProjehSabtAmaliyat cascades from ControlProjeh. Deleting an Office
                // therefore also removes the operation records of its projects.
                b.HasOne("AutomationWeb.DataModelLayer.Entities.Office", "Offices").WithMany().HasForeignKey("OfficeChartID").OnDelete(DeleteBehavior.Cascade).IsRequired();
                b.HasOne("AutomationWeb.DataModelLayer.Entities.Operation", "Operations").WithMany().HasForeignKey("OpertionChartID").OnDelete(DeleteBehavior.Cascade).IsRequired();
                b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", "ApplicationUsers_Fk").WithMany().HasForeignKey("UserID");
                b.Navigation("ApplicationUsers_Fk");
                b.Navigation("Offices");
                b.Navigation("Operations");
            });

            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.ControlProjehSabtAmaliyat", b =>
            {
                // Each ControlProjehSabtAmaliyat row requires its project. The user link is
                // optional.
                b.HasOne("AutomationWeb.DataModelLayer.Entities.ControlProjeh", "ControlProjeh_fk").WithMany().HasForeignKey("IDProjeh").OnDelete(DeleteBehavior.Cascade).IsRequired();
                b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", "ApplicationUsers_Fk").WithMany().HasForeignKey("UserID");
                b.Navigation("ApplicationUsers_Fk");
                b.Navigation("ControlProjeh_fk");
            });

            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.EntesabJabUser", b =>
            {
                b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", "Users").WithMany().HasForeignKey("UserID");
                // An EntesabJabUser row requires its job and is deleted with it. The user side is
                // optional.
                b.HasOne("AutomationWeb.DataModelLayer.Entities.JobsChart", "Jobs").WithMany().HasForeignKey("jobsChartID").OnDelete(DeleteBehavior.Cascade).IsRequired();
                b.Navigation("Jobs");
                b.Navigation("Users");
            });

            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.EntesabPeymankar", b =>
            {
                // Both sides of EntesabPeymankar are required. Deleting either the PeymankarUser
                // or the Operation row removes the link.
                b.HasOne("AutomationWeb.DataModelLayer.Entities.PeymankarUser", "PeymankarUser_fk").WithMany().HasForeignKey("IDPeymankar").OnDelete(DeleteBehavior.Cascade).IsRequired();
                b.HasOne("AutomationWeb.DataModelLayer.Entities.Operation", "Operation_fk").WithMany().HasForeignKey("OperitionID").OnDelete(DeleteBehavior.Cascade).IsRequired();
                b.Navigation("Operation_fk");
                b.Navigation("PeymankarUser_fk");
            });

            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.EntesabPeymankarToUser", b =>
            {
                // The contractor side is required and cascading, and the user side is optional.
                b.HasOne("AutomationWeb.DataModelLayer.Entities.PeymankarUser", "PeymankarUser_fk").WithMany().HasForeignKey("IDPeymankar").OnDelete(DeleteBehavior.Cascade).IsRequired();
                b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", "Users").WithMany().HasForeignKey("UserID");
                b.Navigation("PeymankarUser_fk");
                b.Navigation("Users");
            });

            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.GheymatGharadadHajmOperation", b =>
            {
                // A price row requires a PeymankarUser, a Vahed and an Operation row, and deleting
                // any of the three deletes it.
                b.HasOne("AutomationWeb.DataModelLayer.Entities.PeymankarUser", "Peymankar_FK").WithMany().HasForeignKey("IDPeymankar").OnDelete(DeleteBehavior.Cascade).IsRequired();
                b.HasOne("AutomationWeb.DataModelLayer.Entities.Vahed", "Vahed_FK").WithMany().HasForeignKey("IDVahed").OnDelete(DeleteBehavior.Cascade).IsRequired();
                b.HasOne("AutomationWeb.DataModelLayer.Entities.Operation", "Operation_fk").WithMany().HasForeignKey("OpertionChartID").OnDelete(DeleteBehavior.Cascade).IsRequired();
                b.Navigation("Operation_fk");
                b.Navigation("Peymankar_FK");
                b.Navigation("Vahed_FK");
            });

            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.HazineFarayand", b =>
            {
                // A HazineFarayand row requires its Office and is deleted with it.
                b.HasOne("AutomationWeb.DataModelLayer.Entities.Office", "OfficeFK").WithMany().HasForeignKey("OfficeID").OnDelete(DeleteBehavior.Cascade).IsRequired();
                b.Navigation("OfficeFK");
            });

            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.Kesht", b =>
            {
                // Kesht has three required, cascading parents: Dastgah through IDCodeDastgah,
                // MazareeBankDashtAndAyesh through IDMazraee, and JobsChart through JobID. The
                // user link is optional. Deleting any of those parents also removes the Kesht
                // row's personnel rows.
                b.HasOne("AutomationWeb.DataModelLayer.Entities.Dastgah", "Dastgah_FK").WithMany().HasForeignKey("IDCodeDastgah").OnDelete(DeleteBehavior.Cascade).IsRequired();
                b.HasOne("AutomationWeb.DataModelLayer.Entities.MazareeBankDashtAndAyesh", "MazareeBankDashtAndAyeshFK").WithMany().HasForeignKey("IDMazraee").OnDelete(DeleteBehavior.Cascade).IsRequired();
                b.HasOne("AutomationWeb.DataModelLayer.Entities.JobsChart", "JobsChartFK").WithMany().HasForeignKey("JobID").OnDelete(DeleteBehavior.Cascade).IsRequired();
                b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", "UsersFK").WithMany().HasForeignKey("UserID");
                b.Navigation("Dastgah_FK");
                b.Navigation("JobsChartFK");
                b.Navigation("MazareeBankDashtAndAyeshFK");
                b.Navigation("UsersFK");
            });

            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.Letter", b =>
            {
                // A letter's user is optional, so letters can keep a NULL UserID.
                b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", "Users").WithMany().HasForeignKey("UserID");
                b.Navigation("Users");
            });

            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.LetterRefereal", b =>
            {
                // A LetterRefereal row requires its letter and cascades with it. Its three user
                // links are optional.
                b.HasOne("AutomationWeb.DataModelLayer.Entities.Letter", "Letter_fk").WithMany().HasForeignKey("LetterID").OnDelete(DeleteBehavior.Cascade).IsRequired();
                b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", "users_ReciveUserId_fk").WithMany().HasForeignKey("RecieveReferUserID");
                b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", "users_ReferUserId_fk").WithMany().HasForeignKey("ReferUserID");
                b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", "users_main_fk").WithMany().HasForeignKey("mainUserID");
                b.Navigation("Letter_fk");
                b.Navigation("users_main_fk");
                b.Navigation("users_ReciveUserId_fk");
                b.Navigation("users_ReferUserId_fk");
            });

            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.MazareeBankDashtAndAyesh", b =>
            {
                // MazareeBankDashtAndAyesh requires MazraeeAsli, Sen, MazraeeStatus and Variteh,
                // all cascading. Deleting any lookup row removes every farm row using it, along
                // with those rows' Abyari, Kesht, TahieeGhalameh and MazareeManage descendants.
                b.HasOne("AutomationWeb.DataModelLayer.Entities.MazraeeAsli", "MazraeeAsli_FK").WithMany().HasForeignKey("IDMazraee").OnDelete(DeleteBehavior.Cascade).IsRequired();
                b.HasOne("AutomationWeb.DataModelLayer.Entities.Sen", "Sen_FK").WithMany().HasForeignKey("IDSen").OnDelete(DeleteBehavior.Cascade).IsRequired();
                b.HasOne("AutomationWeb.DataModelLayer.Entities.MazraeeStatus", "MazraeeStatus_FK").WithMany().HasForeignKey("IDStatusCurrent").OnDelete(DeleteBehavior.Cascade).IsRequired();
                b.HasOne("AutomationWeb.DataModelLayer.Entities.Variteh", "Variteh_FK").WithMany().HasForeignKey("IDVariteh").OnDelete(DeleteBehavior.Cascade).IsRequired();
                b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", "ApplicationUsers_FK").WithMany().HasForeignKey("UserID");
                b.Navigation("ApplicationUsers_FK");
                b.Navigation("MazraeeAsli_FK");
                b.Navigation("MazraeeStatus_FK");
                b.Navigation("Sen_FK");
                b.Navigation("Variteh_FK");
            });

            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.MazareeManage", b =>
            {
                // MazareeManage requires its MazareeBankDashtAndAyesh row through
                // IDMazareeKshtShodeh and is deleted with it.
                b.HasOne("AutomationWeb.DataModelLayer.Entities.MazareeBankDashtAndAyesh", "MazareeBankDashtAndAyesh_FK").WithMany().HasForeignKey("IDMazareeKshtShodeh").OnDelete(DeleteBehavior.Cascade).IsRequired();
                b.Navigation("MazareeBankDashtAndAyesh_FK");
            });

            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.MazraeeAsli", b =>
            {
                // MazraeeAsli requires its Office through IDOffice. This cascade is what carries
                // an Office deletion down into the farm tables.
                b.HasOne("AutomationWeb.DataModelLayer.Entities.Office", "Office_FK").WithMany().HasForeignKey("IDOffice").OnDelete(DeleteBehavior.Cascade).IsRequired();
                b.Navigation("Office_FK");
            });

            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.MazraeeManageEntesab", b =>
            {
                // Only the user side of MazraeeManageEntesab is declared, and it is optional.
                // IDMazraeeManage stays an unchecked int.
                b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", "Users").WithMany().HasForeignKey("UserID");
                b.Navigation("Users");
            });

            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.PersonelPerymankarGhalameh", b =>
            {
                // Personnel rows for TahieeGhalameh cascade from it through GalamehID.
                b.HasOne("AutomationWeb.DataModelLayer.Entities.TahieeGhalameh", "TahieeGhalameh_FK").WithMany().HasForeignKey("GalamehID").OnDelete(DeleteBehavior.Cascade).IsRequired();
                b.Navigation("TahieeGhalameh_FK");
            });

            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.PersonelPerymankarKesht", b =>
            {
                // Personnel rows for Kesht cascade from it through KeshtID.
                b.HasOne("AutomationWeb.DataModelLayer.Entities.Kesht", "Kesht_FK").WithMany().HasForeignKey("KeshtID").OnDelete(DeleteBehavior.Cascade).IsRequired();
                b.Navigation("Kesht_FK");
            });

            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.PeymankarUser", b =>
            {
                // PeymankarUser requires Dastgah, NoeeMojri and Office, all cascading. Its own
                // dependents then cascade from it in turn.
                b.HasOne("AutomationWeb.DataModelLayer.Entities.Dastgah", "Dastgah_FK").WithMany().HasForeignKey("IDNameDastgah").OnDelete(DeleteBehavior.Cascade).IsRequired();
                b.HasOne("AutomationWeb.DataModelLayer.Entities.NoeeMojri", "NoeeMojri_FK").WithMany().HasForeignKey("IDNoeeMojri").OnDelete(DeleteBehavior.Cascade).IsRequired();
                b.HasOne("AutomationWeb.DataModelLayer.Entities.Office", "Office_FK").WithMany().HasForeignKey("OfficeChartID").OnDelete(DeleteBehavior.Cascade).IsRequired();
                b.Navigation("Dastgah_FK");
                b.Navigation("NoeeMojri_FK");
                b.Navigation("Office_FK");
            });

            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.RolePatternDetails", b =>
            {
                // The role link is optional with no OnDelete, so the database rejects deleting a
                // role still referenced by untracked detail rows. The pattern link is required and
                // cascading.
                b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationRoles", "Roles").WithMany().HasForeignKey("RoleID");
                b.HasOne("AutomationWeb.DataModelLayer.Entities.RolePattern", "RP").WithMany().HasForeignKey("RolePatternID").OnDelete(DeleteBehavior.Cascade).IsRequired();
                b.Navigation("Roles");
                b.Navigation("RP");
            });

            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.SendLetters", b =>
            {
                // A SendLetters row requires its letter and cascades with it. The receiver link is
                // optional.
                b.HasOne("AutomationWeb.DataModelLayer.Entities.Letter", "Letter_FK").WithMany().HasForeignKey("LetterID").OnDelete(DeleteBehavior.Cascade).IsRequired();
                b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", "Users_Reciver").WithMany().HasForeignKey("userId_reciver");
                b.Navigation("Letter_FK");
                b.Navigation("Users_Reciver");
            });

            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.TahieeGhalameh", b =>
            {
                // TahieeGhalameh requires its farm row, Dastgah and job, all cascading. The user
                // link is optional.
                b.HasOne("AutomationWeb.DataModelLayer.Entities.MazareeBankDashtAndAyesh", "MazareeBankDashtAndAyesh_FK").WithMany().HasForeignKey("IDMazraee").OnDelete(DeleteBehavior.Cascade).IsRequired();
                b.HasOne("AutomationWeb.DataModelLayer.Entities.Dastgah", "Dastgah_FK").WithMany().HasForeignKey("IDNameDastgah").OnDelete(DeleteBehavior.Cascade).IsRequired();
                b.HasOne("AutomationWeb.DataModelLayer.Entities.JobsChart", "JobsChart_FK").WithMany().HasForeignKey("JobID").OnDelete(DeleteBehavior.Cascade).IsRequired();
                b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", "ApplicationUsers_FK").WithMany().HasForeignKey("UserID");
                b.Navigation("ApplicationUsers_FK");
                b.Navigation("Dastgah_FK");
                b.Navigation("JobsChart_FK");
                b.Navigation("MazareeBankDashtAndAyesh_FK");
            });

            modelBuilder.Entity("Microsoft.AspNetCore.Identity.IdentityRoleClaim<string>", b =>
            {
                // No navigation name is given, so the relationship has no navigation property on
                // either side. Deleting a role deletes its claims.
                b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationRoles", null).WithMany().HasForeignKey("RoleId").OnDelete(DeleteBehavior.Cascade).IsRequired();
            });

            modelBuilder.Entity("Microsoft.AspNetCore.Identity.IdentityUserClaim<string>", b =>
            {
                // Deleting a user deletes that user's claims.
                b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", null).WithMany().HasForeignKey("UserId").OnDelete(DeleteBehavior.Cascade).IsRequired();
            });

            modelBuilder.Entity("Microsoft.AspNetCore.Identity.IdentityUserLogin<string>", b =>
            {
                // Deleting a user deletes that user's external login links.
                b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", null).WithMany().HasForeignKey("UserId").OnDelete(DeleteBehavior.Cascade).IsRequired();
            });

            modelBuilder.Entity("Microsoft.AspNetCore.Identity.IdentityUserRole<string>", b =>
            {
                // Deleting either a role or a user removes the matching AspNetUserRoles rows, so
                // no membership row can outlive either side.
                b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationRoles", null).WithMany().HasForeignKey("RoleId").OnDelete(DeleteBehavior.Cascade).IsRequired();
                b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", null).WithMany().HasForeignKey("UserId").OnDelete(DeleteBehavior.Cascade).IsRequired();
            });

            modelBuilder.Entity("Microsoft.AspNetCore.Identity.IdentityUserToken<string>", b =>
            {
                // Deleting a user deletes that user's stored tokens.
                b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", null).WithMany().HasForeignKey("UserId").OnDelete(DeleteBehavior.Cascade).IsRequired();
            });
        }
    }
}

/*
 * Renames the table Tbl_EntesabUserToPeymankar to Tbl_EntesabPeymankarToUser on SQL Server, and
 * rebuilds its primary key, two foreign keys and two index names so that each carries the new
 * table name. Down undoes every step. Up and Down follow the same order: drop the foreign keys and
 * the key, rename the table, rename the indexes against the name the table now has, then re-add
 * the key and constraints under matching names. BuildTargetModel describes the whole entity model
 * as it stands after Up: first the columns, keys and indexes of each entity, then every
 * relationship and its delete rule.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using AutomationWeb.DataModelLayer;

namespace AutomationWeb.DataModelLayer.Migrations
{
    [DbContext(typeof(ApplicationDbContex))]
    [Migration("20220815120833_mig32")]
    public partial class mig32 : Migration
    {
        /// <summary>
        /// Moves the schema forward. EF Core runs these operations in the order written, so each
        /// call relies on the one before it. The constraints are dropped while their old names
        /// still exist, and the rename happens once no constraint named after the old table
        /// remains. Everything re-added then uses the new name. Columns, row data and the key
        /// column itself are not changed; only the table, constraint and index names are.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Constraints are dropped by exact name, so this string must match what the database
            // holds. The name contains the old table name, which is why the constraint is removed
            // and recreated instead of kept. This is the IDPeymankar link to Tbl_PeymankarUser.
            migrationBuilder.DropForeignKey(
                name: "FK_Tbl_EntesabUserToPeymankar_Tbl_PeymankarUser_IDPeymankar",
                table: "Tbl_EntesabUserToPeymankar");

            // Together with the previous drop, this removes every foreign key the model gives this
            // table. No other table in the model references this table, so the primary key can go
            // next without removing anything elsewhere first.
            migrationBuilder.DropForeignKey(
                name: "FK_Tbl_EntesabUserToPeymankar_Tbl_Users_UserID",
                table: "Tbl_EntesabUserToPeymankar");

            // From here until AddPrimaryKey the table has no primary key constraint. The key
            // column keeps its identity values throughout, so existing rows stay distinct and the
            // key can be re-added.
            migrationBuilder.DropPrimaryKey(
                name: "PK_Tbl_EntesabUserToPeymankar",
                table: "Tbl_EntesabUserToPeymankar");

            // The rename keeps rows, columns and the identity setting; only the name changes.
            // After this call the old name no longer exists, so every later step in Up must use
            // Tbl_EntesabPeymankarToUser.
            migrationBuilder.RenameTable(
                name: "Tbl_EntesabUserToPeymankar",
                newName: "Tbl_EntesabPeymankarToUser");

            // The table argument is the new name because the table has already been renamed; the
            // old name would no longer resolve. The index on UserID keeps its contents and only
            // takes the IX_<table>_<column> form that EF Core uses for the renamed table.
            migrationBuilder.RenameIndex(
                name: "IX_Tbl_EntesabUserToPeymankar_UserID",
                table: "Tbl_EntesabPeymankarToUser",
                newName: "IX_Tbl_EntesabPeymankarToUser_UserID");

            // The same treatment for the index behind the IDPeymankar foreign key, so that both
            // index names agree with the table name the model now uses.
            migrationBuilder.RenameIndex(
                name: "IX_Tbl_EntesabUserToPeymankar_IDPeymankar",
                table: "Tbl_EntesabPeymankarToUser",
                newName: "IX_Tbl_EntesabPeymankarToUser_IDPeymankar");

            // The key column keeps the name UserEntesabUserToPeymankarID, which matches the key
            // property of EntesabPeymankarToUser in the target model below. Only the constraint
            // name follows the table. Re-adding the key checks existing rows against it.
            migrationBuilder.AddPrimaryKey(
                name: "PK_Tbl_EntesabPeymankarToUser",
                table: "Tbl_EntesabPeymankarToUser",
                column: "UserEntesabUserToPeymankarID");

            // With Cascade, deleting a Tbl_PeymankarUser row also deletes every row here whose
            // IDPeymankar holds its key. IDPeymankar is a non-nullable int, so every row must
            // point at an existing Tbl_PeymankarUser row for this constraint to be added.
            migrationBuilder.AddForeignKey(
                name: "FK_Tbl_EntesabPeymankarToUser_Tbl_PeymankarUser_IDPeymankar",
                table: "Tbl_EntesabPeymankarToUser",
                column: "IDPeymankar",
                principalTable: "Tbl_PeymankarUser",
                principalColumn: "IDPeymankar",
                onDelete: ReferentialAction.Cascade);

            // With Restrict, the database refuses to delete a Tbl_Users row while any row here
            // still names it in UserID. UserID is a nullable nvarchar(450), the same type as
            // Tbl_Users.Id, and rows with a null UserID are not checked. The matching relationship
            // in the target model is optional and sets no delete behaviour.
            migrationBuilder.AddForeignKey(
                name: "FK_Tbl_EntesabPeymankarToUser_Tbl_Users_UserID",
                table: "Tbl_EntesabPeymankarToUser",
                column: "UserID",
                principalTable: "Tbl_Users",
                principalColumn: "Id",
                onDelete: ReferentialAction.Restrict);
        }

        /// <summary>
        /// Rolls the schema back by repeating Up's order with old and new names swapped, so that a
        /// rollback restores every name exactly. Any change made to Up needs the mirror change
        /// here. Otherwise a rollback followed by a reapply leaves constraints under names that
        /// later drops cannot find.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // These must be the names Up created. Dropping a constraint by a name that does not
            // exist makes the rollback fail.
            migrationBuilder.DropForeignKey(
                name: "FK_Tbl_EntesabPeymankarToUser_Tbl_PeymankarUser_IDPeymankar",
                table: "Tbl_EntesabPeymankarToUser");

            // The second constraint Up added, UserID to Tbl_Users. It is removed for the same
            // reason as the first: its name contains the table name that is about to change.
            migrationBuilder.DropForeignKey(
                name: "FK_Tbl_EntesabPeymankarToUser_Tbl_Users_UserID",
                table: "Tbl_EntesabPeymankarToUser");

            // With both foreign keys gone, the key constraint Up created can be dropped. As in Up,
            // no other table in the model depends on this key.
            migrationBuilder.DropPrimaryKey(
                name: "PK_Tbl_EntesabPeymankarToUser",
                table: "Tbl_EntesabPeymankarToUser");

            // After this call the table is known only by its earlier name, and every following
            // step in Down uses that name.
            migrationBuilder.RenameTable(
                name: "Tbl_EntesabPeymankarToUser",
                newName: "Tbl_EntesabUserToPeymankar");

            // As in Up, the table argument is the name the table has at this point, here the
            // restored one.
            migrationBuilder.RenameIndex(
                name: "IX_Tbl_EntesabPeymankarToUser_UserID",
                table: "Tbl_EntesabUserToPeymankar",
                newName: "IX_Tbl_EntesabUserToPeymankar_UserID");

            // Restores the index name behind the IDPeymankar foreign key, so that a later Up finds
            // the index under the name it expects.
            migrationBuilder.RenameIndex(
                name: "IX_Tbl_EntesabPeymankarToUser_IDPeymankar",
                table: "Tbl_EntesabUserToPeymankar",
                newName: "IX_Tbl_EntesabUserToPeymankar_IDPeymankar");

            // Restores the old primary key name on the same column. The column and its identity
            // values are not touched by the round trip.
            migrationBuilder.AddPrimaryKey(
                name: "PK_Tbl_EntesabUserToPeymankar",
                table: "Tbl_EntesabUserToPeymankar",
                column: "UserEntesabUserToPeymankarID");

            // Same delete rule as before the rename: deleting a Tbl_PeymankarUser row cascades to
            // its rows here.
            migrationBuilder.AddForeignKey(
                name: "FK_Tbl_EntesabUserToPeymankar_Tbl_PeymankarUser_IDPeymankar",
                table: "Tbl_EntesabUserToPeymankar",
                column: "IDPeymankar",
                principalTable: "Tbl_PeymankarUser",
                principalColumn: "IDPeymankar",
                onDelete: ReferentialAction.Cascade);

            // Restrict again, so a round trip through Up and Down leaves delete behaviour for
            // users unchanged.
            migrationBuilder.AddForeignKey(
                name: "FK_Tbl_EntesabUserToPeymankar_Tbl_Users_UserID",
                table: "Tbl_EntesabUserToPeymankar",
                column: "UserID",
                principalTable: "Tbl_Users",
                principalColumn: "Id",
                onDelete: ReferentialAction.Restrict);
        }

        /// <summary>
        /// Builds EF Core's description of the whole model as it stands after this migration; it is
        /// read by EF Core and never sent to the database. Entities and navigations are named by
        /// string, so this method compiles whatever later happens to those classes. Editing it
        /// changes no table; only Up and Down do that.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // UseIdentityColumns makes SQL Server IDENTITY the default way to generate integer
            // keys. MaxIdentifierLength 128 is SQL Server's limit on names, and EF Core shortens
            // any constraint or index name it builds that would exceed it. The names spelled out
            // in Up and Down are well below the limit. ProductVersion records the EF Core version
            // the model was built with.
            modelBuilder
                .UseIdentityColumns()
                .HasAnnotation("Relational:MaxIdentifierLength", 128)
                .HasAnnotation("ProductVersion", "5.0.0");

            // Columns of Tbl_Abyari. A C# float maps to SQL real, which keeps about seven
            // significant digits: 16777217 written to such a column comes back as 16777216.
            // Non-nullable value types (int, byte, float, bool, DateTime) become NOT NULL columns.
            // Strings have no IsRequired and so accept null.
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.Abyari", b =>
                {
                    // This is the key pattern used by every int key in this model.
                    // ValueGeneratedOnAdd with UseIdentityColumn means the database assigns
                    // AbyariID on insert, so a new entity leaves it at 0 and EF Core reads the
                    // generated value back after SaveChanges.
                    b.Property<int>("AbyariID").ValueGeneratedOnAdd().HasColumnType("int").UseIdentityColumn();
                    b.Property<string>("AbyariNumber").HasColumnType("nvarchar(max)");
                    // A byte maps to tinyint, so the column holds 0 to 255; the model gives these
                    // codes no further meaning or check.
                    b.Property<byte>("AbyariType").HasColumnType("tinyint");
                    b.Property<float>("Abyaritakmily").HasColumnType("real");
                    b.Property<float>("BaghiMandehAbyari").HasColumnType("real");
                    b.Property<float>("BaghiMandehKodDahi").HasColumnType("real");
                    // These DateTime columns are datetime2 and required. An entity saved without
                    // setting one is written with DateTime.MinValue, which datetime2 can hold,
                    // instead of being rejected.
                    b.Property<DateTime>("CreateDateAmaliyat").HasColumnType("datetime2");
                    b.Property<byte>("DraftType").HasColumnType("tinyint");
                    b.Property<float>("EmrozAbyari").HasColumnType("real");
                    b.Property<float>("EmrozCod").HasColumnType("real");
                    b.Property<DateTime>("EndDateAmaliyat").HasColumnType("datetime2");
                    // IDMazraee holds the key of Tbl_MazareeBankDashtAndAyesh
                    // (IDMazareeKshtShodeh), not that of Tbl_MazraeeAsli. The relationship
                    // declared near the end of this method names no principal key, so it targets
                    // that principal's primary key.
                    b.Property<int>("IDMazraee").HasColumnType("int");
                    // No relationship is configured anywhere in this model for IDMonyGharadad,
                    // IDOpration, IDPeymankar or MainLetterID. The database therefore checks none
                    // of them against another table, and no delete cascades through them.
                    b.Property<int>("IDMonyGharadad").HasColumnType("int");
                    b.Property<int>("IDOpration").HasColumnType("int");
                    b.Property<int>("IDPeymankar").HasColumnType("int");
                    b.Property<bool>("IsInDraft").HasColumnType("bit");
                    b.Property<float>("JarimehAbyari").HasColumnType("real");
                    b.Property<float>("JarimehCood").HasColumnType("real");
                    b.Property<int>("JobID").HasColumnType("int");
                    b.Property<float>("KodTakmili").HasColumnType("real");
                    b.Property<int>("MainLetterID").HasColumnType("int");
                    b.Property<int>("MizanKoddahi").HasColumnType("int");
                    b.Property<string>("Month").HasColumnType("nvarchar(max)");
                    b.Property<string>("NobatKodDahi").HasColumnType("nvarchar(max)");
                    b.Property<string>("OfficeName").HasColumnType("nvarchar(max)");
                    b.Property<float>("RandAbyari").HasColumnType("real");
                    b.Property<float>("RandTakmilyAbyari").HasColumnType("real");
                    b.Property<float>("RandTakmilyKodDahi").HasColumnType("real");
                    b.Property<float>("RandkodDahi").HasColumnType("real");
                    b.Property<byte>("SendModiriyat").HasColumnType("tinyint");
                    // SendSanadDate is text here, unlike the datetime2 columns. The database
                    // compares and sorts such values as strings, not as points in time.
                    b.Property<string>("SendSanadDate").HasColumnType("nvarchar(max)");
                    b.Property<DateTime>("StartDateAmaliyat").HasColumnType("datetime2");
                    b.Property<float>("TaEmrozAbyari").HasColumnType("real");
                    b.Property<float>("TaEmrozCodDahi").HasColumnType("real");
                    b.Property<float>("TarmimSarfaroo").HasColumnType("real");
                    // UserID is nvarchar(450) rather than max so that it matches Tbl_Users.Id and
                    // can take an index; SQL Server cannot use an nvarchar(max) column as an index
                    // key.
                    b.Property<string>("UserID").HasColumnType("nvarchar(450)");
                    b.Property<float>("VajinAlafHarz").HasColumnType("real");
                    b.Property<string>("Year").HasColumnType("nvarchar(max)");

                    // There is one index for each foreign key column: IDMazraee, JobID and UserID.
                    // The relationship blocks later in this method are what turn these columns
                    // into constraints.
                    b.HasKey("AbyariID");
                    b.HasIndex("IDMazraee");
                    b.HasIndex("JobID");
                    b.HasIndex("UserID");
                    b.ToTable("Tbl_Abyari");
                });

            // Each Tbl_AbyariReferal row belongs to one Tbl_Abyari row through AbyariID. It names
            // up to three users through RecieveReferUserID, ReferUserID and mainUserID, each a
            // separate optional relationship to Tbl_Users.
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.AbyariReferal", b =>
                {
                    b.Property<int>("ReferralAbyariID").ValueGeneratedOnAdd().HasColumnType("int").UseIdentityColumn();
                    b.Property<int>("AbyariID").HasColumnType("int");
                    b.Property<string>("Description").HasColumnType("nvarchar(max)");
                    // There are three independent tinyint read flags, one each for receiver,
                    // sender and signature, each 0 to 255. The database does not tie them to one
                    // another.
                    b.Property<byte>("ReadTypeRecive").HasColumnType("tinyint");
                    b.Property<byte>("ReadTypeSender").HasColumnType("tinyint");
                    b.Property<byte>("ReadTypeSignature").HasColumnType("tinyint");
                    b.Property<string>("RecieveReferUserID").HasColumnType("nvarchar(450)");
                    // ReciveJobID and SenderJobID are nvarchar(max) text with no index and no
                    // relationship. The int JobID columns elsewhere, by contrast, are foreign keys
                    // to Tbl_Jobs.
                    b.Property<string>("ReciveJobID").HasColumnType("nvarchar(max)");
                    b.Property<DateTime>("ReferDate").HasColumnType("datetime2");
                    b.Property<string>("ReferUserID").HasColumnType("nvarchar(450)");
                    b.Property<string>("SenderJobID").HasColumnType("nvarchar(max)");
                    // The two signature user columns are also plain text with no link to
                    // Tbl_Users, so they are not checked against existing users.
                    b.Property<string>("UserReciveSignaturID").HasColumnType("nvarchar(max)");
                    b.Property<string>("UserSenderSignaturID").HasColumnType("nvarchar(max)");
                    b.Property<string>("mainUserID").HasColumnType("nvarchar(450)");

                    b.HasKey("ReferralAbyariID");
                    b.HasIndex("AbyariID");
                    b.HasIndex("RecieveReferUserID");
                    b.HasIndex("ReferUserID");
                    b.HasIndex("mainUserID");
                    b.ToTable("Tbl_AbyariReferal");
                });

            // Only the receiver column userId_reciver is nvarchar(450), indexed and tied to
            // Tbl_Users. userId_sender is nvarchar(max) text with no constraint.
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.AbyariSend", b =>
                {
                    b.Property<int>("SentAbyariID").ValueGeneratedOnAdd().HasColumnType("int").UseIdentityColumn();
                    b.Property<int>("AbyariID").HasColumnType("int");
                    b.Property<bool>("ReadType").HasColumnType("bit");
                    b.Property<DateTime>("SentAbyariDate").HasColumnType("datetime2");
                    b.Property<string>("userId_reciver").HasColumnType("nvarchar(450)");
                    b.Property<string>("userId_sender").HasColumnType("nvarchar(max)");

                    b.HasKey("SentAbyariID");
                    b.HasIndex("AbyariID");
                    b.HasIndex("userId_reciver");
                    b.ToTable("Tbl_AbyariSend");
                });

            // Unlike Tbl_Abyari, the numeric columns here use C# double, which SQL Server calls
            // float and which keeps about 15 to 16 significant digits. A value such as 16777217 is
            // kept exactly here but not in a real column.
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
                    // DateAz, DateTa and the DateSend columns are text. DateCreate is the only
                    // datetime2 column here, so it is the only date the database types and
                    // requires.
                    b.Property<string>("DateAz").HasColumnType("nvarchar(max)");
                    b.Property<DateTime>("DateCreate").HasColumnType("datetime2");
                    b.Property<string>("DateSendMaili").HasColumnType("nvarchar(max)");
                    b.Property<string>("DateSendMoavenKeshavarzi").HasColumnType("nvarchar(max)");
                    b.Property<string>("DateSendMoavenat").HasColumnType("nvarchar(max)");
                    b.Property<string>("DateSendModiratStatus").HasColumnType("nvarchar(max)");
                    b.Property<string>("DateTa").HasColumnType("nvarchar(max)");
                    b.Property<string>("Description").HasColumnType("nvarchar(max)");
                    b.Property<byte>("DraftType").HasColumnType("tinyint");
                    // IDCodeHazine and IDPeymankar have no relationship in this model, so the
                    // database does not check their values against any table.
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
                    // The four Send flags are tinyint (0 to 255). Each is stored separately from
                    // the text DateSend columns, and the database does not keep a flag and its
                    // date in step.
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

                    // AbyariID and UserID are indexed because they are foreign keys. No index or
                    // constraint makes AbyariID unique, so one Tbl_Abyari row can have many status
                    // rows.
                    b.HasKey("IDStatusAbyari");
                    b.HasIndex("AbyariID");
                    b.HasIndex("UserID");
                    b.ToTable("Tbl_AbyariStatus");
                });

            // Same layout as Tbl_AbyariReferal, but the parent is an AbyariStatus row reached
            // through AbyariStatusID. The key keeps the name ReferralAbyariID, yet each table has
            // its own identity sequence, so equal key values in the two tables are unrelated rows.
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

            // This mirrors Tbl_AbyariSend with AbyariStatus as the parent. As there, only the
            // receiver is a checked, indexed link to Tbl_Users, and the sender is free text.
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

            // Each row requires one Tbl_Office and one Tbl_Opertion row. IDMazraee has no
            // relationship here, and YearAbyari and MonthAbyari are text kept beside the datetime2
            // StartAbyari and EndAbyari.
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.AbyariZamanbandi", b =>
                {
                    b.Property<int>("IDAbyariZamanbandi").ValueGeneratedOnAdd().HasColumnType("int").UseIdentityColumn();
                    b.Property<DateTime>("CreatDate").HasColumnType("datetime2");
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

            // AdminStrativeFormTypeLetter is a non-nullable bit, so it is either 0 or 1. UserID is
            // an optional link to Tbl_Users.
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

            // This is the ASP.NET Core Identity role table, stored as Tbl_Roles, with the extra
            // columns Desc and RoleLevel. The string Id has no value generation in this model, so
            // the application must supply it before insert.
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.ApplicationRoles", b =>
                {
                    b.Property<string>("Id").HasColumnType("nvarchar(450)");
                    // As a concurrency token, ConcurrencyStamp's original value is added to the
                    // WHERE clause of updates and deletes. If another writer changed it first, no
                    // row matches and SaveChanges throws DbUpdateConcurrencyException.
                    b.Property<string>("ConcurrencyStamp").IsConcurrencyToken().HasColumnType("nvarchar(max)");
                    b.Property<string>("Desc").HasColumnType("nvarchar(max)");
                    b.Property<string>("Name").HasMaxLength(256).HasColumnType("nvarchar(256)");
                    b.Property<string>("NormalizedName").HasMaxLength(256).HasColumnType("nvarchar(256)");
                    b.Property<string>("RoleLevel").HasColumnType("nvarchar(max)");

                    b.HasKey("Id");
                    // The unique index is filtered to rows where NormalizedName is not null. Two
                    // roles with the normalized name X are refused, while two roles with a null
                    // name are both accepted.
                    b.HasIndex("NormalizedName").IsUnique().HasDatabaseName("RoleNameIndex").HasFilter("[NormalizedName] IS NOT NULL");
                    b.ToTable("Tbl_Roles");
                });

            // The Identity user table, stored as Tbl_Users and extended with profile columns. Its
            // Id, nvarchar(450), is the target of every user foreign key in this model, which is
            // why all of those columns share that length.
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", b =>
                {
                    b.Property<string>("Id").HasColumnType("nvarchar(450)");
                    b.Property<int>("AccessFailedCount").HasColumnType("int");
                    // Activity, Gender and IsAdmin are bytes, not bools, so each can hold 0 to
                    // 255; the model attaches no meaning to particular values.
                    b.Property<byte>("Activity").HasColumnType("tinyint");
                    b.Property<string>("Address").HasColumnType("nvarchar(max)");
                    // BrithDayDate is text, while CreateDate is a required datetime2.
                    b.Property<string>("BrithDayDate").HasColumnType("nvarchar(max)");
                    b.Property<string>("ConcurrencyStamp").IsConcurrencyToken().HasColumnType("nvarchar(max)");
                    b.Property<DateTime>("CreateDate").HasColumnType("datetime2");
                    b.Property<string>("Email").HasMaxLength(256).HasColumnType("nvarchar(256)");
                    b.Property<bool>("EmailConfirmed").HasColumnType("bit");
                    b.Property<byte>("Gender").HasColumnType("tinyint");
                    b.Property<string>("ImagePath").HasColumnType("nvarchar(max)");
                    b.Property<byte>("IsAdmin").HasColumnType("tinyint");
                    b.Property<bool>("LockoutEnabled").HasColumnType("bit");
                    // LockoutEnd is nullable. For Identity, null means no lockout, and a value
                    // later than now blocks sign-in until it passes, provided LockoutEnabled is
                    // true.
                    b.Property<DateTimeOffset?>("LockoutEnd").HasColumnType("datetimeoffset");
                    b.Property<string>("NormalizedEmail").HasMaxLength(256).HasColumnType("nvarchar(256)");
                    b.Property<string>("NormalizedUserName").HasMaxLength(256).HasColumnType("nvarchar(256)");
                    b.Property<string>("PasswordHash").HasColumnType("nvarchar(max)");
                    b.Property<string>("PersonelCode").HasColumnType("nvarchar(max)");
                    b.Property<string>("PhoneNumber").HasColumnType("nvarchar(max)");
                    b.Property<bool>("PhoneNumberConfirmed").HasColumnType("bit");
                    b.Property<string>("SecurityStamp").HasColumnType("nvarchar(max)");
                    b.Property<string>("SignatursePath").HasColumnType("nvarchar(max)");
                    b.Property<bool>("TwoFactorEnabled").HasColumnType("bit");
                    b.Property<string>("UserFamily").HasColumnType("nvarchar(max)");
                    b.Property<string>("UserFirstName").HasColumnType("nvarchar(max)");
                    b.Property<string>("UserName").HasMaxLength(256).HasColumnType("nvarchar(256)");

                    b.HasKey("Id");
                    // EmailIndex is not unique, so the database lets two users share a normalized
                    // e-mail. User names, by contrast, are kept unique by the filtered
                    // UserNameIndex.
                    b.HasIndex("NormalizedEmail").HasDatabaseName("EmailIndex");
                    b.HasIndex("NormalizedUserName").IsUnique().HasDatabaseName("UserNameIndex").HasFilter("[NormalizedUserName] IS NOT NULL");
                    b.ToTable("Tbl_Users");
                });

            // Tbl_ControlProjeh needs one Tbl_Office and one Tbl_Opertion row, both with cascading
            // deletes, and can link to a user. CountDayProjeh is stored as given; the database
            // does not derive it from the start and end dates.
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

            // Child rows of Tbl_ControlProjeh through IDProjeh, so deleting a project row deletes
            // its rows here. HajmAnjamShodeh is real and has the single-precision limit described
            // for Tbl_Abyari.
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

            // A lookup table with no foreign keys of its own. Tbl_Kesht, Tbl_PeymankarUser and
            // Tbl_TahieeGhalameh reference its key with cascading deletes, so removing one Dastgah
            // row removes their dependent rows too.
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.Dastgah", b =>
                {
                    b.Property<int>("IDNameDastgah").ValueGeneratedOnAdd().HasColumnType("int").UseIdentityColumn();
                    b.Property<string>("CodeDastgah").HasColumnType("nvarchar(max)");
                    b.Property<string>("NameDastgah").HasColumnType("nvarchar(max)");
                    b.Property<string>("YearSabtDastgah").HasColumnType("nvarchar(max)");

                    b.HasKey("IDNameDastgah");
                    b.ToTable("Tbl_Dastgah");
                });

            // Maps to Tbl_EntesabJobs. Each row ties one optional user to one required Tbl_Jobs
            // row, with start and end dates and a bit status. Only the identity key is unique, so
            // the same user and job can appear in several rows.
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

            // Tbl_EntesabPeymankar is a separate table from the one renamed in Up and is left
            // untouched. It links a Tbl_PeymankarUser row to a Tbl_Opertion row, and both links
            // cascade.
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

            // The renamed table as the model sees it after Up. ToTable gives the new name, while
            // the key property keeps the name UserEntesabUserToPeymankarID, the column that Up
            // re-keys. This block and the names used in Up must stay in agreement.
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.EntesabPeymankarToUser", b =>
                {
                    b.Property<int>("UserEntesabUserToPeymankarID").ValueGeneratedOnAdd().HasColumnType("int").UseIdentityColumn();
                    b.Property<DateTime>("EndEntesabDate").HasColumnType("datetime2");
                    b.Property<int>("IDPeymankar").HasColumnType("int");
                    b.Property<DateTime>("StartEntesabDate").HasColumnType("datetime2");
                    b.Property<bool>("StstusEntesab").HasColumnType("bit");
                    b.Property<string>("UserID").HasColumnType("nvarchar(450)");

                    b.HasKey("UserEntesabUserToPeymankarID");
                    // EF Core's default index names for this table are
                    // IX_Tbl_EntesabPeymankarToUser_IDPeymankar and
                    // IX_Tbl_EntesabPeymankarToUser_UserID, exactly the names Up gives the two
                    // existing indexes.
                    b.HasIndex("IDPeymankar");
                    b.HasIndex("UserID");
                    b.ToTable("Tbl_EntesabPeymankarToUser");
                });

            // Each row requires one Tbl_PeymankarUser, one Tbl_Vahed and one Tbl_Opertion row, all
            // with cascading deletes. HajmGharadad and MonyGheymatVahed are text, so the database
            // stores any string and any arithmetic on them needs parsing first.
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.GheymatGharadadHajmOperation", b =>
                {
                    b.Property<int>("IDMonyGharadad").ValueGeneratedOnAdd().HasColumnType("int").UseIdentityColumn();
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

            // Each row requires a Tbl_Office row through OfficeID, and deleting that office
            // deletes these rows.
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

            // Tbl_Jobs has no foreign keys. JobsChartLevel is a plain int, and the database links
            // no job row to another.
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.JobsChart", b =>
                {
                    b.Property<int>("jobsChartID").ValueGeneratedOnAdd().HasColumnType("int").UseIdentityColumn();
                    b.Property<string>("JobsChartDescrition").HasColumnType("nvarchar(max)");
                    b.Property<int>("JobsChartLevel").HasColumnType("int");
                    b.Property<string>("JobsChartName").HasColumnType("nvarchar(max)");

                    b.HasKey("jobsChartID");
                    b.ToTable("Tbl_Jobs");
                });

            // The widest table in the model. Most counters and areas come in pairs with an Emroz
            // and a TaEmroz form, and the database stores each independently without deriving one
            // from the other. The Sum columns are likewise stored values, not computed columns.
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
                    // CreateDate, Manth and Year are text. SendSanadDate here is a required
                    // datetime2, whereas Tbl_Abyari stores a column of the same name as text.
                    b.Property<string>("CreateDate").HasColumnType("nvarchar(max)");
                    b.Property<byte>("DraftType").HasColumnType("tinyint");
                    b.Property<float>("EjareeBahaTraktor").HasColumnType("real");
                    b.Property<float>("HamlTraileAzMazraeeTaheeGhalamehBeMazraeeKeshtBaTraktor").HasColumnType("real");
                    b.Property<float>("HamlTreiliDaronMazraeeKeshtBatraktor").HasColumnType("real");
                    b.Property<float>("HektarKeshtShodehEmroz").HasColumnType("real");
                    b.Property<float>("HektarKeshtShodehEmrozMashini").HasColumnType("real");
                    b.Property<float>("HektarKeshtShodehTaEmroz").HasColumnType("real");
                    b.Property<float>("HektarKeshtShodehTaEmrozMashini").HasColumnType("real");
                    // IDCodeDastgah is the foreign key to Tbl_Dastgah's key IDNameDastgah. In
                    // Tbl_PeymankarUser and Tbl_TahieeGhalameh the matching column is named
                    // IDNameDastgah.
                    b.Property<int>("IDCodeDastgah").HasColumnType("int");
                    b.Property<int>("IDMazraee").HasColumnType("int");
                    // IDMonyGharadad, NumberMazraeeTaheeGhalameh, OperitionID,
                    // PeymankarIDKeshtDasti and PeymankarNameTaheeGhalameh are ints with no
                    // relationship in this model, so none of them is checked against another
                    // table.
                    b.Property<int>("IDMonyGharadad").HasColumnType("int");
                    b.Property<int>("JobID").HasColumnType("int");
                    b.Property<string>("Manth").HasColumnType("nvarchar(max)");
                    b.Property<string>("NameVahedEjareeBahaTraktor").HasColumnType("nvarchar(max)");
                    b.Property<string>("NameVahedHamlTraileAzMazraeeTaheeGhalamehBeMazraeeKeshtBaTraktor").HasColumnType("nvarchar(max)");
                    b.Property<string>("NameVahedHamlTreiliDaronMazraeeKeshtBatraktor").HasColumnType("nvarchar(max)");
                    b.Property<string>("NameVahedPaksaziTreili").HasColumnType("nvarchar(max)");
                    b.Property<int>("NumberMazraeeTaheeGhalameh").HasColumnType("int");
                    b.Property<int>("OperitionID").HasColumnType("int");
                    b.Property<float>("Padash").HasColumnType("real");
                    b.Property<float>("PaksaziTreili").HasColumnType("real");
                    b.Property<int>("PeymankarIDKeshtDasti").HasColumnType("int");
                    b.Property<int>("PeymankarNameTaheeGhalameh").HasColumnType("int");
                    b.Property<byte>("SendModiriyat").HasColumnType("tinyint");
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

            // ReplyDate is the only nullable DateTime in the model, so a letter can be stored
            // without it; LetterCreateDate is required. MainLetterID has no relationship, so the
            // database does not check that it names an existing letter.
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
                    b.Property<DateTime?>("ReplyDate").HasColumnType("datetime2");
                    b.Property<bool>("ReplyStatus").HasColumnType("bit");
                    b.Property<string>("UserID").HasColumnType("nvarchar(450)");

                    b.HasKey("LetterID");
                    b.HasIndex("UserID");
                    b.ToTable("Tbl_Letter");
                });

            // LetterID is required and cascades, so deleting a Tbl_Letter row deletes its referral
            // rows. The three user columns are optional links to Tbl_Users. ReadType is a tinyint
            // here but a bit in Tbl_LetterSend.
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

            // Its key IDMazareeKshtShodeh is what Tbl_Abyari, Tbl_Kesht and Tbl_TahieeGhalameh
            // store in their IDMazraee columns, and what Tbl_MazareeManage stores in
            // IDMazareeKshtShodeh. The IDMazraee column of this table, by contrast, points to
            // Tbl_MazraeeAsli.
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.MazareeBankDashtAndAyesh", b =>
                {
                    b.Property<int>("IDMazareeKshtShodeh").ValueGeneratedOnAdd().HasColumnType("int").UseIdentityColumn();
                    b.Property<string>("DateCreate").HasColumnType("nvarchar(max)");
                    b.Property<string>("DateEndAyesh").HasColumnType("nvarchar(max)");
                    b.Property<string>("DateEndKesht").HasColumnType("nvarchar(max)");
                    b.Property<string>("DateJalasehAyesh").HasColumnType("nvarchar(max)");
                    b.Property<string>("DateStartAyesh").HasColumnType("nvarchar(max)");
                    b.Property<string>("DateStartKesht").HasColumnType("nvarchar(max)");
                    b.Property<float>("HektarAsli").HasColumnType("real");
                    b.Property<float>("HektarKeshtShodeh").HasColumnType("real");
                    b.Property<int>("IDMazraee").HasColumnType("int");
                    b.Property<int>("IDSen").HasColumnType("int");
                    // IDStatusCurrent is a required link to Tbl_MazraeeStatus.
                    // IDStatusCurrentGhabl is text with no relationship, so it is not checked
                    // against the status table.
                    b.Property<int>("IDStatusCurrent").HasColumnType("int");
                    b.Property<string>("IDStatusCurrentGhabl").HasColumnType("nvarchar(max)");
                    b.Property<int>("IDVariteh").HasColumnType("int");
                    b.Property<string>("IPS").HasColumnType("nvarchar(max)");
                    b.Property<string>("MazareeDesc").HasColumnType("nvarchar(max)");
                    b.Property<int>("MazareeLevel").HasColumnType("int");
                    b.Property<string>("NameBloke").HasColumnType("nvarchar(max)");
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

            // NumberMazraee, MazareeDesc and MazareeLevel also exist on
            // Tbl_MazareeBankDashtAndAyesh. The database keeps the two copies separately and does
            // not synchronise them.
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

            // The top of a cascade chain. Each row requires a Tbl_Office row through IDOffice, and
            // deleting that office cascades here, then to Tbl_MazareeBankDashtAndAyesh and on to
            // everything that depends on it.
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

            // Each row links an optional user to a required Tbl_MazareeManage row with start and
            // end dates and a bit status. Deleting the Tbl_MazareeManage row deletes the link
            // rows.
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.MazraeeManageEntesab", b =>
                {
                    b.Property<int>("UserEntesabMazraeeID").ValueGeneratedOnAdd().HasColumnType("int").UseIdentityColumn();
                    b.Property<DateTime>("EndEntesabMazareeManageDate").HasColumnType("datetime2");
                    b.Property<int>("IDMazraeeManage").HasColumnType("int");
                    b.Property<DateTime>("StartEntesabMazareeManageDate").HasColumnType("datetime2");
                    b.Property<bool>("StstusEntesabMazareeManage").HasColumnType("bit");
                    b.Property<string>("UserID").HasColumnType("nvarchar(450)");

                    b.HasKey("UserEntesabMazraeeID");
                    b.HasIndex("IDMazraeeManage");
                    b.HasIndex("UserID");
                    b.ToTable("Tbl_MazraeeManageEntesab");
                });

            // A lookup with a single text column. It is required by Tbl_MazareeBankDashtAndAyesh
            // through IDStatusCurrent with a cascading delete.
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.MazraeeStatus", b =>
                {
                    b.Property<int>("IDStatusMazaree").ValueGeneratedOnAdd().HasColumnType("int").UseIdentityColumn();
                    b.Property<string>("Status").HasColumnType("nvarchar(max)");

                    b.HasKey("IDStatusMazaree");
                    b.ToTable("Tbl_MazraeeStatus");
                });

            // Unlike the other tables, this one is mapped to the name NoeeMojri without the Tbl_
            // prefix, so SQL written by hand must use that exact name.
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.NoeeMojri", b =>
                {
                    b.Property<int>("IDNoeeMojri").ValueGeneratedOnAdd().HasColumnType("int").UseIdentityColumn();
                    b.Property<string>("NameNoeeMojri").HasColumnType("nvarchar(max)");

                    b.HasKey("IDNoeeMojri");
                    b.ToTable("NoeeMojri");
                });

            // Tbl_Office is the required, cascading parent of Tbl_AbyariZamanbandi,
            // Tbl_ControlProjeh, Tbl_HazineFarayand, Tbl_MazraeeAsli and Tbl_PeymankarUser.
            // Deleting one office row can therefore remove rows across much of the model.
            // TahieeGhalameh.OfficeID is not linked to it.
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

            // Tbl_Opertion is the required, cascading parent of Tbl_AbyariZamanbandi,
            // Tbl_ControlProjeh, Tbl_EntesabPeymankar and Tbl_GheymatGharadadHajmOperation.
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.Operation", b =>
                {
                    b.Property<int>("OpertionChartID").ValueGeneratedOnAdd().HasColumnType("int").UseIdentityColumn();
                    b.Property<string>("OpertionChartDescrition").HasColumnType("nvarchar(max)");
                    b.Property<int>("OpertionChartLevel").HasColumnType("int");
                    b.Property<string>("OpertionChartName").HasColumnType("nvarchar(max)");

                    b.HasKey("OpertionChartID");
                    b.ToTable("Tbl_Opertion");
                });

            // Child rows of Tbl_TahieeGhalameh through GalamehID. CountGroup, CountKargar and
            // CountSarKargar are separate ints, and the database keeps no total.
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

            // The same layout as the previous entity, with Tbl_Kesht as parent through KeshtID.
            // Deleting a Kesht row deletes these rows.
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

            // Each row requires one Tbl_Dastgah, one NoeeMojri and one Tbl_Office row. Deleting
            // any of those deletes this row and, by cascade, its Tbl_EntesabPeymankar,
            // Tbl_EntesabPeymankarToUser and Tbl_GheymatGharadadHajmOperation rows. DateGharardad,
            // StartGharardad, EndGharardad and MonyGharardad are text.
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

            // A stand-alone table with no relationships; ReportLevel is a plain int.
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.Report", b =>
                {
                    b.Property<int>("ReportID").ValueGeneratedOnAdd().HasColumnType("int").UseIdentityColumn();
                    b.Property<string>("ReportDesc").HasColumnType("nvarchar(max)");
                    b.Property<int>("ReportLevel").HasColumnType("int");
                    b.Property<string>("ReportName").HasColumnType("nvarchar(max)");

                    b.HasKey("ReportID");
                    b.ToTable("Tbl_Report");
                });

            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.RolePattern", b =>
                {
                    b.Property<int>("RolePatternID").ValueGeneratedOnAdd().HasColumnType("int").UseIdentityColumn();
                    b.Property<string>("RolePatternDesc").HasColumnType("nvarchar(max)");
                    b.Property<string>("RolePatternName").HasColumnType("nvarchar(max)");

                    b.HasKey("RolePatternID");
                    b.ToTable("Tbl_RolePattern");
                });

            // Pairs a required Tbl_RolePattern row with an optional Tbl_Roles row. Only the
            // identity key is unique, so the same pattern and role can be stored in several rows.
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

            // Maps to Tbl_LetterSend. The required LetterID cascades from Tbl_Letter. Only
            // userId_reciver is linked to Tbl_Users, and userId_sender is unchecked text.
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

            // Only IDMazraee, IDNameDastgah, JobID and UserID are constrained here.
            // IDMonyGharadad, IDPeymankar, MahalErsal, OfficeID and OperitionID are ints with no
            // relationship. DateSendModiriyat and SendSanadDate are required datetime2, and
            // CreateDate is text.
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
                    b.Property<string>("DarsadOft").HasColumnType("nvarchar(max)");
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

            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.Vahed", b =>
                {
                    b.Property<int>("IDVahed").ValueGeneratedOnAdd().HasColumnType("int").UseIdentityColumn();
                    b.Property<string>("NameVahed").HasColumnType("nvarchar(max)");

                    b.HasKey("IDVahed");
                    b.ToTable("Tbl_Vahed");
                });

            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.Variteh", b =>
                {
                    b.Property<int>("IDVariteh").ValueGeneratedOnAdd().HasColumnType("int").UseIdentityColumn();
                    b.Property<string>("NoeeVarite").HasColumnType("nvarchar(max)");

                    b.HasKey("IDVariteh");
                    b.ToTable("Tbl_Variteh");
                });

            // A stand-alone log table with no relationships. LogUserNameIn is plain text, so log
            // rows are not checked against Tbl_Users and stay when a user row is deleted.
            // LogDateClouckIn is text as well.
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

            // Identity's role claims keep the AspNetRoleClaims name while roles live in Tbl_Roles.
            // RoleId is required and indexed for the cascading link to Tbl_Roles.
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

            // The composite key (LoginProvider, ProviderKey) means one external login can belong
            // to only one user. UserId gets its own index because it is not the key's first
            // column.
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

            // The composite key (UserId, RoleId) refuses a second assignment of the same role to
            // the same user. The key already starts with UserId, so only RoleId needs an extra
            // index.
            modelBuilder.Entity("Microsoft.AspNetCore.Identity.IdentityUserRole<string>", b =>
                {
                    b.Property<string>("UserId").HasColumnType("nvarchar(450)");
                    b.Property<string>("RoleId").HasColumnType("nvarchar(450)");

                    b.HasKey("UserId", "RoleId");
                    b.HasIndex("RoleId");
                    b.ToTable("AspNetUserRoles");
                });

            // The key (UserId, LoginProvider, Name) allows one stored token per name and provider
            // for each user. It begins with UserId, so no separate index is declared for it.
            modelBuilder.Entity("Microsoft.AspNetCore.Identity.IdentityUserToken<string>", b =>
                {
                    b.Property<string>("UserId").HasColumnType("nvarchar(450)");
                    b.Property<string>("LoginProvider").HasColumnType("nvarchar(450)");
                    b.Property<string>("Name").HasColumnType("nvarchar(450)");
                    b.Property<string>("Value").HasColumnType("nvarchar(max)");

                    b.HasKey("UserId", "LoginProvider", "Name");
                    b.ToTable("AspNetUserTokens");
                });

            // Relationships follow, declared per dependent entity. WithMany() with no argument
            // means the principal has no collection pointing back. With no HasPrincipalKey, the
            // foreign key targets the principal's primary key. IsRequired with Cascade makes the
            // column NOT NULL and deletes dependents together with the principal.
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.Abyari", b =>
                {
                    // IDMazraee here targets Tbl_MazareeBankDashtAndAyesh. A delete traced through
                    // the chain: removing one Tbl_MazraeeAsli row deletes its
                    // Tbl_MazareeBankDashtAndAyesh rows, then their Tbl_Abyari rows, then those
                    // rows' referral, send and status rows, and finally the statuses' own referral
                    // and send rows.
                    b.HasOne("AutomationWeb.DataModelLayer.Entities.MazareeBankDashtAndAyesh", "MazareeBankDashtAndAyeshFK").WithMany().HasForeignKey("IDMazraee").OnDelete(DeleteBehavior.Cascade).IsRequired();
                    b.HasOne("AutomationWeb.DataModelLayer.Entities.JobsChart", "JobsChartFK").WithMany().HasForeignKey("JobID").OnDelete(DeleteBehavior.Cascade).IsRequired();
                    // This user link is optional and sets no OnDelete. EF Core nulls UserID on
                    // tracked dependents when the user is deleted through the context, but the
                    // database refuses the delete while untracked rows still reference that user.
                    b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", "UsersFK").WithMany().HasForeignKey("UserID");

                    // Navigation registers each named navigation so that EF Core maps it to the
                    // entity class property with that name; the strings must match the property
                    // names.
                    b.Navigation("JobsChartFK");
                    b.Navigation("MazareeBankDashtAndAyeshFK");
                    b.Navigation("UsersFK");
                });

            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.AbyariReferal", b =>
                {
                    // Three links from one table to Tbl_Users are kept apart only by their
                    // distinct navigation names and foreign key columns. Only the Abyari link
                    // cascades.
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
                    // Deleting a Tbl_Abyari row deletes its send rows. The receiver link is
                    // optional and does not cascade.
                    b.HasOne("AutomationWeb.DataModelLayer.Entities.Abyari", "Abyari_FK").WithMany().HasForeignKey("AbyariID").OnDelete(DeleteBehavior.Cascade).IsRequired();
                    b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", "Users_Reciver").WithMany().HasForeignKey("userId_reciver");

                    b.Navigation("Abyari_FK");
                    b.Navigation("Users_Reciver");
                });

            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.AbyariStatus", b =>
                {
                    // AbyariID is required and cascades, so every status row needs an existing
                    // Tbl_Abyari row and is deleted with it.
                    b.HasOne("AutomationWeb.DataModelLayer.Entities.Abyari", "AbyariFK").WithMany().HasForeignKey("AbyariID").OnDelete(DeleteBehavior.Cascade).IsRequired();
                    b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", "UsersFK").WithMany().HasForeignKey("UserID");

                    b.Navigation("AbyariFK");
                    b.Navigation("UsersFK");
                });

            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.AbyariStatusReferal", b =>
                {
                    // The referral rows for a status follow the status by cascade. The three user
                    // links behave like those of Tbl_AbyariReferal.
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
                    // Deleting a status row deletes its send rows, which are the last step of the
                    // Tbl_Abyari delete chain.
                    b.HasOne("AutomationWeb.DataModelLayer.Entities.AbyariStatus", "AbyariStatus_FK").WithMany().HasForeignKey("AbyariStatusID").OnDelete(DeleteBehavior.Cascade).IsRequired();
                    b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", "Users_Reciver").WithMany().HasForeignKey("userId_reciver");

                    b.Navigation("AbyariStatus_FK");
                    b.Navigation("Users_Reciver");
                });

            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.AbyariZamanbandi", b =>
                {
                    // Both parents are required and cascade, so deleting either an office or an
                    // operation row deletes these rows.
                    b.HasOne("AutomationWeb.DataModelLayer.Entities.Office", "OfficeFK").WithMany().HasForeignKey("OfficeChartID").OnDelete(DeleteBehavior.Cascade).IsRequired();
                    b.HasOne("AutomationWeb.DataModelLayer.Entities.Operation", "OperationFK").WithMany().HasForeignKey("OpertionChartID").OnDelete(DeleteBehavior.Cascade).IsRequired();

                    b.Navigation("OfficeFK");
                    b.Navigation("OperationFK");
                });

            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.AdminStrativeFormLetter", b =>
                {
                    // This is the only link on this entity, and it is optional, so a form letter
                    // can exist without a user.
                    b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", "User").WithMany().HasForeignKey("UserID");

                    b.Navigation("User");
                });

            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.ControlProjeh", b =>
                {
                    // These are the same two cascading parents as Tbl_AbyariZamanbandi. A deleted
                    // office or operation removes the project rows and, through the next entity,
                    // their recorded rows.
                    b.HasOne("AutomationWeb.DataModelLayer.Entities.Office", "Offices").WithMany().HasForeignKey("OfficeChartID").OnDelete(DeleteBehavior.Cascade).IsRequired();
                    b.HasOne("AutomationWeb.DataModelLayer.Entities.Operation", "Operations").WithMany().HasForeignKey("OpertionChartID").OnDelete(DeleteBehavior.Cascade).IsRequired();
                    b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", "ApplicationUsers_Fk").WithMany().HasForeignKey("UserID");

                    b.Navigation("ApplicationUsers_Fk");
                    b.Navigation("Offices");
                    b.Navigation("Operations");
                });

            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.ControlProjehSabtAmaliyat", b =>
                {
                    // The project link cascades, completing the chain from Tbl_Office or
                    // Tbl_Opertion down to these rows.
                    b.HasOne("AutomationWeb.DataModelLayer.Entities.ControlProjeh", "ControlProjeh_fk").WithMany().HasForeignKey("IDProjeh").OnDelete(DeleteBehavior.Cascade).IsRequired();
                    b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", "ApplicationUsers_Fk").WithMany().HasForeignKey("UserID");

                    b.Navigation("ApplicationUsers_Fk");
                    b.Navigation("ControlProjeh_fk");
                });

            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.EntesabJabUser", b =>
                {
                    // The job link is required and cascades; the user link is optional and does
                    // not.
                    b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", "Users").WithMany().HasForeignKey("UserID");
                    b.HasOne("AutomationWeb.DataModelLayer.Entities.JobsChart", "Jobs").WithMany().HasForeignKey("jobsChartID").OnDelete(DeleteBehavior.Cascade).IsRequired();

                    b.Navigation("Jobs");
                    b.Navigation("Users");
                });

            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.EntesabPeymankar", b =>
                {
                    // Both links cascade, so a link row disappears when either its
                    // Tbl_PeymankarUser row or its Tbl_Opertion row is deleted.
                    b.HasOne("AutomationWeb.DataModelLayer.Entities.PeymankarUser", "PeymankarUser_fk").WithMany().HasForeignKey("IDPeymankar").OnDelete(DeleteBehavior.Cascade).IsRequired();
                    b.HasOne("AutomationWeb.DataModelLayer.Entities.Operation", "Operation_fk").WithMany().HasForeignKey("OperitionID").OnDelete(DeleteBehavior.Cascade).IsRequired();

                    b.Navigation("Operation_fk");
                    b.Navigation("PeymankarUser_fk");
                });

            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.EntesabPeymankarToUser", b =>
                {
                    // These two relationships are the ones whose constraints Up recreates: Cascade
                    // from Tbl_PeymankarUser on IDPeymankar, and the optional UserID link that the
                    // database enforces with Restrict.
                    b.HasOne("AutomationWeb.DataModelLayer.Entities.PeymankarUser", "PeymankarUser_fk").WithMany().HasForeignKey("IDPeymankar").OnDelete(DeleteBehavior.Cascade).IsRequired();
                    b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", "Users").WithMany().HasForeignKey("UserID");

                    b.Navigation("PeymankarUser_fk");
                    b.Navigation("Users");
                });

            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.GheymatGharadadHajmOperation", b =>
                {
                    // This entity has three required cascading parents, so deleting a row in any
                    // one of them removes the dependent rows here.
                    b.HasOne("AutomationWeb.DataModelLayer.Entities.PeymankarUser", "Peymankar_FK").WithMany().HasForeignKey("IDPeymankar").OnDelete(DeleteBehavior.Cascade).IsRequired();
                    b.HasOne("AutomationWeb.DataModelLayer.Entities.Vahed", "Vahed_FK").WithMany().HasForeignKey("IDVahed").OnDelete(DeleteBehavior.Cascade).IsRequired();
                    b.HasOne("AutomationWeb.DataModelLayer.Entities.Operation", "Operation_fk").WithMany().HasForeignKey("OpertionChartID").OnDelete(DeleteBehavior.Cascade).IsRequired();

                    b.Navigation("Operation_fk");
                    b.Navigation("Peymankar_FK");
                    b.Navigation("Vahed_FK");
                });

            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.HazineFarayand", b =>
                {
                    // Deleting an office deletes its rows here through OfficeID.
                    b.HasOne("AutomationWeb.DataModelLayer.Entities.Office", "OfficeFK").WithMany().HasForeignKey("OfficeID").OnDelete(DeleteBehavior.Cascade).IsRequired();

                    b.Navigation("OfficeFK");
                });

            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.Kesht", b =>
                {
                    // Tbl_Kesht depends on both Tbl_Dastgah and Tbl_MazareeBankDashtAndAyesh by
                    // cascade, so either delete removes the row and, through the following entity,
                    // its Tbl_PersonelPerymankarKesht rows.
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
                    // The sender link of a letter is optional and does not cascade, so letters
                    // stay when a user is deleted through the context with them tracked.
                    b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", "Users").WithMany().HasForeignKey("UserID");

                    b.Navigation("Users");
                });

            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.LetterRefereal", b =>
                {
                    // A deleted letter takes its referral rows with it. The user links follow the
                    // optional pattern described for Tbl_Abyari.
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
                    // Four required cascading parents plus an optional user link. Deleting a
                    // Tbl_Sen, Tbl_MazraeeStatus or Tbl_Variteh row therefore deletes every row
                    // here that uses it, with the full downstream chain.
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
                    // The foreign key column IDMazareeKshtShodeh has the same name as the
                    // principal's key, unlike the IDMazraee columns that point at the same table.
                    b.HasOne("AutomationWeb.DataModelLayer.Entities.MazareeBankDashtAndAyesh", "MazareeBankDashtAndAyesh_FK").WithMany().HasForeignKey("IDMazareeKshtShodeh").OnDelete(DeleteBehavior.Cascade).IsRequired();

                    b.Navigation("MazareeBankDashtAndAyesh_FK");
                });

            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.MazraeeAsli", b =>
                {
                    // This is the link that lets an office delete reach the whole chain of
                    // farm-record tables below it.
                    b.HasOne("AutomationWeb.DataModelLayer.Entities.Office", "Office_FK").WithMany().HasForeignKey("IDOffice").OnDelete(DeleteBehavior.Cascade).IsRequired();

                    b.Navigation("Office_FK");
                });

            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.MazraeeManageEntesab", b =>
                {
                    // A deleted Tbl_MazareeManage row deletes its link rows; the user side is
                    // optional.
                    b.HasOne("AutomationWeb.DataModelLayer.Entities.MazareeManage", "MazareeManages").WithMany().HasForeignKey("IDMazraeeManage").OnDelete(DeleteBehavior.Cascade).IsRequired();
                    b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", "Users").WithMany().HasForeignKey("UserID");

                    b.Navigation("MazareeManages");
                    b.Navigation("Users");
                });

            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.PersonelPerymankarGhalameh", b =>
                {
                    // Personnel rows follow their Tbl_TahieeGhalameh row by cascade.
                    b.HasOne("AutomationWeb.DataModelLayer.Entities.TahieeGhalameh", "TahieeGhalameh_FK").WithMany().HasForeignKey("GalamehID").OnDelete(DeleteBehavior.Cascade).IsRequired();

                    b.Navigation("TahieeGhalameh_FK");
                });

            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.PersonelPerymankarKesht", b =>
                {
                    // Personnel rows follow their Tbl_Kesht row by cascade.
                    b.HasOne("AutomationWeb.DataModelLayer.Entities.Kesht", "Kesht_FK").WithMany().HasForeignKey("KeshtID").OnDelete(DeleteBehavior.Cascade).IsRequired();

                    b.Navigation("Kesht_FK");
                });

            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.PeymankarUser", b =>
                {
                    // All three links on Tbl_PeymankarUser cascade. A delete at Tbl_Office,
                    // Tbl_Dastgah or NoeeMojri can therefore reach Tbl_PeymankarUser and, from
                    // there, the table renamed in Up.
                    b.HasOne("AutomationWeb.DataModelLayer.Entities.Dastgah", "Dastgah_FK").WithMany().HasForeignKey("IDNameDastgah").OnDelete(DeleteBehavior.Cascade).IsRequired();
                    b.HasOne("AutomationWeb.DataModelLayer.Entities.NoeeMojri", "NoeeMojri_FK").WithMany().HasForeignKey("IDNoeeMojri").OnDelete(DeleteBehavior.Cascade).IsRequired();
                    b.HasOne("AutomationWeb.DataModelLayer.Entities.Office", "Office_FK").WithMany().HasForeignKey("OfficeChartID").OnDelete(DeleteBehavior.Cascade).IsRequired();

                    b.Navigation("Dastgah_FK");
                    b.Navigation("NoeeMojri_FK");
                    b.Navigation("Office_FK");
                });

            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.RolePatternDetails", b =>
                {
                    // The role link is optional and does not cascade; the pattern link is required
                    // and does.
                    b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationRoles", "Roles").WithMany().HasForeignKey("RoleID");
                    b.HasOne("AutomationWeb.DataModelLayer.Entities.RolePattern", "RP").WithMany().HasForeignKey("RolePatternID").OnDelete(DeleteBehavior.Cascade).IsRequired();

                    b.Navigation("Roles");
                    b.Navigation("RP");
                });

            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.SendLetters", b =>
                {
                    // The letter link cascades; the receiver link is optional.
                    b.HasOne("AutomationWeb.DataModelLayer.Entities.Letter", "Letter_FK").WithMany().HasForeignKey("LetterID").OnDelete(DeleteBehavior.Cascade).IsRequired();
                    b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", "Users_Reciver").WithMany().HasForeignKey("userId_reciver");

                    b.Navigation("Letter_FK");
                    b.Navigation("Users_Reciver");
                });

            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.TahieeGhalameh", b =>
                {
                    // These are the four constrained columns of Tbl_TahieeGhalameh; the other int
                    // id columns there have no relationship.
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
                    // The null navigation means the relationship exists only as a foreign key,
                    // with no navigation property on either class. Deleting a role deletes its
                    // claims.
                    b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationRoles", null).WithMany().HasForeignKey("RoleId").OnDelete(DeleteBehavior.Cascade).IsRequired();
                });

            modelBuilder.Entity("Microsoft.AspNetCore.Identity.IdentityUserClaim<string>", b =>
                {
                    // A deleted user takes its claims with it.
                    b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", null).WithMany().HasForeignKey("UserId").OnDelete(DeleteBehavior.Cascade).IsRequired();
                });

            modelBuilder.Entity("Microsoft.AspNetCore.Identity.IdentityUserLogin<string>", b =>
                {
                    // A deleted user takes its external logins with it.
                    b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", null).WithMany().HasForeignKey("UserId").OnDelete(DeleteBehavior.Cascade).IsRequired();
                });

            modelBuilder.Entity("Microsoft.AspNetCore.Identity.IdentityUserRole<string>", b =>
                {
                    // Both sides cascade, so a role assignment row goes when either its user or
                    // its role is deleted.
                    b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationRoles", null).WithMany().HasForeignKey("RoleId").OnDelete(DeleteBehavior.Cascade).IsRequired();
                    b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", null).WithMany().HasForeignKey("UserId").OnDelete(DeleteBehavior.Cascade).IsRequired();
                });

            modelBuilder.Entity("Microsoft.AspNetCore.Identity.IdentityUserToken<string>", b =>
                {
                    // A deleted user takes its stored tokens with it.
                    b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", null).WithMany().HasForeignKey("UserId").OnDelete(DeleteBehavior.Cascade).IsRequired();
                });
        }
    }
}

using AutomationWeb.DataModelLayer;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using System;

namespace AutomationWeb.DataModelLayer.Migrations
{
    [DbContext(typeof(ApplicationDbContex))]
    [Migration("20220910084711_mig59")]
    partial class mig59
    {
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            modelBuilder.UseIdentityColumns().HasAnnotation("Relational:MaxIdentifierLength", 128).HasAnnotation("ProductVersion", "5.0.0");
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.Abyari", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.Property<int>("AbyariID").ValueGeneratedOnAdd().HasColumnType("int")
                    .UseIdentityColumn();
                b.Property<string>("AbyariNumber").HasColumnType("nvarchar(max)");
                b.Property<byte>("AbyariType").HasColumnType("tinyint");
                b.Property<float>("Abyaritakmily").HasColumnType("real");
                b.Property<float>("BaghiMandehAbyari").HasColumnType("real");
                b.Property<float>("BaghiMandehKodDahi").HasColumnType("real");
                b.Property<DateTime>("CreateDateAmaliyat").HasColumnType("datetime2");
                b.Property<byte>("DraftType").HasColumnType("tinyint");
                b.Property<float>("EmrozAbyari").HasColumnType("real");
                b.Property<float>("EmrozCod").HasColumnType("real");
                b.Property<DateTime?>("EndDateAmaliyat").HasColumnType("datetime2");
                b.Property<int>("IDMazraee").HasColumnType("int");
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
                b.Property<float>("RandTaEmrozAbyari").HasColumnType("real");
                b.Property<float>("RandTaEmrozkodDahi").HasColumnType("real");
                b.Property<float>("RandTakmilyAbyari").HasColumnType("real");
                b.Property<float>("RandTakmilyKodDahi").HasColumnType("real");
                b.Property<float>("RandkodDahi").HasColumnType("real");
                b.Property<byte>("SendModiriyat").HasColumnType("tinyint");
                b.Property<string>("SendSanadDate").HasColumnType("nvarchar(max)");
                b.Property<DateTime>("StartDateAmaliyat").HasColumnType("datetime2");
                b.Property<float>("TaEmrozAbyari").HasColumnType("real");
                b.Property<float>("TaEmrozCodDahi").HasColumnType("real");
                b.Property<float>("TarmimSarfaroo").HasColumnType("real");
                b.Property<string>("UserID").HasColumnType("nvarchar(450)");
                b.Property<float>("VajinAlafHarz").HasColumnType("real");
                b.Property<string>("Year").HasColumnType("nvarchar(max)");
                b.HasKey("AbyariID");
                b.HasIndex("IDMazraee");
                b.HasIndex("JobID");
                b.HasIndex("UserID");
                b.ToTable("Tbl_Abyari");
            });
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.AbyariReferal", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.Property<int>("ReferralAbyariID").ValueGeneratedOnAdd().HasColumnType("int")
                    .UseIdentityColumn();
                b.Property<int>("AbyariID").HasColumnType("int");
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
                b.HasIndex("AbyariID");
                b.HasIndex("RecieveReferUserID");
                b.HasIndex("ReferUserID");
                b.HasIndex("mainUserID");
                b.ToTable("Tbl_AbyariReferal");
            });
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.AbyariSend", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.Property<int>("SentAbyariID").ValueGeneratedOnAdd().HasColumnType("int")
                    .UseIdentityColumn();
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
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.AbyariStatus", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.Property<int>("IDStatusAbyari").ValueGeneratedOnAdd().HasColumnType("int")
                    .UseIdentityColumn();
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
                b.Property<DateTime>("DateCreate").HasColumnType("datetime2");
                b.Property<string>("DateSendMaili").HasColumnType("nvarchar(max)");
                b.Property<string>("DateSendMoavenKeshavarzi").HasColumnType("nvarchar(max)");
                b.Property<string>("DateSendMoavenat").HasColumnType("nvarchar(max)");
                b.Property<string>("DateSendModiratStatus").HasColumnType("nvarchar(max)");
                b.Property<string>("DateTa").HasColumnType("nvarchar(max)");
                b.Property<string>("Description").HasColumnType("nvarchar(max)");
                b.Property<byte>("DraftType").HasColumnType("tinyint");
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
                b.HasKey("IDStatusAbyari");
                b.HasIndex("AbyariID");
                b.HasIndex("UserID");
                b.ToTable("Tbl_AbyariStatus");
            });
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.AbyariStatusReferal", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.Property<int>("ReferralAbyariID").ValueGeneratedOnAdd().HasColumnType("int")
                    .UseIdentityColumn();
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
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.AbyariStatusSend", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.Property<int>("SentStatusAbyariID").ValueGeneratedOnAdd().HasColumnType("int")
                    .UseIdentityColumn();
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
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.AbyariZamanbandi", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.Property<int>("IDAbyariZamanbandi").ValueGeneratedOnAdd().HasColumnType("int")
                    .UseIdentityColumn();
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
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.AdminStrativeFormLetter", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.Property<int>("AdminStrativeFormLetterID").ValueGeneratedOnAdd().HasColumnType("int")
                    .UseIdentityColumn();
                b.Property<string>("AdminStrativeFormContentLetter").HasColumnType("nvarchar(max)");
                b.Property<string>("AdminStrativeFormTitleLetter").HasColumnType("nvarchar(max)");
                b.Property<bool>("AdminStrativeFormTypeLetter").HasColumnType("bit");
                b.Property<string>("UserID").HasColumnType("nvarchar(450)");
                b.HasKey("AdminStrativeFormLetterID");
                b.HasIndex("UserID");
                b.ToTable("Tbl_AdminStrativeFormLetter");
            });
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.Afat", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.Property<int>("AfatID").ValueGeneratedOnAdd().HasColumnType("int")
                    .UseIdentityColumn();
                b.Property<byte>("AfatType").HasColumnType("tinyint");
                b.Property<int?>("AlafHarz1").HasColumnType("int");
                b.Property<int?>("AlafHarz2").HasColumnType("int");
                b.Property<int?>("AlafHarz3").HasColumnType("int");
                b.Property<int?>("AlafHarz4").HasColumnType("int");
                b.Property<string>("CreateDate").HasColumnType("nvarchar(max)");
                b.Property<string>("DateSendModiriyat").HasColumnType("nvarchar(max)");
                b.Property<byte>("DraftType").HasColumnType("tinyint");
                b.Property<float>("HektarAnjamEmroz").HasColumnType("real");
                b.Property<float>("HektarAnjamTaEmroz").HasColumnType("real");
                b.Property<int>("IDCodeDastgah").HasColumnType("int");
                b.Property<int>("IDMazraee").HasColumnType("int");
                b.Property<int>("IDMonyGharadad").HasColumnType("int");
                b.Property<int>("IDPeymankar").HasColumnType("int");
                b.Property<int?>("IDSamAbamektin").HasColumnType("int");
                b.Property<int?>("IDSamAmatrin").HasColumnType("int");
                b.Property<int?>("IDSamAradikan").HasColumnType("int");
                b.Property<int?>("IDSamAtrazin").HasColumnType("int");
                b.Property<int?>("IDSamBoroDifakom").HasColumnType("int");
                b.Property<int?>("IDSamDeltaMetrin").HasColumnType("int");
                b.Property<int?>("IDSamDiyazanbon").HasColumnType("int");
                b.Property<int?>("IDSamFolikor").HasColumnType("int");
                b.Property<int?>("IDSamFreeGit").HasColumnType("int");
                b.Property<int?>("IDSamGalantSuper").HasColumnType("int");
                b.Property<int?>("IDSamGeramaxon").HasColumnType("int");
                b.Property<int?>("IDSamGezabox").HasColumnType("int");
                b.Property<int?>("IDSamGiyahGit").HasColumnType("int");
                b.Property<int?>("IDSamGiyahVit").HasColumnType("int");
                b.Property<int?>("IDSamLontral").HasColumnType("int");
                b.Property<int?>("IDSamNisron").HasColumnType("int");
                b.Property<int?>("IDSamParakvit").HasColumnType("int");
                b.Property<int?>("IDSamRandap").HasColumnType("int");
                b.Property<int?>("IDSamSankor").HasColumnType("int");
                b.Property<int?>("IDSamSitovit").HasColumnType("int");
                b.Property<int?>("IDSamStokler").HasColumnType("int");
                b.Property<int?>("IDSamTabosan").HasColumnType("int");
                b.Property<int?>("IDSamTerflan").HasColumnType("int");
                b.Property<int?>("IDSamTilet").HasColumnType("int");
                b.Property<int?>("IDSamTofordi").HasColumnType("int");
                b.Property<int>("JobID").HasColumnType("int");
                b.Property<int>("MainLetterID").HasColumnType("int");
                b.Property<string>("Month").HasColumnType("nvarchar(max)");
                b.Property<string>("NameBlookMarbotZehkesh").HasColumnType("nvarchar(max)");
                b.Property<string>("NoeeAdavat").HasColumnType("nvarchar(max)");
                b.Property<string>("NoeeKontrol").HasColumnType("nvarchar(max)");
                b.Property<string>("OfficeMarbotFillZehkesh").HasColumnType("nvarchar(max)");
                b.Property<int?>("OperitionID").HasColumnType("int");
                b.Property<int?>("OprationName1").HasColumnType("int");
                b.Property<int?>("OprationName2").HasColumnType("int");
                b.Property<int?>("OprationName3").HasColumnType("int");
                b.Property<int?>("OprationName4").HasColumnType("int");
                b.Property<int?>("Royeshi1").HasColumnType("int");
                b.Property<int?>("Royeshi2").HasColumnType("int");
                b.Property<int?>("Royeshi3").HasColumnType("int");
                b.Property<int?>("Royeshi4").HasColumnType("int");
                b.Property<string>("SenJadid").HasColumnType("nvarchar(max)");
                b.Property<byte>("SendModiriyat").HasColumnType("tinyint");
                b.Property<string>("SendSanadDate").HasColumnType("nvarchar(max)");
                b.Property<int>("TedadaKartZanbor").HasColumnType("int");
                b.Property<int>("TedadaLolehZanbor").HasColumnType("int");
                b.Property<string>("TolidMarbotFillZehkesh").HasColumnType("nvarchar(max)");
                b.Property<string>("UserID").HasColumnType("nvarchar(450)");
                b.Property<string>("Year").HasColumnType("nvarchar(max)");
                b.Property<string>("Zekesh").HasColumnType("nvarchar(max)");
                b.Property<float>("jarimeh").HasColumnType("real");
                b.HasKey("AfatID");
                b.HasIndex("IDCodeDastgah");
                b.HasIndex("IDMazraee");
                b.HasIndex("JobID");
                b.HasIndex("UserID");
                b.ToTable("Tbl_Afat");
            });
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.AfatDozSemom", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.Property<int>("IDDozSemoom").ValueGeneratedOnAdd().HasColumnType("int")
                    .UseIdentityColumn();
                b.Property<float?>("DarsadSam").HasColumnType("real");
                b.Property<float?>("DozSam").HasColumnType("real");
                b.Property<int?>("IDSam").HasColumnType("int");
                b.Property<float?>("MasahatSampashi").HasColumnType("real");
                b.Property<float?>("MeghdarSam").HasColumnType("real");
                b.Property<string>("NoeeMohasbeh").HasColumnType("nvarchar(max)");
                b.HasKey("IDDozSemoom");
                b.HasIndex("IDSam");
                b.ToTable("Tbl_AfatDozSemom");
            });
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.AfatReferal", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.Property<int>("ReferralAfatID").ValueGeneratedOnAdd().HasColumnType("int")
                    .UseIdentityColumn();
                b.Property<int>("AfatID").HasColumnType("int");
                b.Property<string>("Description").HasColumnType("nvarchar(max)");
                b.Property<byte>("ReadTypeRecive").HasColumnType("tinyint");
                b.Property<string>("RecieveReferUserID").HasColumnType("nvarchar(450)");
                b.Property<string>("ReciveJobID").HasColumnType("nvarchar(max)");
                b.Property<DateTime>("ReferDate").HasColumnType("datetime2");
                b.Property<string>("ReferUserID").HasColumnType("nvarchar(450)");
                b.Property<string>("SenderJobID").HasColumnType("nvarchar(max)");
                b.Property<string>("UserReciveSignaturID").HasColumnType("nvarchar(max)");
                b.Property<string>("UserSenderSignaturID").HasColumnType("nvarchar(max)");
                b.Property<string>("mainUserID").HasColumnType("nvarchar(450)");
                b.Property<bool>("statusTaeedRecive").HasColumnType("bit");
                b.HasKey("ReferralAfatID");
                b.HasIndex("AfatID");
                b.HasIndex("RecieveReferUserID");
                b.HasIndex("ReferUserID");
                b.HasIndex("mainUserID");
                b.ToTable("Tbl_AfatReferal");
            });
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.AfatSend", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.Property<int>("SendAfatID").ValueGeneratedOnAdd().HasColumnType("int")
                    .UseIdentityColumn();
                b.Property<int>("AfatID").HasColumnType("int");
                b.Property<string>("Description").HasColumnType("nvarchar(max)");
                b.Property<bool>("ReadType").HasColumnType("bit");
                b.Property<DateTime>("SentAfatDate").HasColumnType("datetime2");
                b.Property<bool>("statusErsal").HasColumnType("bit");
                b.Property<bool>("statusTaeed").HasColumnType("bit");
                b.Property<string>("userId_reciver").HasColumnType("nvarchar(450)");
                b.Property<string>("userId_sender").HasColumnType("nvarchar(max)");
                b.HasKey("SendAfatID");
                b.HasIndex("AfatID");
                b.HasIndex("userId_reciver");
                b.ToTable("Tbl_AfatSend");
            });
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.AlafHarz", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.Property<int>("AlafID").ValueGeneratedOnAdd().HasColumnType("int")
                    .UseIdentityColumn();
                b.Property<string>("AlafDetails").HasColumnType("nvarchar(max)");
                b.Property<int>("AlafDetermainLevel").HasColumnType("int");
                b.Property<int>("AlafLevel").HasColumnType("int");
                b.Property<string>("AlafName").HasColumnType("nvarchar(max)");
                b.HasKey("AlafID");
                b.ToTable("Tbl_AlafHarz");
            });
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.ApplicationRoles", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.Property<string>("Id").HasColumnType("nvarchar(450)");
                b.Property<string>("ConcurrencyStamp").IsConcurrencyToken().HasColumnType("nvarchar(max)");
                b.Property<string>("Desc").HasColumnType("nvarchar(max)");
                b.Property<string>("Name").HasMaxLength(256).HasColumnType("nvarchar(256)");
                b.Property<string>("NormalizedName").HasMaxLength(256).HasColumnType("nvarchar(256)");
                b.Property<string>("RoleLevel").HasColumnType("nvarchar(max)");
                b.HasKey("Id");
                b.HasIndex("NormalizedName").IsUnique().HasName("RoleNameIndex").HasFilter("[NormalizedName] IS NOT NULL");
                b.ToTable("Tbl_Roles");
            });
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.Property<string>("Id").HasColumnType("nvarchar(450)");
                b.Property<int>("AccessFailedCount").HasColumnType("int");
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
                b.HasIndex("NormalizedEmail").HasName("EmailIndex");
                b.HasIndex("NormalizedUserName").IsUnique().HasName("UserNameIndex").HasFilter("[NormalizedUserName] IS NOT NULL");
                b.ToTable("Tbl_Users");
            });
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.ControlProjeh", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.Property<int>("IDProjeh").ValueGeneratedOnAdd().HasColumnType("int")
                    .UseIdentityColumn();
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
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.ControlProjehSabtAmaliyat", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.Property<int>("IDCPSabtAmaliyat").ValueGeneratedOnAdd().HasColumnType("int")
                    .UseIdentityColumn();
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
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.Dastgah", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.Property<int>("IDNameDastgah").ValueGeneratedOnAdd().HasColumnType("int")
                    .UseIdentityColumn();
                b.Property<string>("CodeDastgah").HasColumnType("nvarchar(max)");
                b.Property<string>("NameDastgah").HasColumnType("nvarchar(max)");
                b.Property<string>("YearSabtDastgah").HasColumnType("nvarchar(max)");
                b.HasKey("IDNameDastgah");
                b.ToTable("Tbl_Dastgah");
            });
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.EntesabJabUser", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.Property<int>("UserEntesabJobID").ValueGeneratedOnAdd().HasColumnType("int")
                    .UseIdentityColumn();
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
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.EntesabPeymankar", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.Property<int>("EntesabPeymanKarID").ValueGeneratedOnAdd().HasColumnType("int")
                    .UseIdentityColumn();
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
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.EntesabPeymankarToUser", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.Property<int>("UserEntesabUserToPeymankarID").ValueGeneratedOnAdd().HasColumnType("int")
                    .UseIdentityColumn();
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
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.GheymatGharadadHajmOperation", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.Property<int>("IDMonyGharadad").ValueGeneratedOnAdd().HasColumnType("int")
                    .UseIdentityColumn();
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
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.HazineFarayand", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.Property<int>("IDCodeHazine").ValueGeneratedOnAdd().HasColumnType("int")
                    .UseIdentityColumn();
                b.Property<string>("CodeFarayand").HasColumnType("nvarchar(max)");
                b.Property<string>("CodeHazineh").HasColumnType("nvarchar(max)");
                b.Property<byte>("DraftType").HasColumnType("tinyint");
                b.Property<int>("OfficeID").HasColumnType("int");
                b.Property<string>("ShrahFaryand").HasColumnType("nvarchar(max)");
                b.HasKey("IDCodeHazine");
                b.HasIndex("OfficeID");
                b.ToTable("Tbl_HazineFarayand");
            });
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.JobsChart", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.Property<int>("jobsChartID").ValueGeneratedOnAdd().HasColumnType("int")
                    .UseIdentityColumn();
                b.Property<string>("JobsChartDescrition").HasColumnType("nvarchar(max)");
                b.Property<int>("JobsChartLevel").HasColumnType("int");
                b.Property<string>("JobsChartName").HasColumnType("nvarchar(max)");
                b.HasKey("jobsChartID");
                b.ToTable("Tbl_Jobs");
            });
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.Kesht", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.Property<int>("KeshtID").ValueGeneratedOnAdd().HasColumnType("int")
                    .UseIdentityColumn();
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
                b.Property<byte>("KeshtType").HasColumnType("tinyint");
                b.Property<int>("MainLetterID").HasColumnType("int");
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
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.KeshtReferal", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.Property<int>("ReferralKeshtID").ValueGeneratedOnAdd().HasColumnType("int")
                    .UseIdentityColumn();
                b.Property<string>("Description").HasColumnType("nvarchar(max)");
                b.Property<int>("KeshtID").HasColumnType("int");
                b.Property<byte>("ReadTypeRecive").HasColumnType("tinyint");
                b.Property<string>("RecieveReferUserID").HasColumnType("nvarchar(450)");
                b.Property<string>("ReciveJobID").HasColumnType("nvarchar(max)");
                b.Property<DateTime>("ReferDate").HasColumnType("datetime2");
                b.Property<string>("ReferUserID").HasColumnType("nvarchar(450)");
                b.Property<string>("SenderJobID").HasColumnType("nvarchar(max)");
                b.Property<string>("UserReciveSignaturID").HasColumnType("nvarchar(max)");
                b.Property<string>("UserSenderSignaturID").HasColumnType("nvarchar(max)");
                b.Property<string>("mainUserID").HasColumnType("nvarchar(450)");
                b.Property<bool>("statusTaeedRecive").HasColumnType("bit");
                b.HasKey("ReferralKeshtID");
                b.HasIndex("KeshtID");
                b.HasIndex("RecieveReferUserID");
                b.HasIndex("ReferUserID");
                b.HasIndex("mainUserID");
                b.ToTable("Tbl_KeshtReferal");
            });
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.KeshtSend", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.Property<int>("SendKeshtID").ValueGeneratedOnAdd().HasColumnType("int")
                    .UseIdentityColumn();
                b.Property<string>("Description").HasColumnType("nvarchar(max)");
                b.Property<int>("KeshtID").HasColumnType("int");
                b.Property<bool>("ReadType").HasColumnType("bit");
                b.Property<DateTime>("SentKeshtDate").HasColumnType("datetime2");
                b.Property<bool>("statusErsal").HasColumnType("bit");
                b.Property<bool>("statusTaeed").HasColumnType("bit");
                b.Property<string>("userId_reciver").HasColumnType("nvarchar(450)");
                b.Property<string>("userId_sender").HasColumnType("nvarchar(max)");
                b.HasKey("SendKeshtID");
                b.HasIndex("KeshtID");
                b.HasIndex("userId_reciver");
                b.ToTable("Tbl_KeshtSend");
            });
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.Letter", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.Property<int>("LetterID").ValueGeneratedOnAdd().HasColumnType("int")
                    .UseIdentityColumn();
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
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.LetterRefereal", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.Property<int>("ReferralLetterID").ValueGeneratedOnAdd().HasColumnType("int")
                    .UseIdentityColumn();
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
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.MazareeBankDashtAndAyesh", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.Property<int>("IDMazareeKshtShodeh").ValueGeneratedOnAdd().HasColumnType("int")
                    .UseIdentityColumn();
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
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.MazareeManage", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.Property<int>("IDMazraeeManage").ValueGeneratedOnAdd().HasColumnType("int")
                    .UseIdentityColumn();
                b.Property<int>("IDMazareeKshtShodeh").HasColumnType("int");
                b.Property<string>("MazareeDesc").HasColumnType("nvarchar(max)");
                b.Property<int>("MazareeLevel").HasColumnType("int");
                b.Property<string>("NumberMazraee").HasColumnType("nvarchar(max)");
                b.HasKey("IDMazraeeManage");
                b.HasIndex("IDMazareeKshtShodeh");
                b.ToTable("Tbl_MazareeManage");
            });
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.MazraeeAsli", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.Property<int>("IDMazraee").ValueGeneratedOnAdd().HasColumnType("int")
                    .UseIdentityColumn();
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
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.MazraeeManageEntesab", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.Property<int>("UserEntesabMazraeeID").ValueGeneratedOnAdd().HasColumnType("int")
                    .UseIdentityColumn();
                b.Property<DateTime>("EndEntesabMazareeManageDate").HasColumnType("datetime2");
                b.Property<int>("IDMazareeKshtShodeh").HasColumnType("int");
                b.Property<DateTime>("StartEntesabMazareeManageDate").HasColumnType("datetime2");
                b.Property<bool>("StstusEntesabMazareeManage").HasColumnType("bit");
                b.Property<string>("UserID").HasColumnType("nvarchar(450)");
                b.HasKey("UserEntesabMazraeeID");
                b.HasIndex("IDMazareeKshtShodeh");
                b.HasIndex("UserID");
                b.ToTable("Tbl_MazraeeManageEntesab");
            });
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.MazraeeStatus", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.Property<int>("IDStatusMazaree").ValueGeneratedOnAdd().HasColumnType("int")
                    .UseIdentityColumn();
                b.Property<string>("Status").HasColumnType("nvarchar(max)");
                b.HasKey("IDStatusMazaree");
                b.ToTable("Tbl_MazraeeStatus");
            });
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.NoeeMojri", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.Property<int>("IDNoeeMojri").ValueGeneratedOnAdd().HasColumnType("int")
                    .UseIdentityColumn();
                b.Property<string>("NameNoeeMojri").HasColumnType("nvarchar(max)");
                b.HasKey("IDNoeeMojri");
                b.ToTable("NoeeMojri");
            });
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.Office", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.Property<int>("OfficeChartID").ValueGeneratedOnAdd().HasColumnType("int")
                    .UseIdentityColumn();
                b.Property<string>("Ghaleb").HasColumnType("nvarchar(max)");
                b.Property<string>("OfficeChartDescrition").HasColumnType("nvarchar(max)");
                b.Property<int>("OfficeChartLevel").HasColumnType("int");
                b.Property<string>("OfficeChartName").HasColumnType("nvarchar(max)");
                b.HasKey("OfficeChartID");
                b.ToTable("Tbl_Office");
            });
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.Operation", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.Property<int>("OpertionChartID").ValueGeneratedOnAdd().HasColumnType("int")
                    .UseIdentityColumn();
                b.Property<string>("OpertionChartDescrition").HasColumnType("nvarchar(max)");
                b.Property<int>("OpertionChartLevel").HasColumnType("int");
                b.Property<string>("OpertionChartName").HasColumnType("nvarchar(max)");
                b.HasKey("OpertionChartID");
                b.ToTable("Tbl_Opertion");
            });
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.PersonelPerymankarGhalameh", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.Property<int>("PersonelPeymankarGhalamehID").ValueGeneratedOnAdd().HasColumnType("int")
                    .UseIdentityColumn();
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
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.PersonelPerymankarKesht", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.Property<int>("PersonelPeymankarKeshtID").ValueGeneratedOnAdd().HasColumnType("int")
                    .UseIdentityColumn();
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
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.PeymankarUser", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.Property<int>("IDPeymankar").ValueGeneratedOnAdd().HasColumnType("int")
                    .UseIdentityColumn();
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
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.Report", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.Property<int>("ReportID").ValueGeneratedOnAdd().HasColumnType("int")
                    .UseIdentityColumn();
                b.Property<string>("ReportDesc").HasColumnType("nvarchar(max)");
                b.Property<int>("ReportLevel").HasColumnType("int");
                b.Property<string>("ReportName").HasColumnType("nvarchar(max)");
                b.HasKey("ReportID");
                b.ToTable("Tbl_Report");
            });
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.RolePattern", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.Property<int>("RolePatternID").ValueGeneratedOnAdd().HasColumnType("int")
                    .UseIdentityColumn();
                b.Property<string>("RolePatternDesc").HasColumnType("nvarchar(max)");
                b.Property<string>("RolePatternName").HasColumnType("nvarchar(max)");
                b.HasKey("RolePatternID");
                b.ToTable("Tbl_RolePattern");
            });
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.RolePatternDetails", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.Property<int>("RolePatternDetailsID").ValueGeneratedOnAdd().HasColumnType("int")
                    .UseIdentityColumn();
                b.Property<string>("RoleID").HasColumnType("nvarchar(450)");
                b.Property<int>("RolePatternID").HasColumnType("int");
                b.HasKey("RolePatternDetailsID");
                b.HasIndex("RoleID");
                b.HasIndex("RolePatternID");
                b.ToTable("Tbl_RolePatternDetails");
            });
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.Sam", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.Property<int>("SamID").ValueGeneratedOnAdd().HasColumnType("int")
                    .UseIdentityColumn();
                b.Property<string>("DateCreate").HasColumnType("nvarchar(max)");
                b.Property<int>("IDVahed").HasColumnType("int");
                b.Property<string>("KalaCode").HasColumnType("nvarchar(max)");
                b.Property<int>("MizanInput").HasColumnType("int");
                b.Property<int>("MizanOutput").HasColumnType("int");
                b.Property<int>("Mojody").HasColumnType("int");
                b.Property<string>("NoeeMohasbeh").HasColumnType("nvarchar(max)");
                b.Property<string>("NoeeSam").HasColumnType("nvarchar(max)");
                b.Property<string>("SamName").HasColumnType("nvarchar(max)");
                b.Property<int>("Tartib").HasColumnType("int");
                b.Property<string>("Year").HasColumnType("nvarchar(max)");
                b.HasKey("SamID");
                b.ToTable("Tbl_Sam");
            });
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.Sen", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.Property<int>("IDSen").ValueGeneratedOnAdd().HasColumnType("int")
                    .UseIdentityColumn();
                b.Property<string>("NameSen").HasColumnType("nvarchar(max)");
                b.HasKey("IDSen");
                b.ToTable("Tbl_Sen");
            });
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.SendLetters", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.Property<int>("SentLetterdID").ValueGeneratedOnAdd().HasColumnType("int")
                    .UseIdentityColumn();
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
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.TBazooee", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.Property<int>("TBazoeeID").ValueGeneratedOnAdd().HasColumnType("int")
                    .UseIdentityColumn();
                b.Property<float>("Baghemandeh").HasColumnType("real");
                b.Property<string>("DateCreate").HasColumnType("nvarchar(max)");
                b.Property<string>("DateSendModiriat").HasColumnType("nvarchar(max)");
                b.Property<byte>("DraftType").HasColumnType("tinyint");
                b.Property<int>("IDCodeDastgah").HasColumnType("int");
                b.Property<int>("IDMazraee").HasColumnType("int");
                b.Property<int>("IDMonyGharadad").HasColumnType("int");
                b.Property<int>("IDPeymankar").HasColumnType("int");
                b.Property<int>("IDVahed").HasColumnType("int");
                b.Property<int>("JobID").HasColumnType("int");
                b.Property<float>("KarkardEmroz").HasColumnType("real");
                b.Property<float>("KarkardTaEmrooz").HasColumnType("real");
                b.Property<float>("KarkardTime").HasColumnType("real");
                b.Property<int>("MainLetterID").HasColumnType("int");
                b.Property<string>("MonthBazoee").HasColumnType("nvarchar(max)");
                b.Property<string>("NoeeAdavat").HasColumnType("nvarchar(max)");
                b.Property<int>("OperitionID").HasColumnType("int");
                b.Property<byte>("SendModiriat").HasColumnType("tinyint");
                b.Property<string>("SendSanadDate").HasColumnType("nvarchar(max)");
                b.Property<byte>("TBazoeeType").HasColumnType("tinyint");
                b.Property<string>("UserID").HasColumnType("nvarchar(450)");
                b.Property<string>("YearBazoee").HasColumnType("nvarchar(max)");
                b.Property<float>("jarimeh").HasColumnType("real");
                b.HasKey("TBazoeeID");
                b.HasIndex("IDCodeDastgah");
                b.HasIndex("IDMazraee");
                b.HasIndex("JobID");
                b.HasIndex("UserID");
                b.ToTable("Tbl_TBazooee");
            });
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.TBazooeeReferal", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.Property<int>("ReferralTBazoeeID").ValueGeneratedOnAdd().HasColumnType("int")
                    .UseIdentityColumn();
                b.Property<string>("Description").HasColumnType("nvarchar(max)");
                b.Property<byte>("ReadTypeRecive").HasColumnType("tinyint");
                b.Property<string>("RecieveReferUserID").HasColumnType("nvarchar(450)");
                b.Property<string>("ReciveJobID").HasColumnType("nvarchar(max)");
                b.Property<DateTime>("ReferDate").HasColumnType("datetime2");
                b.Property<string>("ReferUserID").HasColumnType("nvarchar(450)");
                b.Property<string>("SenderJobID").HasColumnType("nvarchar(max)");
                b.Property<int>("TBazoeeID").HasColumnType("int");
                b.Property<string>("UserReciveSignaturID").HasColumnType("nvarchar(max)");
                b.Property<string>("UserSenderSignaturID").HasColumnType("nvarchar(max)");
                b.Property<string>("mainUserID").HasColumnType("nvarchar(450)");
                b.Property<bool>("statusTaeedRecive").HasColumnType("bit");
                b.HasKey("ReferralTBazoeeID");
                b.HasIndex("RecieveReferUserID");
                b.HasIndex("ReferUserID");
                b.HasIndex("TBazoeeID");
                b.HasIndex("mainUserID");
                b.ToTable("Tbl_TBazooeeReferal");
            });
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.TBazooeeSend", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.Property<int>("SendTBazoeeID").ValueGeneratedOnAdd().HasColumnType("int")
                    .UseIdentityColumn();
                b.Property<string>("Description").HasColumnType("nvarchar(max)");
                b.Property<bool>("ReadType").HasColumnType("bit");
                b.Property<DateTime>("SentTBazoeeDate").HasColumnType("datetime2");
                b.Property<int>("TBazoeeID").HasColumnType("int");
                b.Property<bool>("statusErsal").HasColumnType("bit");
                b.Property<bool>("statusTaeed").HasColumnType("bit");
                b.Property<string>("userId_reciver").HasColumnType("nvarchar(450)");
                b.Property<string>("userId_sender").HasColumnType("nvarchar(max)");
                b.HasKey("SendTBazoeeID");
                b.HasIndex("TBazoeeID");
                b.HasIndex("userId_reciver");
                b.ToTable("Tbl_TBazooeeSend");
            });
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.TahieeGhalameh", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.Property<int>("GalamehID").ValueGeneratedOnAdd().HasColumnType("int")
                    .UseIdentityColumn();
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
                b.Property<byte>("GalamehType").HasColumnType("tinyint");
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
                b.Property<int>("MainLetterID").HasColumnType("int");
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
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.TahieeGhalamehReferal", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.Property<int>("ReferralGalamehID").ValueGeneratedOnAdd().HasColumnType("int")
                    .UseIdentityColumn();
                b.Property<string>("Description").HasColumnType("nvarchar(max)");
                b.Property<int>("GalamehID").HasColumnType("int");
                b.Property<byte>("ReadTypeRecive").HasColumnType("tinyint");
                b.Property<string>("RecieveReferUserID").HasColumnType("nvarchar(450)");
                b.Property<string>("ReciveJobID").HasColumnType("nvarchar(max)");
                b.Property<DateTime>("ReferDate").HasColumnType("datetime2");
                b.Property<string>("ReferUserID").HasColumnType("nvarchar(450)");
                b.Property<string>("SenderJobID").HasColumnType("nvarchar(max)");
                b.Property<string>("UserReciveSignaturID").HasColumnType("nvarchar(max)");
                b.Property<string>("UserSenderSignaturID").HasColumnType("nvarchar(max)");
                b.Property<string>("mainUserID").HasColumnType("nvarchar(450)");
                b.Property<bool>("statusTaeedRecive").HasColumnType("bit");
                b.HasKey("ReferralGalamehID");
                b.HasIndex("GalamehID");
                b.HasIndex("RecieveReferUserID");
                b.HasIndex("ReferUserID");
                b.HasIndex("mainUserID");
                b.ToTable("Tbl_TahieeGhalamehReferal");
            });
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.TahieeGhalamehSend", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.Property<int>("SendTahieeGhalamehID").ValueGeneratedOnAdd().HasColumnType("int")
                    .UseIdentityColumn();
                b.Property<string>("Description").HasColumnType("nvarchar(max)");
                b.Property<int>("GalamehID").HasColumnType("int");
                b.Property<bool>("ReadType").HasColumnType("bit");
                b.Property<DateTime>("SentGalamehDate").HasColumnType("datetime2");
                b.Property<bool>("statusErsal").HasColumnType("bit");
                b.Property<bool>("statusTaeed").HasColumnType("bit");
                b.Property<string>("userId_reciver").HasColumnType("nvarchar(450)");
                b.Property<string>("userId_sender").HasColumnType("nvarchar(max)");
                b.HasKey("SendTahieeGhalamehID");
                b.HasIndex("GalamehID");
                b.HasIndex("userId_reciver");
                b.ToTable("Tbl_TahieeGhalamehSend");
            });
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.Vahed", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.Property<int>("IDVahed").ValueGeneratedOnAdd().HasColumnType("int")
                    .UseIdentityColumn();
                b.Property<string>("NameVahed").HasColumnType("nvarchar(max)");
                b.HasKey("IDVahed");
                b.ToTable("Tbl_Vahed");
            });
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.Variteh", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.Property<int>("IDVariteh").ValueGeneratedOnAdd().HasColumnType("int")
                    .UseIdentityColumn();
                b.Property<string>("NoeeVarite").HasColumnType("nvarchar(max)");
                b.HasKey("IDVariteh");
                b.ToTable("Tbl_Variteh");
            });
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.logUser", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.Property<int>("UserLogID").ValueGeneratedOnAdd().HasColumnType("int")
                    .UseIdentityColumn();
                b.Property<string>("LogAction").HasColumnType("nvarchar(max)");
                b.Property<string>("LogBrowser").HasColumnType("nvarchar(max)");
                b.Property<string>("LogDateClouckIn").HasColumnType("nvarchar(max)");
                b.Property<string>("LogIpConnection").HasColumnType("nvarchar(max)");
                b.Property<string>("LogParameter").HasColumnType("nvarchar(max)");
                b.Property<string>("LogUserNameIn").HasColumnType("nvarchar(max)");
                b.HasKey("UserLogID");
                b.ToTable("Tbl_logUser");
            });
            modelBuilder.Entity("Microsoft.AspNetCore.Identity.IdentityRoleClaim<string>", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.Property<int>("Id").ValueGeneratedOnAdd().HasColumnType("int")
                    .UseIdentityColumn();
                b.Property<string>("ClaimType").HasColumnType("nvarchar(max)");
                b.Property<string>("ClaimValue").HasColumnType("nvarchar(max)");
                b.Property<string>("RoleId").IsRequired().HasColumnType("nvarchar(450)");
                b.HasKey("Id");
                b.HasIndex("RoleId");
                b.ToTable("AspNetRoleClaims");
            });
            modelBuilder.Entity("Microsoft.AspNetCore.Identity.IdentityUserClaim<string>", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.Property<int>("Id").ValueGeneratedOnAdd().HasColumnType("int")
                    .UseIdentityColumn();
                b.Property<string>("ClaimType").HasColumnType("nvarchar(max)");
                b.Property<string>("ClaimValue").HasColumnType("nvarchar(max)");
                b.Property<string>("UserId").IsRequired().HasColumnType("nvarchar(450)");
                b.HasKey("Id");
                b.HasIndex("UserId");
                b.ToTable("AspNetUserClaims");
            });
            modelBuilder.Entity("Microsoft.AspNetCore.Identity.IdentityUserLogin<string>", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.Property<string>("LoginProvider").HasColumnType("nvarchar(450)");
                b.Property<string>("ProviderKey").HasColumnType("nvarchar(450)");
                b.Property<string>("ProviderDisplayName").HasColumnType("nvarchar(max)");
                b.Property<string>("UserId").IsRequired().HasColumnType("nvarchar(450)");
                b.HasKey("LoginProvider", "ProviderKey");
                b.HasIndex("UserId");
                b.ToTable("AspNetUserLogins");
            });
            modelBuilder.Entity("Microsoft.AspNetCore.Identity.IdentityUserRole<string>", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.Property<string>("UserId").HasColumnType("nvarchar(450)");
                b.Property<string>("RoleId").HasColumnType("nvarchar(450)");
                b.HasKey("UserId", "RoleId");
                b.HasIndex("RoleId");
                b.ToTable("AspNetUserRoles");
            });
            modelBuilder.Entity("Microsoft.AspNetCore.Identity.IdentityUserToken<string>", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.Property<string>("UserId").HasColumnType("nvarchar(450)");
                b.Property<string>("LoginProvider").HasColumnType("nvarchar(450)");
                b.Property<string>("Name").HasColumnType("nvarchar(450)");
                b.Property<string>("Value").HasColumnType("nvarchar(max)");
                b.HasKey("UserId", "LoginProvider", "Name");
                b.ToTable("AspNetUserTokens");
            });
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.Abyari", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.HasOne("AutomationWeb.DataModelLayer.Entities.MazareeBankDashtAndAyesh", "MazareeBankDashtAndAyeshFK").WithMany().HasForeignKey("IDMazraee").OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
                b.HasOne("AutomationWeb.DataModelLayer.Entities.JobsChart", "JobsChartFK").WithMany().HasForeignKey("JobID").OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
                b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", "UsersFK").WithMany().HasForeignKey("UserID");
                b.Navigation("JobsChartFK");
                b.Navigation("MazareeBankDashtAndAyeshFK");
                b.Navigation("UsersFK");
            });
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.AbyariReferal", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.HasOne("AutomationWeb.DataModelLayer.Entities.Abyari", "Abyari_fk").WithMany().HasForeignKey("AbyariID").OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
                b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", "users_ReciveUserId_fk").WithMany().HasForeignKey("RecieveReferUserID");
                b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", "users_ReferUserId_fk").WithMany().HasForeignKey("ReferUserID");
                b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", "users_main_fk").WithMany().HasForeignKey("mainUserID");
                b.Navigation("Abyari_fk");
                b.Navigation("users_main_fk");
                b.Navigation("users_ReciveUserId_fk");
                b.Navigation("users_ReferUserId_fk");
            });
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.AbyariSend", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.HasOne("AutomationWeb.DataModelLayer.Entities.Abyari", "Abyari_FK").WithMany().HasForeignKey("AbyariID").OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
                b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", "Users_Reciver").WithMany().HasForeignKey("userId_reciver");
                b.Navigation("Abyari_FK");
                b.Navigation("Users_Reciver");
            });
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.AbyariStatus", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.HasOne("AutomationWeb.DataModelLayer.Entities.Abyari", "AbyariFK").WithMany().HasForeignKey("AbyariID").OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
                b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", "UsersFK").WithMany().HasForeignKey("UserID");
                b.Navigation("AbyariFK");
                b.Navigation("UsersFK");
            });
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.AbyariStatusReferal", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.HasOne("AutomationWeb.DataModelLayer.Entities.AbyariStatus", "AbyariStatus_fk").WithMany().HasForeignKey("AbyariStatusID").OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
                b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", "users_ReciveUserId_fk").WithMany().HasForeignKey("RecieveReferUserID");
                b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", "users_ReferUserId_fk").WithMany().HasForeignKey("ReferUserID");
                b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", "users_main_fk").WithMany().HasForeignKey("mainUserID");
                b.Navigation("AbyariStatus_fk");
                b.Navigation("users_main_fk");
                b.Navigation("users_ReciveUserId_fk");
                b.Navigation("users_ReferUserId_fk");
            });
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.AbyariStatusSend", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.HasOne("AutomationWeb.DataModelLayer.Entities.AbyariStatus", "AbyariStatus_FK").WithMany().HasForeignKey("AbyariStatusID").OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
                b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", "Users_Reciver").WithMany().HasForeignKey("userId_reciver");
                b.Navigation("AbyariStatus_FK");
                b.Navigation("Users_Reciver");
            });
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.AbyariZamanbandi", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.HasOne("AutomationWeb.DataModelLayer.Entities.Office", "OfficeFK").WithMany().HasForeignKey("OfficeChartID").OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
                b.HasOne("AutomationWeb.DataModelLayer.Entities.Operation", "OperationFK").WithMany().HasForeignKey("OpertionChartID").OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
                b.Navigation("OfficeFK");
                b.Navigation("OperationFK");
            });
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.AdminStrativeFormLetter", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", "User").WithMany().HasForeignKey("UserID");
                b.Navigation("User");
            });
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.Afat", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.HasOne("AutomationWeb.DataModelLayer.Entities.Dastgah", "Dastgah_FK").WithMany().HasForeignKey("IDCodeDastgah").OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
                b.HasOne("AutomationWeb.DataModelLayer.Entities.MazareeBankDashtAndAyesh", "MazareeBankDashtAndAyeshFK").WithMany().HasForeignKey("IDMazraee").OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
                b.HasOne("AutomationWeb.DataModelLayer.Entities.JobsChart", "JobsChartFK").WithMany().HasForeignKey("JobID").OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
                b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", "UsersFK").WithMany().HasForeignKey("UserID");
                b.Navigation("Dastgah_FK");
                b.Navigation("JobsChartFK");
                b.Navigation("MazareeBankDashtAndAyeshFK");
                b.Navigation("UsersFK");
            });
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.AfatDozSemom", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.HasOne("AutomationWeb.DataModelLayer.Entities.Sam", "Sam_FK").WithMany().HasForeignKey("IDSam");
                b.Navigation("Sam_FK");
            });
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.AfatReferal", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.HasOne("AutomationWeb.DataModelLayer.Entities.Afat", "Afat_fk").WithMany().HasForeignKey("AfatID").OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
                b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", "users_ReciveUserId_fk").WithMany().HasForeignKey("RecieveReferUserID");
                b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", "users_ReferUserId_fk").WithMany().HasForeignKey("ReferUserID");
                b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", "users_main_fk").WithMany().HasForeignKey("mainUserID");
                b.Navigation("Afat_fk");
                b.Navigation("users_main_fk");
                b.Navigation("users_ReciveUserId_fk");
                b.Navigation("users_ReferUserId_fk");
            });
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.AfatSend", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.HasOne("AutomationWeb.DataModelLayer.Entities.Afat", "AfatID_FK").WithMany().HasForeignKey("AfatID").OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
                b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", "Users_Reciver").WithMany().HasForeignKey("userId_reciver");
                b.Navigation("AfatID_FK");
                b.Navigation("Users_Reciver");
            });
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.ControlProjeh", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.HasOne("AutomationWeb.DataModelLayer.Entities.Office", "Offices").WithMany().HasForeignKey("OfficeChartID").OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
                b.HasOne("AutomationWeb.DataModelLayer.Entities.Operation", "Operations").WithMany().HasForeignKey("OpertionChartID").OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
                b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", "ApplicationUsers_Fk").WithMany().HasForeignKey("UserID");
                b.Navigation("ApplicationUsers_Fk");
                b.Navigation("Offices");
                b.Navigation("Operations");
            });
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.ControlProjehSabtAmaliyat", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.HasOne("AutomationWeb.DataModelLayer.Entities.ControlProjeh", "ControlProjeh_fk").WithMany().HasForeignKey("IDProjeh").OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
                b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", "ApplicationUsers_Fk").WithMany().HasForeignKey("UserID");
                b.Navigation("ApplicationUsers_Fk");
                b.Navigation("ControlProjeh_fk");
            });
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.EntesabJabUser", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", "Users").WithMany().HasForeignKey("UserID");
                b.HasOne("AutomationWeb.DataModelLayer.Entities.JobsChart", "Jobs").WithMany().HasForeignKey("jobsChartID").OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
                b.Navigation("Jobs");
                b.Navigation("Users");
            });
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.EntesabPeymankar", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.HasOne("AutomationWeb.DataModelLayer.Entities.PeymankarUser", "PeymankarUser_fk").WithMany().HasForeignKey("IDPeymankar").OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
                b.HasOne("AutomationWeb.DataModelLayer.Entities.Operation", "Operation_fk").WithMany().HasForeignKey("OperitionID").OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
                b.Navigation("Operation_fk");
                b.Navigation("PeymankarUser_fk");
            });
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.EntesabPeymankarToUser", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.HasOne("AutomationWeb.DataModelLayer.Entities.PeymankarUser", "PeymankarUser_fk").WithMany().HasForeignKey("IDPeymankar").OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
                b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", "Users").WithMany().HasForeignKey("UserID");
                b.Navigation("PeymankarUser_fk");
                b.Navigation("Users");
            });
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.GheymatGharadadHajmOperation", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.HasOne("AutomationWeb.DataModelLayer.Entities.PeymankarUser", "Peymankar_FK").WithMany().HasForeignKey("IDPeymankar").OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
                b.HasOne("AutomationWeb.DataModelLayer.Entities.Vahed", "Vahed_FK").WithMany().HasForeignKey("IDVahed").OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
                b.HasOne("AutomationWeb.DataModelLayer.Entities.Operation", "Operation_fk").WithMany().HasForeignKey("OpertionChartID").OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
                b.Navigation("Operation_fk");
                b.Navigation("Peymankar_FK");
                b.Navigation("Vahed_FK");
            });
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.HazineFarayand", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.HasOne("AutomationWeb.DataModelLayer.Entities.Office", "OfficeFK").WithMany().HasForeignKey("OfficeID").OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
                b.Navigation("OfficeFK");
            });
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.Kesht", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.HasOne("AutomationWeb.DataModelLayer.Entities.Dastgah", "Dastgah_FK").WithMany().HasForeignKey("IDCodeDastgah").OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
                b.HasOne("AutomationWeb.DataModelLayer.Entities.MazareeBankDashtAndAyesh", "MazareeBankDashtAndAyeshFK").WithMany().HasForeignKey("IDMazraee").OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
                b.HasOne("AutomationWeb.DataModelLayer.Entities.JobsChart", "JobsChartFK").WithMany().HasForeignKey("JobID").OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
                b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", "UsersFK").WithMany().HasForeignKey("UserID");
                b.Navigation("Dastgah_FK");
                b.Navigation("JobsChartFK");
                b.Navigation("MazareeBankDashtAndAyeshFK");
                b.Navigation("UsersFK");
            });
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.KeshtReferal", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.HasOne("AutomationWeb.DataModelLayer.Entities.Kesht", "Kesht_fk").WithMany().HasForeignKey("KeshtID").OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
                b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", "users_ReciveUserId_fk").WithMany().HasForeignKey("RecieveReferUserID");
                b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", "users_ReferUserId_fk").WithMany().HasForeignKey("ReferUserID");
                b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", "users_main_fk").WithMany().HasForeignKey("mainUserID");
                b.Navigation("Kesht_fk");
                b.Navigation("users_main_fk");
                b.Navigation("users_ReciveUserId_fk");
                b.Navigation("users_ReferUserId_fk");
            });
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.KeshtSend", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.HasOne("AutomationWeb.DataModelLayer.Entities.Kesht", "Kesht_FK").WithMany().HasForeignKey("KeshtID").OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
                b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", "Users_Reciver").WithMany().HasForeignKey("userId_reciver");
                b.Navigation("Kesht_FK");
                b.Navigation("Users_Reciver");
            });
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.Letter", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", "Users").WithMany().HasForeignKey("UserID");
                b.Navigation("Users");
            });
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.LetterRefereal", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.HasOne("AutomationWeb.DataModelLayer.Entities.Letter", "Letter_fk").WithMany().HasForeignKey("LetterID").OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
                b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", "users_ReciveUserId_fk").WithMany().HasForeignKey("RecieveReferUserID");
                b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", "users_ReferUserId_fk").WithMany().HasForeignKey("ReferUserID");
                b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", "users_main_fk").WithMany().HasForeignKey("mainUserID");
                b.Navigation("Letter_fk");
                b.Navigation("users_main_fk");
                b.Navigation("users_ReciveUserId_fk");
                b.Navigation("users_ReferUserId_fk");
            });
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.MazareeBankDashtAndAyesh", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.HasOne("AutomationWeb.DataModelLayer.Entities.MazraeeAsli", "MazraeeAsli_FK").WithMany().HasForeignKey("IDMazraee").OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
                b.HasOne("AutomationWeb.DataModelLayer.Entities.Sen", "Sen_FK").WithMany().HasForeignKey("IDSen").OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
                b.HasOne("AutomationWeb.DataModelLayer.Entities.MazraeeStatus", "MazraeeStatus_FK").WithMany().HasForeignKey("IDStatusCurrent").OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
                b.HasOne("AutomationWeb.DataModelLayer.Entities.Variteh", "Variteh_FK").WithMany().HasForeignKey("IDVariteh").OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
                b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", "ApplicationUsers_FK").WithMany().HasForeignKey("UserID");
                b.Navigation("ApplicationUsers_FK");
                b.Navigation("MazraeeAsli_FK");
                b.Navigation("MazraeeStatus_FK");
                b.Navigation("Sen_FK");
                b.Navigation("Variteh_FK");
            });
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.MazareeManage", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.HasOne("AutomationWeb.DataModelLayer.Entities.MazareeBankDashtAndAyesh", "MazareeBankDashtAndAyesh_FK").WithMany().HasForeignKey("IDMazareeKshtShodeh").OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
                b.Navigation("MazareeBankDashtAndAyesh_FK");
            });
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.MazraeeAsli", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.HasOne("AutomationWeb.DataModelLayer.Entities.Office", "Office_FK").WithMany().HasForeignKey("IDOffice").OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
                b.Navigation("Office_FK");
            });
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.MazraeeManageEntesab", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.HasOne("AutomationWeb.DataModelLayer.Entities.MazareeBankDashtAndAyesh", "MazareeBankDashtAndAyesh_fk").WithMany().HasForeignKey("IDMazareeKshtShodeh").OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
                b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", "Users").WithMany().HasForeignKey("UserID");
                b.Navigation("MazareeBankDashtAndAyesh_fk");
                b.Navigation("Users");
            });
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.PersonelPerymankarGhalameh", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.HasOne("AutomationWeb.DataModelLayer.Entities.TahieeGhalameh", "TahieeGhalameh_FK").WithMany().HasForeignKey("GalamehID").OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
                b.Navigation("TahieeGhalameh_FK");
            });
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.PersonelPerymankarKesht", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.HasOne("AutomationWeb.DataModelLayer.Entities.Kesht", "Kesht_FK").WithMany().HasForeignKey("KeshtID").OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
                b.Navigation("Kesht_FK");
            });
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.PeymankarUser", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.HasOne("AutomationWeb.DataModelLayer.Entities.Dastgah", "Dastgah_FK").WithMany().HasForeignKey("IDNameDastgah").OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
                b.HasOne("AutomationWeb.DataModelLayer.Entities.NoeeMojri", "NoeeMojri_FK").WithMany().HasForeignKey("IDNoeeMojri").OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
                b.HasOne("AutomationWeb.DataModelLayer.Entities.Office", "Office_FK").WithMany().HasForeignKey("OfficeChartID").OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
                b.Navigation("Dastgah_FK");
                b.Navigation("NoeeMojri_FK");
                b.Navigation("Office_FK");
            });
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.RolePatternDetails", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationRoles", "Roles").WithMany().HasForeignKey("RoleID");
                b.HasOne("AutomationWeb.DataModelLayer.Entities.RolePattern", "RP").WithMany().HasForeignKey("RolePatternID").OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
                b.Navigation("Roles");
                b.Navigation("RP");
            });
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.SendLetters", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.HasOne("AutomationWeb.DataModelLayer.Entities.Letter", "Letter_FK").WithMany().HasForeignKey("LetterID").OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
                b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", "Users_Reciver").WithMany().HasForeignKey("userId_reciver");
                b.Navigation("Letter_FK");
                b.Navigation("Users_Reciver");
            });
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.TBazooee", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.HasOne("AutomationWeb.DataModelLayer.Entities.Dastgah", "Dastgah_FK").WithMany().HasForeignKey("IDCodeDastgah").OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
                b.HasOne("AutomationWeb.DataModelLayer.Entities.MazareeBankDashtAndAyesh", "MazareeBankDashtAndAyeshFK").WithMany().HasForeignKey("IDMazraee").OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
                b.HasOne("AutomationWeb.DataModelLayer.Entities.JobsChart", "JobsChartFK").WithMany().HasForeignKey("JobID").OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
                b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", "Users").WithMany().HasForeignKey("UserID");
                b.Navigation("Dastgah_FK");
                b.Navigation("JobsChartFK");
                b.Navigation("MazareeBankDashtAndAyeshFK");
                b.Navigation("Users");
            });
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.TBazooeeReferal", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", "users_ReciveUserId_fk").WithMany().HasForeignKey("RecieveReferUserID");
                b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", "users_ReferUserId_fk").WithMany().HasForeignKey("ReferUserID");
                b.HasOne("AutomationWeb.DataModelLayer.Entities.TBazooee", "TBazooee_fk").WithMany().HasForeignKey("TBazoeeID").OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
                b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", "users_main_fk").WithMany().HasForeignKey("mainUserID");
                b.Navigation("TBazooee_fk");
                b.Navigation("users_main_fk");
                b.Navigation("users_ReciveUserId_fk");
                b.Navigation("users_ReferUserId_fk");
            });
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.TBazooeeSend", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.HasOne("AutomationWeb.DataModelLayer.Entities.TBazooee", "TBazooee_FK").WithMany().HasForeignKey("TBazoeeID").OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
                b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", "Users_Reciver").WithMany().HasForeignKey("userId_reciver");
                b.Navigation("TBazooee_FK");
                b.Navigation("Users_Reciver");
            });
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.TahieeGhalameh", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.HasOne("AutomationWeb.DataModelLayer.Entities.MazareeBankDashtAndAyesh", "MazareeBankDashtAndAyesh_FK").WithMany().HasForeignKey("IDMazraee").OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
                b.HasOne("AutomationWeb.DataModelLayer.Entities.Dastgah", "Dastgah_FK").WithMany().HasForeignKey("IDNameDastgah").OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
                b.HasOne("AutomationWeb.DataModelLayer.Entities.JobsChart", "JobsChart_FK").WithMany().HasForeignKey("JobID").OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
                b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", "ApplicationUsers_FK").WithMany().HasForeignKey("UserID");
                b.Navigation("ApplicationUsers_FK");
                b.Navigation("Dastgah_FK");
                b.Navigation("JobsChart_FK");
                b.Navigation("MazareeBankDashtAndAyesh_FK");
            });
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.TahieeGhalamehReferal", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.HasOne("AutomationWeb.DataModelLayer.Entities.TahieeGhalameh", "TahieeGhalameh_fk").WithMany().HasForeignKey("GalamehID").OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
                b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", "users_ReciveUserId_fk").WithMany().HasForeignKey("RecieveReferUserID");
                b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", "users_ReferUserId_fk").WithMany().HasForeignKey("ReferUserID");
                b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", "users_main_fk").WithMany().HasForeignKey("mainUserID");
                b.Navigation("TahieeGhalameh_fk");
                b.Navigation("users_main_fk");
                b.Navigation("users_ReciveUserId_fk");
                b.Navigation("users_ReferUserId_fk");
            });
            modelBuilder.Entity("AutomationWeb.DataModelLayer.Entities.TahieeGhalamehSend", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.HasOne("AutomationWeb.DataModelLayer.Entities.TahieeGhalameh", "TahieeGhalameh_FK").WithMany().HasForeignKey("GalamehID").OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
                b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", "Users_Reciver").WithMany().HasForeignKey("userId_reciver");
                b.Navigation("TahieeGhalameh_FK");
                b.Navigation("Users_Reciver");
            });
            modelBuilder.Entity("Microsoft.AspNetCore.Identity.IdentityRoleClaim<string>", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationRoles", null).WithMany().HasForeignKey("RoleId").OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
            });
            modelBuilder.Entity("Microsoft.AspNetCore.Identity.IdentityUserClaim<string>", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", null).WithMany().HasForeignKey("UserId").OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
            });
            modelBuilder.Entity("Microsoft.AspNetCore.Identity.IdentityUserLogin<string>", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", null).WithMany().HasForeignKey("UserId").OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
            });
            modelBuilder.Entity("Microsoft.AspNetCore.Identity.IdentityUserRole<string>", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationRoles", null).WithMany().HasForeignKey("RoleId").OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
                b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", null).WithMany().HasForeignKey("UserId").OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
            });
            modelBuilder.Entity("Microsoft.AspNetCore.Identity.IdentityUserToken<string>", (System.Action<Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder>)delegate (Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder b) {
                b.HasOne("AutomationWeb.DataModelLayer.Entities.ApplicationUsers", null).WithMany().HasForeignKey("UserId").OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
            });
#pragma warning restore 612, 618
        }
    }
}

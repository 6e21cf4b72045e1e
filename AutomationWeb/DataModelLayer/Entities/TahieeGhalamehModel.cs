/*
 * Models the Ghalameh workflow in six entities: a daily work record, its referral and send rows, a
 * periodic status record built on one work record, and that status record's own referral and send
 * rows. Each child row points at its parent by GalamehID or by IDStatusTahieeGhalameh, and each
 * referral row links three users through separately attributed navigations. Relationships exist
 * only where a ForeignKey attribute names a property, and the other id columns are plain values.
 * Column types for dates differ between entities, with some dates stored as strings and others as
 * DateTime.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.Entities
{
    #region Tahieh Ghalameh

    public class TahieeGhalameh
    {
        [Key] 
        public int GalamehID { get; set; }

        /// <summary>
        /// Each Emroz figure has a matching TaEmroz column. The entity stores both and computes
        /// neither, so the writer decides how the running value is kept.
        /// </summary>
        public float HektarGhalamehEmroz { get; set; }

        /// <summary>
        /// float keeps about seven significant digits, so 123456.78 is stored as 123456.78125, and
        /// large running hectare totals lose precision in their second decimal.
        /// </summary>
        public float HektarGhalamehTaEmroz { get; set; }

        /// <summary>
        /// DarsadOft is a string, so any percentage arithmetic must parse it first.
        /// </summary>
        public string DarsadOft { get; set; }

        public int CountBandelBorideEmroz { get; set; }

        public int CountBandelBorideTaEmroz { get; set; }

        /// <summary>
        /// The Count, Taeed and Jarimeh bandel figures are separate ints, and none of them is
        /// derived from another in this class.
        /// </summary>
        public int TaeedBandelBorideEmroz { get; set; }

        public int TaeedBandelBorideTaEmroz { get; set; }

        /// <summary>
        /// Trailer counts are kept per capacity, 10 and 5 ton, and again for the Mashini set
        /// further down, each as its own Emroz and TaEmroz pair.
        /// </summary>
        public int CountTreily10TonEmroz { get; set; }

        public int CountTreily10TonTaEmroz { get; set; }

        public int CountTreily5TonEmroz { get; set; }

        public int CountTreily5TonTaEmroz { get; set; }

        public string NoeeTaheeGhalameh { get; set; }

        public string UserID { get; set; }

        /// <summary>
        /// OfficeID, MahalErsal, IDPeymankar, OperitionID, IDMonyGharadad and MainLetterID have no
        /// navigation properties, so no relationships are mapped for them.
        /// </summary>
        public int OfficeID { get; set; }

        /// <summary>
        /// CreateDate, Month and Year are strings. SendSanadDate and DateSendModiriyat are
        /// non-nullable DateTime values that read DateTime.MinValue until set.
        /// </summary>
        public string CreateDate { get; set; }

        public int MahalErsal { get; set; }

        public int IDMazraee { get; set; }

        public int IDPeymankar { get; set; }

        public int IDNameDastgah { get; set; }

        public int OperitionID { get; set; }

        public string Month { get; set; }

        public string Year { get; set; }

        /// <summary>
        /// DraftType, SendModiriyat and GalamehType are byte codes from 0 to 255, and the entity
        /// puts no limit on which codes are stored.
        /// </summary>
        public byte DraftType { get; set; }

        public DateTime SendSanadDate { get; set; }

        public int JobID { get; set; }

        public byte SendModiriyat { get; set; }

        public DateTime DateSendModiriyat { get; set; }

        /// <summary>
        /// The bargiri counts keep their own Jarimeh, TaEmroz and TaeedShodeh columns, separate
        /// from the borideh counts above.
        /// </summary>
        public int CountJarimehBandelBorideh { get; set; }

        public int CountBandelBargiri { get; set; }

        public int CountJarimehBandelBargiri { get; set; }

        public string Description { get; set; }

        public int CountBandelBargiriTaEmroz { get; set; }

        public int CountBandelBargiriTaeedShodeh { get; set; }

        public int IDMonyGharadad { get; set; }

        /// <summary>
        /// The Mashini hectare and trailer columns mirror the non-Mashini ones above as an
        /// independent set, and nothing sums the two sets here.
        /// </summary>
        public float HektarGhalamehEmrozMashini { get; set; }

        public float HektarGhalamehTaEmrozMashini { get; set; }

        public int CountTreily10TonMashiniEmroz { get; set; }

        public int CountTreily10TonMashiniTaEmroz { get; set; }

        public int CountTreily5TonMashiniEmroz { get; set; }

        public int CountTreily5TonmashiniTaEmroz { get; set; }
        public byte GalamehType { get; set; }

        public int MainLetterID { get; set; }
        public string YearZeraee { get; set; }




        #region Navigation Property

        /// <summary>
        /// IDMazraee links to MazareeBankDashtAndAyesh, not to MazraeeAsli, so its value must be a
        /// key of that table.
        /// </summary>
        [ForeignKey("IDMazraee")]
        public virtual MazareeBankDashtAndAyesh MazareeBankDashtAndAyesh_FK { get; set; }

        /// <summary>
        /// JobID and IDNameDastgah are non-nullable ints, so each record requires a JobsChart row
        /// and a Dastgah row.
        /// </summary>
        [ForeignKey("JobID")]
        public virtual JobsChart JobsChart_FK { get; set; }

        [ForeignKey("IDNameDastgah")]
        public virtual Dastgah Dastgah_FK { get; set; }

        /// <summary>
        /// UserID is a string reference, so this user link is optional in the mapping, unlike the
        /// int links above.
        /// </summary>
        [ForeignKey("UserID")]
        public virtual ApplicationUsers ApplicationUsers_FK { get; set; }


        #endregion
    }

    #endregion

    #region Taheeh Ghalameh Referral 

    public class TahieeGhalamehReferal
    {
        [Key]
        public int ReferralGalamehID { get; set; }

        /// <summary>
        /// GalamehID ties each referral to one TahieeGhalameh, and nothing here limits how many
        /// referral rows share it.
        /// </summary>
        public int GalamehID { get; set; }

        public string mainUserID { get; set; }

        public string ReferUserID { get; set; }

        public string RecieveReferUserID { get; set; }

        public DateTime ReferDate { get; set; }

        public byte ReadTypeRecive { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// SenderJobID and ReciveJobID are strings, unlike the int JobID on TahieeGhalameh, and
        /// they have no navigation, so no job relationship is mapped.
        /// </summary>
        public string SenderJobID { get; set; }

        public string ReciveJobID { get; set; }

        public string UserSenderSignaturID { get; set; }

        public string UserReciveSignaturID { get; set; }

        /// <summary>
        /// Both status flags read false on a row created without setting them.
        /// </summary>
        public  bool statusTaeedRecive { get; set; }

        public bool statusErja { get; set; }


        #region Navigation Property

        [ForeignKey("GalamehID")]
        public virtual TahieeGhalameh TahieeGhalameh_fk { get; set; }

        /// <summary>
        /// Three navigations target ApplicationUsers, so each needs its own attribute to bind it to
        /// the right string column.
        /// </summary>
        [ForeignKey("mainUserID")]
        public virtual ApplicationUsers users_main_fk { get; set; }

        [ForeignKey("ReferUserID")]
        public virtual ApplicationUsers users_ReferUserId_fk { get; set; }

        [ForeignKey("RecieveReferUserID")]
        public virtual ApplicationUsers users_ReciveUserId_fk { get; set; }


        #endregion
    }

    #endregion

    #region Tahieeh Ghalameh Send

    public class TahieeGhalamehSend
    {
        [Key]
        public int SendTahieeGhalamehID { get; set; }

        public int GalamehID { get; set; }

        /// <summary>
        /// SentGalamehDate is a DateTime, while the parent's CreateDate is a string, so comparing
        /// the two needs parsing.
        /// </summary>
        public DateTime SentGalamehDate { get; set; }

        /// <summary>
        /// Beside userId_sender and userId_reciver there is a third user column, UserId. Only
        /// userId_reciver has a navigation property.
        /// </summary>
        public string userId_sender { get; set; }

        public string userId_reciver { get; set; }

        public bool ReadType { get; set; }

        public bool statusErsal { get; set; }

        public bool statusTaeed { get; set; }

        public string Description { get; set; }

        public string UserId { get; set; }


        #region  Navigation

        [ForeignKey("userId_reciver")]
        public virtual ApplicationUsers Users_Reciver { get; set; }

        [ForeignKey("GalamehID")]
        public virtual TahieeGhalameh TahieeGhalameh_FK { get; set; }

        #endregion
    }

    #endregion

    #region Tahieeh Ghalameh Status

    public class TahieeGhalamehStatus
    {
        [Key]
        public int IDStatusTahieeGhalameh { get; set; }

        /// <summary>
        /// IDPeymankar and IDCodeHazine are plain ints with no mapped relationship.
        /// </summary>
        public int IDPeymankar { get; set; }

        public string NumberStatus { get; set; }

        public string Month { get; set; }

        public string Year { get; set; }

        /// <summary>
        /// DateAz, DateTa and the send dates are strings, so period filters on them compare text
        /// unless callers parse.
        /// </summary>
        public string DateAz { get; set; }

        public string DateTa { get; set; }

        public int GalamehID { get; set; }

        public string UserID { get; set; }

        public byte DraftType { get; set; }

        public string SendSanadDate { get; set; }

        /// <summary>
        /// AnjamShode, Jarimeh and TaeedShodeh are doubles stored side by side, and the entity does
        /// not derive TaeedShodeh from the other two.
        /// </summary>
        public double AnjamShode { get; set; }

        public double Jarimeh { get; set; }

        public double TaeedShodeh { get; set; }

        public string Description { get; set; }

        public DateTime DateCreate { get; set; }

        public int JobID { get; set; }

        public int IDCodeHazine { get; set; }

        public string NumberDoc { get; set; }

        /// <summary>
        /// Each Send byte code has its own Date string: SendMoavenat with DateSendMoavenat,
        /// SendModiriatStatus with DateSendModiratStatus, SendMoavenKeshsavarzi with
        /// DateSendMoavenKeshavarzi, and SendMali with DateSendMaili. Nothing in this class keeps
        /// each pair in step.
        /// </summary>
        public byte SendMoavenat { get; set; }

        public string DateSendMoavenat { get; set; }

        public byte SendModiriatStatus { get; set; }

        public string DateSendModiratStatus { get; set; }

        public byte SendMoavenKeshsavarzi { get; set; }

        public string DateSendMoavenKeshavarzi { get; set; }

        public byte SendMali { get; set; }

        public string DateSendMaili { get; set; }

        /// <summary>
        /// IsInDraft is a bool while DraftType is a byte code. They are separate columns, and
        /// neither is set from the other here.
        /// </summary>
        public bool IsInDraft { get; set; }

        public int MainLetterID { get; set; }

        /// <summary>
        /// ConvertToHororf is stored text, not computed from any amount by this class.
        /// </summary>
        public string ConvertToHororf { get; set; }

        public string YearZeraee { get; set; }

        #region Navigation Property

        [ForeignKey("UserID")]
        public virtual ApplicationUsers UsersFK { get; set; }

        /// <summary>
        /// GalamehID is a non-nullable int, so each status record requires a TahieeGhalameh row.
        /// </summary>
        [ForeignKey("GalamehID")]
        public virtual TahieeGhalameh TahieeGhalamehFK { get; set; }

        #endregion
    }

    #endregion

    #region Tahieh Ghalameh Status Referral 

    public class TahieeGhalamehStatusReferall
    {
        [Key]
        public int ReferralTahieeGhalamehStatusID { get; set; }

        public int IDStatusTahieeGhalameh { get; set; }

        public string mainUserID { get; set; }

        public string ReferUserID { get; set; }

        public string RecieveReferUserID { get; set; }

        public DateTime ReferDate { get; set; }

        /// <summary>
        /// ReadTypeSender and ReadTypeSignature are extra read codes beside ReadTypeRecive, and the
        /// other referral entities do not carry them.
        /// </summary>
        public byte ReadTypeSender { get; set; }

        public byte ReadTypeSignature { get; set; }

        public string Description { get; set; }

        public byte ReadTypeRecive { get; set; }

        public string SenderJobID { get; set; }

        public string ReciveJobID { get; set; }
        public string UserSenderSignaturID { get; set; }
        public string UserReciveSignaturID { get; set; }

        public bool statusTaeedRecive { get; set; }

        public bool statusErja { get; set; }
        

        #region Navigation Property

        /// <summary>
        /// This points at the status record, not at TahieeGhalameh directly, so reaching the work
        /// record goes through TahieeGhalamehStatus_fk and its GalamehID.
        /// </summary>
        [ForeignKey("IDStatusTahieeGhalameh")]
        public virtual TahieeGhalamehStatus TahieeGhalamehStatus_fk { get; set; }

        [ForeignKey("mainUserID")]
        public virtual ApplicationUsers users_main_fk { get; set; }

        [ForeignKey("ReferUserID")]
        public virtual ApplicationUsers users_ReferUserId_fk { get; set; }

        [ForeignKey("RecieveReferUserID")]
        public virtual ApplicationUsers users_ReciveUserId_fk { get; set; }

        #endregion

    }

    #endregion

    #region Taheeh Ghalameh Status Send

    public class TahieeGhalamehStatusSend
    {
        [Key]
        public int SendStatusTahieeGhalamehID { get; set; }

        public int IDStatusTahieeGhalameh { get; set; }

        /// <summary>
        /// This date belongs to a status send, and it is a separate column from SentGalamehDate on
        /// TahieeGhalamehSend.
        /// </summary>
        public DateTime SendTahieeGhalamehDate { get; set; }

        public string userId_sender { get; set; }

        public string userId_reciver { get; set; }

        public bool ReadType { get; set; }

        public bool statusErsal { get; set; }

        public bool statusTaeed { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// UserId sits beside the sender and receiver columns, and like userId_sender it has no
        /// navigation.
        /// </summary>
        public string UserId { get; set; }


        #region  Navigation

        [ForeignKey("userId_reciver")]
        public virtual ApplicationUsers Users_Reciver { get; set; }

        /// <summary>
        /// IDStatusTahieeGhalameh is a non-nullable int, so each send row requires a
        /// TahieeGhalamehStatus parent.
        /// </summary>
        [ForeignKey("IDStatusTahieeGhalameh")]
        public virtual TahieeGhalamehStatus TahieeGhalamehStatus_FK { get; set; }

        #endregion
    }

    #endregion
  
}

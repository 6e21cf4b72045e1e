/*
 * Records daily work by a Dastgah on a MazareeBankDashtAndAyesh row for a user and job, plus
 * referral rows that hand the record between users. Each TBazooeeReferal points at its TBazooee
 * through TBazoeeID and at three users through separately attributed navigations.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.Entities
{
    #region T bazooee

    public class TBazooee
    {
        [Key]
        public int TBazoeeID { get; set; }

        public int IDCodeDastgah { get; set; }

        public string UserID { get; set; }

        public int OperitionID { get; set; }

        /// <summary>
        /// KarkardEmroz, KarkardTaEmrooz and Baghemandeh are stored floats. This class computes
        /// none of them from the others, so writers supply each value.
        /// </summary>
        public float KarkardEmroz { get; set; }

        public float KarkardTaEmrooz { get; set; }

        public float Baghemandeh { get; set; }

        public float KarkardTime { get; set; }

        /// <summary>
        /// DateCreate, MonthBazoee and YearBazoee are strings. SendSanadDate and DateSendModiriat
        /// are non-nullable DateTime values that read DateTime.MinValue until set.
        /// </summary>
        public string DateCreate { get; set; }

        public int IDMazraee { get; set; }

        public string MonthBazoee { get; set; }

        public string YearBazoee { get; set; }

        public int IDPeymankar { get; set; }

        public byte DraftType { get; set; }

        public DateTime SendSanadDate { get; set; }
        public float jarimeh { get; set; }
        /// <summary>
        /// IDVahed, IDPeymankar, OperitionID, IDMonyGharadad and MainLetterID have no navigation
        /// properties, so no relationships are mapped for them.
        /// </summary>
        public int IDVahed { get; set; }
        public int JobID { get; set; }
        public byte SendModiriat { get; set; }
        public DateTime DateSendModiriat { get; set; }
        public int IDMonyGharadad { get; set; }
        public string NoeeAdavat { get; set; }
        /// <summary>
        /// TBazoeeType, DraftType and SendModiriat are byte codes from 0 to 255.
        /// </summary>
        public byte TBazoeeType { get; set; }
        public int MainLetterID { get; set; }
        public string YearZeraee { get; set; }

        #region Navigation Property

        /// <summary>
        /// The key column here is IDCodeDastgah, while other entities use IDNameDastgah. Both
        /// attributes point at Dastgah.
        /// </summary>
        [ForeignKey("IDCodeDastgah")]
        public virtual Dastgah Dastgah_FK { get; set; }

        [ForeignKey("IDMazraee")]
        public virtual MazareeBankDashtAndAyesh MazareeBankDashtAndAyeshFK { get; set; }

        [ForeignKey("JobID")]
        public virtual JobsChart JobsChartFK { get; set; }

        /// <summary>
        /// UserID is a string, so this user link is optional in the mapping, while the three int
        /// links above are required.
        /// </summary>
        [ForeignKey("UserID")]
        public virtual ApplicationUsers Users { get; set; }


        #endregion
    }

    #endregion

    #region TBazooee Referral

    public class TBazooeeReferal
    {
        [Key]
        public int ReferralTBazoeeID { get; set; }

        /// <summary>
        /// TBazoeeID ties each referral to one TBazooee, and nothing here caps how many referrals
        /// one record has.
        /// </summary>
        public int TBazoeeID { get; set; }

        public string mainUserID { get; set; }

        public string ReferUserID { get; set; }

        public string RecieveReferUserID { get; set; }

        public DateTime ReferDate { get; set; }

        public byte ReadTypeRecive { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// The job and signature ids are strings without navigations, so they are not tied to
        /// JobsChart the way the int JobID on TBazooee is.
        /// </summary>
        public string SenderJobID { get; set; }

        public string ReciveJobID { get; set; }

        public string UserSenderSignaturID { get; set; }

        public string UserReciveSignaturID { get; set; }

        public bool statusTaeedRecive { get; set; }

        public bool statusErja { get; set; }


        #region Navigation Property

        [ForeignKey("TBazoeeID")]
        public virtual TBazooee TBazooee_fk { get; set; }

        /// <summary>
        /// All three user navigations target ApplicationUsers, so each carries its own attribute to
        /// bind it to the right string column.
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
}

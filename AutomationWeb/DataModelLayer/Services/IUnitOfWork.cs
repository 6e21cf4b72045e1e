/*
 * Declares one contract that bundles a GenericClass repository for each data type the application
 * works with, together with BeginTransaction, save and Dispose. Callers reach a repository through
 * a read-only property, work with it, and use save, BeginTransaction and Dispose on the same
 * instance. The interface enforces no order among these calls, so any order a caller relies on
 * comes from the implementing class. A new data type is added by declaring another GenericClass<T>
 * property here and supplying it in every implementation.
 */
using AutomationWeb.DataModelLayer.Repository;
namespace AutomationWeb.DataModelLayer.Services
{
/// <summary>
/// Dispose is declared as a plain member rather than inherited from IDisposable, so a variable
/// typed as IUnitOfWork cannot be used in a using statement, and callers holding this type must
/// call Dispose explicitly.
/// </summary>
public interface IUnitOfWork
{
        /// <summary>
        /// Every property returns the concrete GenericClass&lt;T&gt; rather than an interface, so
        /// any substitute, such as a test double, has to be a GenericClass&lt;T&gt; or a subclass
        /// of it. All properties are get-only: callers can read a repository through this contract
        /// but cannot assign one.
        /// </summary>
        AutomationWeb.DataModelLayer.Repository.GenericClass<AutomationWeb.DataModelLayer.Entities.ApplicationUsers> userManagerUW { get; }

        /// <summary>
        /// Paired with userManagerUW over ApplicationUsers; despite the Manager wording, both are
        /// ordinary GenericClass instances with the same members as every other repository here.
        /// </summary>
        AutomationWeb.DataModelLayer.Repository.GenericClass<AutomationWeb.DataModelLayer.Entities.ApplicationRoles> roleManagerUW { get; }


        /// <summary>
        /// Property names follow no single casing rule: some start lower-case (jobsChartUW,
        /// reportUW, officeUW) and others upper-case (DastgahUW, VahedUW), so callers must use each
        /// name exactly as declared.
        /// </summary>
        AutomationWeb.DataModelLayer.Repository.GenericClass<AutomationWeb.DataModelLayer.Entities.JobsChart> jobsChartUW { get; }

        AutomationWeb.DataModelLayer.Repository.GenericClass<AutomationWeb.DataModelLayer.Entities.Report> reportUW { get; }


        AutomationWeb.DataModelLayer.Repository.GenericClass<AutomationWeb.DataModelLayer.Entities.Office> officeUW { get; }
        /// <summary>
        /// Both userjobUW and EntesabJabUserUW are typed GenericClass&lt;EntesabJabUser&gt;, so two
        /// properties reach the same entity type; changing that repository's type means updating
        /// both declarations and both implementations.
        /// </summary>
        AutomationWeb.DataModelLayer.Repository.GenericClass<AutomationWeb.DataModelLayer.Entities.EntesabJabUser> userjobUW { get; }
        AutomationWeb.DataModelLayer.Repository.GenericClass<AutomationWeb.DataModelLayer.Entities.EntesabPeymankar> EntesabPeymankarUW { get; }
        AutomationWeb.DataModelLayer.Repository.GenericClass<AutomationWeb.DataModelLayer.Entities.RolePattern> rolepatternUW { get; }
        AutomationWeb.DataModelLayer.Repository.GenericClass<AutomationWeb.DataModelLayer.Entities.RolePatternDetails> rolepatterndetailsUW { get; }
        AutomationWeb.DataModelLayer.Repository.GenericClass<AutomationWeb.DataModelLayer.Entities.Operation> opertionUW { get; }
        AutomationWeb.DataModelLayer.Repository.GenericClass<AutomationWeb.DataModelLayer.Entities.PeymankarUser> peymankaruserUW { get; }
        /// <summary>
        /// Unlike most properties, the type argument here comes from the ViewModels namespace
        /// rather than Entities, so this repository is built over a view model type;
        /// Vm_TblMazareeBankDashtAndAyeshViewModelUW does the same.
        /// </summary>
        AutomationWeb.DataModelLayer.Repository.GenericClass<AutomationWeb.DataModelLayer.ViewModels.PeymankarUserGheymatViewModel> peymankaruserGheymatUW { get; }
        AutomationWeb.DataModelLayer.Repository.GenericClass<AutomationWeb.DataModelLayer.Entities.Dastgah> DastgahUW { get; }
        AutomationWeb.DataModelLayer.Repository.GenericClass<AutomationWeb.DataModelLayer.Entities.NoeeMojri> NoeeMojriUW { get; }
        AutomationWeb.DataModelLayer.Repository.GenericClass<AutomationWeb.DataModelLayer.Entities.GheymatGharadadHajmOperation> GheymatGharadadHajmOperationUW { get;}
        AutomationWeb.DataModelLayer.Repository.GenericClass<AutomationWeb.DataModelLayer.Entities.Vahed> VahedUW { get;}
        AutomationWeb.DataModelLayer.Repository.GenericClass<AutomationWeb.DataModelLayer.Entities.MazraeeAsli> MazraeeAsliUW { get;}
        AutomationWeb.DataModelLayer.Repository.GenericClass<AutomationWeb.DataModelLayer.Entities.MazareeBankDashtAndAyesh> MazareeBankDashtAndAyeshUW { get;}
        AutomationWeb.DataModelLayer.Repository.GenericClass<AutomationWeb.DataModelLayer.Entities.MazraeeStatus> MazraeeStatusUW { get;}
         /// <summary>
         /// A property name does not always match its type argument: AbyariSabtUW is over Abyari,
         /// and AbyariReferealUW is over AbyariReferal. When looking for uses of a repository,
         /// search by the type argument as well as by the property name.
         /// </summary>
         AutomationWeb.DataModelLayer.Repository.GenericClass<AutomationWeb.DataModelLayer.Entities.Abyari> AbyariSabtUW { get;}
        AutomationWeb.DataModelLayer.Repository.GenericClass<AutomationWeb.DataModelLayer.Entities.Variteh> VaritehUW { get;}
        AutomationWeb.DataModelLayer.Repository.GenericClass<AutomationWeb.DataModelLayer.Entities.Sen> SenUW { get;}
        /// <summary>
        /// Letter, SendLetters and LetterRefereal each get their own repository, so work that
        /// touches several of them goes through several properties on the same instance.
        /// </summary>
        AutomationWeb.DataModelLayer.Repository.GenericClass<AutomationWeb.DataModelLayer.Entities.Letter> LetterUW { get;}
        AutomationWeb.DataModelLayer.Repository.GenericClass<AutomationWeb.DataModelLayer.Entities.AdminStrativeFormLetter> AdminStrativeFormLetterUW { get;}
        AutomationWeb.DataModelLayer.Repository.GenericClass<AutomationWeb.DataModelLayer.Entities.SendLetters> SendLettersUW { get;}
        AutomationWeb.DataModelLayer.Repository.GenericClass<AutomationWeb.DataModelLayer.ViewModels.Vm_TblMazareeBankDashtAndAyeshViewModel> Vm_TblMazareeBankDashtAndAyeshViewModelUW { get;}
        AutomationWeb.DataModelLayer.Repository.GenericClass<AutomationWeb.DataModelLayer.Entities.LetterRefereal> LetterReferealUW { get;}
        /// <summary>
        /// AbyariSend and AbyariReferal, and AbyariStatusSend and AbyariStatusReferal below, give
        /// both Abyari and AbyariStatus a matching Send and Referal type, each with its own
        /// property.
        /// </summary>
        AutomationWeb.DataModelLayer.Repository.GenericClass<AutomationWeb.DataModelLayer.Entities.AbyariSend> AbyariSendUW { get;}
        AutomationWeb.DataModelLayer.Repository.GenericClass<AutomationWeb.DataModelLayer.Entities.AbyariReferal> AbyariReferealUW { get;}
        AutomationWeb.DataModelLayer.Repository.GenericClass<AutomationWeb.DataModelLayer.Entities.AbyariStatus> AbyariStatusUW { get;}
        AutomationWeb.DataModelLayer.Repository.GenericClass<AutomationWeb.DataModelLayer.Entities.AbyariStatusSend> AbyariStatusSendUW { get;}
        AutomationWeb.DataModelLayer.Repository.GenericClass<AutomationWeb.DataModelLayer.Entities.AbyariStatusReferal> AbyariStatusReferalUW { get;}
        AutomationWeb.DataModelLayer.Repository.GenericClass<AutomationWeb.DataModelLayer.Entities.HazineFarayand> HazineFarayandUW { get;}
        AutomationWeb.DataModelLayer.Repository.GenericClass<AutomationWeb.DataModelLayer.Entities.MazareeManage> MazareeManageUW { get;}
        /// <summary>
        /// MazraeeManageEntesab and MenholManageEntesab are separate entity types with separate
        /// properties, even though their names follow the same pattern.
        /// </summary>
        AutomationWeb.DataModelLayer.Repository.GenericClass<AutomationWeb.DataModelLayer.Entities.MazraeeManageEntesab> MazraeeManageEntesabUW { get; }
        AutomationWeb.DataModelLayer.Repository.GenericClass<AutomationWeb.DataModelLayer.Entities.ControlProjeh> ControlProjehUW { get;}
        AutomationWeb.DataModelLayer.Repository.GenericClass<AutomationWeb.DataModelLayer.Entities.ControlProjehSabtAmaliyat> ControlProjehSabtAmaliyatUW { get;}
        AutomationWeb.DataModelLayer.Repository.GenericClass<AutomationWeb.DataModelLayer.Entities.AbyariZamanbandi> AbyariZamanbandiUW { get;}
        AutomationWeb.DataModelLayer.Repository.GenericClass<AutomationWeb.DataModelLayer.Entities.TahieeGhalameh> TahieeGhalamehUW { get;}
        AutomationWeb.DataModelLayer.Repository.GenericClass<AutomationWeb.DataModelLayer.Entities.PersonelPerymankarGhalameh> PersonelPerymankarGhalamehUW { get;}
        AutomationWeb.DataModelLayer.Repository.GenericClass<AutomationWeb.DataModelLayer.Entities.PersonelPerymankarKesht> PersonelPerymankarKeshtUW { get;}
        AutomationWeb.DataModelLayer.Repository.GenericClass<AutomationWeb.DataModelLayer.Entities.Kesht> KeshtUW { get;}
        AutomationWeb.DataModelLayer.Repository.GenericClass<AutomationWeb.DataModelLayer.Entities.logUser> logUserUW { get;}
	    AutomationWeb.DataModelLayer.Repository.GenericClass<AutomationWeb.DataModelLayer.Entities.EntesabPeymankarToUser> EntesabPeymankarToUserUW { get; }
        AutomationWeb.DataModelLayer.Repository.GenericClass<AutomationWeb.DataModelLayer.Entities.TBazooee> TBazooeeUW { get;}
        AutomationWeb.DataModelLayer.Repository.GenericClass<AutomationWeb.DataModelLayer.Entities.Afat> AfatUW { get;}
        AutomationWeb.DataModelLayer.Repository.GenericClass<AutomationWeb.DataModelLayer.Entities.AfatDozSemom> AfatDozSemomUW { get;}
        AutomationWeb.DataModelLayer.Repository.GenericClass<AutomationWeb.DataModelLayer.Entities.AlafHarz> AlafHarzUW { get;}
        AutomationWeb.DataModelLayer.Repository.GenericClass<AutomationWeb.DataModelLayer.Entities.Sam> SamUW { get;}
        /// <summary>
        /// Kesht, TahieeGhalameh, TBazooee, Afat and MenholDayView each also have a Send type and a
        /// Referal type, following the same pattern as Abyari. Each of these types has its own
        /// property, so adding a new type of this kind takes three new properties.
        /// </summary>
        AutomationWeb.DataModelLayer.Repository.GenericClass<AutomationWeb.DataModelLayer.Entities.KeshtSend> KeshtSendUW { get;}
        AutomationWeb.DataModelLayer.Repository.GenericClass<AutomationWeb.DataModelLayer.Entities.KeshtReferal> KeshtReferalUW { get;}
        AutomationWeb.DataModelLayer.Repository.GenericClass<AutomationWeb.DataModelLayer.Entities.TahieeGhalamehSend> TahieeGhalamehSendUW { get;}
        AutomationWeb.DataModelLayer.Repository.GenericClass<AutomationWeb.DataModelLayer.Entities.TahieeGhalamehReferal> TahieeGhalamehReferalUW { get;}
        AutomationWeb.DataModelLayer.Repository.GenericClass<AutomationWeb.DataModelLayer.Entities.TBazooeeSend> TBazooeeSendUW { get;}
        AutomationWeb.DataModelLayer.Repository.GenericClass<AutomationWeb.DataModelLayer.Entities.TBazooeeReferal> TBazooeeReferalUW { get;}
        AutomationWeb.DataModelLayer.Repository.GenericClass<AutomationWeb.DataModelLayer.Entities.AfatSend> AfatSendUW { get;}
        AutomationWeb.DataModelLayer.Repository.GenericClass<AutomationWeb.DataModelLayer.Entities.AfatReferal> AfatReferalUW { get;}
        AutomationWeb.DataModelLayer.Repository.GenericClass<AutomationWeb.DataModelLayer.Entities.MenholDayView> MenholDayViewUW { get;}
        AutomationWeb.DataModelLayer.Repository.GenericClass<AutomationWeb.DataModelLayer.Entities.MenholManage> MenholManageUW { get;}
        AutomationWeb.DataModelLayer.Repository.GenericClass<AutomationWeb.DataModelLayer.Entities.MenholManageEntesab> MenholManageEntesabUW { get;}
        AutomationWeb.DataModelLayer.Repository.GenericClass<AutomationWeb.DataModelLayer.Entities.MenholDayViewSend> MenholDayViewSendUW { get;}
        AutomationWeb.DataModelLayer.Repository.GenericClass<AutomationWeb.DataModelLayer.Entities.MenholDayViewReferal> MenholDayViewReferalUW { get;}
	    /// <summary>
	    /// This second property over EntesabJabUser is separate from userjobUW.
	    /// </summary>
	    AutomationWeb.DataModelLayer.Repository.GenericClass<AutomationWeb.DataModelLayer.Entities.EntesabJabUser> EntesabJabUserUW { get;}

        /// <summary>
        /// The return type is the IEntitiyDatabaseTransaction abstraction rather than a
        /// provider-specific transaction, so callers depend only on that interface's members.
        /// Nothing in this contract ties BeginTransaction to save, so this signature does not
        /// determine whether save runs inside an open transaction.
        /// </summary>
        IEntitiyDatabaseTransaction BeginTransaction();




        /// <summary>
        /// Takes no arguments and returns void, so callers get no count of affected rows and no
        /// success flag; a caller cannot learn the outcome of a save from its return value.
        /// </summary>
        void save();

        /// <summary>
        /// Because this is not IDisposable.Dispose, calling it through the interface is the only
        /// way to release the instance when the variable is typed as IUnitOfWork.
        /// </summary>
        void Dispose();
}
}

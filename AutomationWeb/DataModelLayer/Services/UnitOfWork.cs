/*
 * Groups one database context with a large set of generic repositories, so callers can reach many
 * entity sets and commit them together. Each repository property builds its GenericClass on first
 * read, passing the same stored context, and returns that cached instance on later reads. All
 * repositories share that context, so changes staged through any of them are written together when
 * save calls SaveChanges once. BeginTransaction wraps the same context in a new transaction object
 * on each call. Dispose releases the context, and the cached repositories still refer to it
 * afterwards.
 */
using AutomationWeb.DataModelLayer.Entities;
using AutomationWeb.DataModelLayer.Repository;
using AutomationWeb.DataModelLayer.Services.TransactionInterFace;
using AutomationWeb.DataModelLayer.ViewModels;
using System;

namespace AutomationWeb.DataModelLayer.Services
{
    /// <summary>
    /// Disposing an instance disposes the context handed to the constructor, so the instance owns
    /// that context for its whole lifetime. It is used through IUnitOfWork and IDisposable, and the
    /// repository properties below are its only state apart from the context.
    /// </summary>
    public class UnitOfWork : IDisposable, IUnitOfWork
    {
        /// <summary>
        /// The single context every repository below is built from. It is readonly and set once in
        /// the constructor, so every repository this instance creates stays tied to that one
        /// context and can never be moved to another.
        /// </summary>
        private readonly ApplicationDbContex _context;

        /// <summary>
        /// Each repository field starts as null and is filled by its matching property on first
        /// read. A field whose property is never read never allocates a repository, so a request
        /// touching three entity sets builds only three of these objects.
        /// </summary>
        private GenericClass<ApplicationUsers> _userManager;


        private GenericClass<ApplicationRoles> _roleManager;

        private GenericClass<JobsChart> _jobsChart;


        private GenericClass<Report> _report;


        private GenericClass<Office> _office;


        /// <summary>
        /// _entesabjobuser and _EntesabJabUser both hold EntesabJabUser repositories, read through
        /// userjobUW and EntesabJabUserUW. The two properties therefore return two distinct
        /// GenericClass objects, both over the one shared context.
        /// </summary>
        private GenericClass<EntesabJabUser> _entesabjobuser;


        private GenericClass<RolePattern> _rolepattern;


        private GenericClass<RolePatternDetails> _rolepatterndetais;


        private GenericClass<Operation> _opertion;


        private GenericClass<PeymankarUser> _peymankaruser;


        /// <summary>
        /// Typed on a view model rather than an entity class, yet created exactly like the others,
        /// by passing the shared context to GenericClass.
        /// </summary>
        private GenericClass<PeymankarUserGheymatViewModel> _peymankaruserGheymat;


        private GenericClass<Dastgah> _Dastgah;


        private GenericClass<NoeeMojri> _NoeeMojri;


        private GenericClass<Vahed> _Vahed;

        private GenericClass<GheymatGharadadHajmOperation> _GheymatGharadadHajmOperation;




        private GenericClass<MazraeeAsli> _MazraeeAsli;

        private GenericClass<MazareeBankDashtAndAyesh> _MazareeBankDashtAndAyesh;

        /// <summary>
        /// Also typed on a view model, and built the same way from the shared context as every
        /// other repository.
        /// </summary>
        private GenericClass<Vm_TblMazareeBankDashtAndAyeshViewModel> _Vm_TblMazareeBankDashtAndAyeshViewModel;


        private GenericClass<MazraeeStatus> _MazraeeStatus;

        private GenericClass<Abyari> _AbyariSabt;

        private GenericClass<Variteh> _Variteh;
        private GenericClass<Sen> _Sen;



        private GenericClass<Letter> _Letter;


        private GenericClass<AdminStrativeFormLetter> _AdminStrativeFormLetter;

        private GenericClass<SendLetters> _SendLetters;


        private GenericClass<LetterRefereal> _LetterRefereal;


        private GenericClass<AbyariSend> _AbyariSend;

        private GenericClass<AbyariReferal> _AbyariReferal;

        private GenericClass<AbyariStatus> _AbyariStatus;


        private GenericClass<AbyariStatusSend> _AbyariStatusSend;


        private GenericClass<HazineFarayand> _HazineFarayand;



        private GenericClass<AbyariStatusReferal> _AbyariStatusReferal;



        private GenericClass<MazareeManage> _MazareeManage;
        private GenericClass<MazraeeManageEntesab> _MazraeeManageEntesab;


        private GenericClass<ControlProjeh> _ControlProjeh;

        private GenericClass<ControlProjehSabtAmaliyat> _ControlProjehSabtAmaliyat;


        private GenericClass<AbyariZamanbandi> _AbyariZamanbandi;


        private GenericClass<TahieeGhalameh> _TahieeGhalameh;



        private GenericClass<PersonelPerymankarGhalameh> _PersonelPerymankarGhalameh;


        private GenericClass<PersonelPerymankarKesht> _PersonelPerymankarKesht;

        private GenericClass<Kesht> _Kesht;

        private GenericClass<EntesabPeymankar> _EntesabPeymankar;

        private GenericClass<logUser> _logUser;



        private GenericClass<EntesabPeymankarToUser> _EntesabPeymankarToUser;



        private GenericClass<TBazooee> _TBazooee;


        private GenericClass<Afat> _Afat;


        private GenericClass<AfatDozSemom> _AfatDozSemom;


        private GenericClass<AlafHarz> _AlafHarz;


        private GenericClass<Sam> _Sam;
        private GenericClass<KeshtSend> _KeshtSend;

        private GenericClass<KeshtReferal> _KeshtReferal;

        private GenericClass<TahieeGhalamehSend> _TahieeGhalamehSend;

        private GenericClass<TahieeGhalamehReferal> _TahieeGhalamehReferal;


        private GenericClass<TBazooeeSend> _TBazooeeSend;
        private GenericClass<TBazooeeReferal> _TBazooeeReferal;


        private GenericClass<AfatSend> _AfatSend;



        private GenericClass<AfatReferal> _AfatReferal;
        private GenericClass<MenholDayView> _MenholDayView;

        private GenericClass<MenholManage> _MenholManage;
        private GenericClass<MenholManageEntesab> _MenholManageEntesab;

        private GenericClass<MenholDayViewSend> _MenholDayViewSend;

        private GenericClass<MenholDayViewReferal> _MenholDayViewReferal;


        private GenericClass<Tax> _Tax;

        private GenericClass<AbyariPResidegi> _AbyariPResidegi;
        /// <summary>
        /// Second field for EntesabJabUser, filled only by EntesabJabUserUW. _entesabjobuser is
        /// filled only by userjobUW, and the two never share an instance.
        /// </summary>
        private GenericClass<EntesabJabUser> _EntesabJabUser;

        /// <summary>
        /// Only stores the context and creates no repository here. A null argument is not checked,
        /// so save and Dispose would throw NullReferenceException the first time they dereference
        /// it.
        /// </summary>
        public UnitOfWork(ApplicationDbContex db)
        {
            _context = db;
        }
        /// <summary>
        /// Lazy accessor. The first read finds null and builds the repository, and later reads skip
        /// the branch. For example, reading this property twice in a row gives two references that
        /// compare equal.
        /// </summary>
        public GenericClass<EntesabJabUser> EntesabJabUserUW
        {
            get
            {
                // This null check alone decides whether to allocate. Nothing resets the field to
                // null, so after the first read the instance is fixed for this object's lifetime,
                // even after Dispose.
                if (_EntesabJabUser == null)
                {
                    _EntesabJabUser = new GenericClass<EntesabJabUser>(_context);
                }
                return _EntesabJabUser;
            }

        }
        /// <summary>
        /// Same lazy pattern: one construction with _context when the field is null, then the
        /// stored field is returned as is.
        /// </summary>
        public GenericClass<AbyariPResidegi> AbyariPResidegiUW
        {
            get
            {
                if (_AbyariPResidegi == null)
                {
                    _AbyariPResidegi = new GenericClass<AbyariPResidegi>(_context);
                }
                return _AbyariPResidegi;
            }

        } public GenericClass<Tax> TaxUW
        {
            // Runs on every read of TaxUW. Only the first read pays for construction, and later
            // reads return the stored _Tax.
            get
            {
                if (_Tax == null)
                {
                    _Tax = new GenericClass<Tax>(_context);
                }
                return _Tax;
            }

        }

        /// <summary>
        /// Shares _context with MenholDayViewUW and MenholDayViewSendUW, so any changes staged
        /// through these three repositories are committed together by a single save call.
        /// </summary>
        public GenericClass<MenholDayViewReferal> MenholDayViewReferalUW
        {
            get
            {
                if (_MenholDayViewReferal == null)
                {
                    _MenholDayViewReferal = new GenericClass<MenholDayViewReferal>(_context);
                }
                return _MenholDayViewReferal;
            }

        }


        /// <summary>
        /// Built on first read. Like every repository here, it has no save of its own through this
        /// class, and its pending changes reach the database only via save on this instance.
        /// </summary>
        public GenericClass<MenholDayViewSend> MenholDayViewSendUW
        {
            get
            {
                if (_MenholDayViewSend == null)
                {
                    _MenholDayViewSend = new GenericClass<MenholDayViewSend>(_context);
                }
                return _MenholDayViewSend;
            }

        }


        /// <summary>
        /// Created lazily over _context. Reading it before or after MenholManageUW makes no
        /// difference, because each property checks and fills only its own field.
        /// </summary>
        public GenericClass<MenholManageEntesab> MenholManageEntesabUW
        {
            get
            {
                if (_MenholManageEntesab == null)
                {
                    _MenholManageEntesab = new GenericClass<MenholManageEntesab>(_context);
                }
                return _MenholManageEntesab;
            }

        }

        /// <summary>
        /// First read allocates, later reads reuse. The order in which properties are first read
        /// never changes which context a repository receives.
        /// </summary>
        public GenericClass<MenholManage> MenholManageUW
        {
            get
            {
                if (_MenholManage == null)
                {
                    _MenholManage = new GenericClass<MenholManage>(_context);
                }
                return _MenholManage;
            }

        }

        /// <summary>
        /// Lazy repository over MenholDayView. The null branch runs at most once per UnitOfWork
        /// instance.
        /// </summary>
        public GenericClass<MenholDayView> MenholDayViewUW
        {
            get
            {
                if (_MenholDayView == null)
                {
                    _MenholDayView = new GenericClass<MenholDayView>(_context);
                }
                return _MenholDayView;
            }

        }


        /// <summary>
        /// Built from the shared context on first access. Its pending changes commit alongside
        /// those of AfatUW and AfatSendUW when save runs.
        /// </summary>
        public GenericClass<AfatReferal> AfatReferalUW
        {
            get
            {
                if (_AfatReferal == null)
                {
                    _AfatReferal = new GenericClass<AfatReferal>(_context);
                }
                return _AfatReferal;
            }

        }

        /// <summary>
        /// Same first-read construction. Once built, the returned reference stays the same for the
        /// rest of this instance's life.
        /// </summary>
        public GenericClass<AfatSend> AfatSendUW
        {
            get
            {
                if (_AfatSend == null)
                {
                    _AfatSend = new GenericClass<AfatSend>(_context);
                }
                return _AfatSend;
            }

        }

        /// <summary>
        /// Lazy repository over TBazooeeReferal, created with _context the first time the getter
        /// finds the field null.
        /// </summary>
        public GenericClass<TBazooeeReferal> TBazooeeReferalUW
        {
            get
            {
                if (_TBazooeeReferal == null)
                {
                    _TBazooeeReferal = new GenericClass<TBazooeeReferal>(_context);
                }
                return _TBazooeeReferal;
            }


        }


        /// <summary>
        /// Created on first read. Repositories obtained here and through TBazooeeUW work against
        /// one context, so one save writes changes from both.
        /// </summary>
        public GenericClass<TBazooeeSend> TBazooeeSendUW
        {
            get
            {
                if (_TBazooeeSend == null)
                {
                    _TBazooeeSend = new GenericClass<TBazooeeSend>(_context);
                }
                return _TBazooeeSend;
            }


        }

        /// <summary>
        /// Built once per instance. A second UnitOfWork has its own field, so its
        /// TahieeGhalamehReferal repository is a separate object.
        /// </summary>
        public GenericClass<TahieeGhalamehReferal> TahieeGhalamehReferalUW
        {
            get
            {
                if (_TahieeGhalamehReferal == null)
                {
                    _TahieeGhalamehReferal = new GenericClass<TahieeGhalamehReferal>(_context);
                }
                return _TahieeGhalamehReferal;
            }

        }
        /// <summary>
        /// Lazy accessor over TahieeGhalamehSend that follows the same null-check-then-store steps
        /// as every other property.
        /// </summary>
        public GenericClass<TahieeGhalamehSend> TahieeGhalamehSendUW
        {
            get
            {
                if (_TahieeGhalamehSend == null)
                {
                    _TahieeGhalamehSend = new GenericClass<TahieeGhalamehSend>(_context);
                }
                return _TahieeGhalamehSend;
            }

        }

        /// <summary>
        /// First read stores a new GenericClass built from _context, and later reads hand back that
        /// stored object.
        /// </summary>
        public GenericClass<KeshtReferal> KeshtReferalUW
        {
            get
            {
                if (_KeshtReferal == null)
                {
                    _KeshtReferal = new GenericClass<KeshtReferal>(_context);
                }
                return _KeshtReferal;
            }

        }

        /// <summary>
        /// If KeshtUW and this repository both stage changes in _context, one call to save writes
        /// both sets of changes.
        /// </summary>
        public GenericClass<KeshtSend> KeshtSendUW
        {
            get
            {
                if (_KeshtSend == null)
                {
                    _KeshtSend = new GenericClass<KeshtSend>(_context);
                }
                return _KeshtSend;
            }

        }




        /// <summary>
        /// Allocated only when first needed. Code that never reads SamUW never creates this
        /// repository.
        /// </summary>
        public GenericClass<Sam> SamUW
        {
            get
            {
                if (_Sam == null)
                {
                    _Sam = new GenericClass<Sam>(_context);
                }
                return _Sam;
            }

        }



        /// <summary>
        /// Same lazy construction over the shared context.
        /// </summary>
        public GenericClass<AlafHarz> AlafHarzUW
        {
            get
            {
                if (_AlafHarz == null)
                {
                    _AlafHarz = new GenericClass<AlafHarz>(_context);
                }
                return _AlafHarz;
            }

        }


        /// <summary>
        /// Lazy repository. The getter has no side effect beyond filling the field on its first
        /// call.
        /// </summary>
        public GenericClass<AfatDozSemom> AfatDozSemomUW
        {
            get
            {
                if (_AfatDozSemom == null)
                {
                    _AfatDozSemom = new GenericClass<AfatDozSemom>(_context);
                }
                return _AfatDozSemom;
            }

        }


        /// <summary>
        /// Built from _context on first read. Its pending changes are flushed only by save on this
        /// instance.
        /// </summary>
        public GenericClass<Afat> AfatUW
        {
            get
            {
                if (_Afat == null)
                {
                    _Afat = new GenericClass<Afat>(_context);
                }
                return _Afat;
            }

        }
        /// <summary>
        /// First access creates and stores the repository, and every later access returns the same
        /// object.
        /// </summary>
        public GenericClass<TBazooee> TBazooeeUW
        {
            get
            {
                if (_TBazooee == null)
                {
                    _TBazooee = new GenericClass<TBazooee>(_context);
                }
                return _TBazooee;
            }

        }


        /// <summary>
        /// Created lazily like the rest, so it lives only as long as this UnitOfWork.
        /// </summary>
        public GenericClass<EntesabPeymankarToUser> EntesabPeymankarToUserUW
        {
            get
            {
                if (_EntesabPeymankarToUser == null)
                {
                    _EntesabPeymankarToUser = new GenericClass<EntesabPeymankarToUser>(_context);
                }
                return _EntesabPeymankarToUser;
            }

        }
        /// <summary>
        /// Lazy repository over logUser. Any log rows staged here are written only when save is
        /// called, together with whatever else is pending in the same context.
        /// </summary>
        public GenericClass<logUser> logUserUW
        {
            get
            {
                if (_logUser == null)
                {
                    _logUser = new GenericClass<logUser>(_context);
                }
                return _logUser;
            }

        }

        /// <summary>
        /// Same first-read construction with _context, then returns the stored field.
        /// </summary>
        public GenericClass<PersonelPerymankarKesht> PersonelPerymankarKeshtUW
        {
            get
            {
                if (_PersonelPerymankarKesht == null)
                {
                    _PersonelPerymankarKesht = new GenericClass<PersonelPerymankarKesht>(_context);
                }
                return _PersonelPerymankarKesht;
            }

        }

        /// <summary>
        /// Built once per instance on demand and shares the context with EntesabPeymankarToUserUW,
        /// so changes staged through both commit together.
        /// </summary>
        public GenericClass<EntesabPeymankar> EntesabPeymankarUW
        {
            get
            {
                if (_EntesabPeymankar == null)
                {
                    _EntesabPeymankar = new GenericClass<EntesabPeymankar>(_context);
                }
                return _EntesabPeymankar;
            }

        }

        /// <summary>
        /// Lazy repository over Kesht. After the first read the field is never replaced.
        /// </summary>
        public GenericClass<Kesht> KeshtUW
        {
            get
            {
                if (_Kesht == null)
                {
                    _Kesht = new GenericClass<Kesht>(_context);
                }
                return _Kesht;
            }

        }
        /// <summary>
        /// Created on first access with the shared context.
        /// </summary>
        public GenericClass<PersonelPerymankarGhalameh> PersonelPerymankarGhalamehUW
        {
            get
            {
                if (_PersonelPerymankarGhalameh == null)
                {
                    _PersonelPerymankarGhalameh = new GenericClass<PersonelPerymankarGhalameh>(_context);
                }
                return _PersonelPerymankarGhalameh;
            }

        }
        /// <summary>
        /// Same pattern. A repeated read skips construction and returns the existing object.
        /// </summary>
        public GenericClass<TahieeGhalameh> TahieeGhalamehUW
        {
            get
            {
                if (_TahieeGhalameh == null)
                {
                    _TahieeGhalameh = new GenericClass<TahieeGhalameh>(_context);
                }
                return _TahieeGhalameh;
            }

        }

        /// <summary>
        /// Built lazily. Like the others, it is still returned after Dispose, bound to the disposed
        /// context.
        /// </summary>
        public GenericClass<AbyariZamanbandi> AbyariZamanbandiUW
        {
            get
            {
                if (_AbyariZamanbandi == null)
                {
                    _AbyariZamanbandi = new GenericClass<AbyariZamanbandi>(_context);
                }
                return _AbyariZamanbandi;
            }

        }

        /// <summary>
        /// On-demand construction over _context. Changes staged through it and ControlProjehUW are
        /// saved by the same save call.
        /// </summary>
        public GenericClass<ControlProjehSabtAmaliyat> ControlProjehSabtAmaliyatUW
        {
            get
            {
                if (_ControlProjehSabtAmaliyat == null)
                {
                    _ControlProjehSabtAmaliyat = new GenericClass<ControlProjehSabtAmaliyat>(_context);
                }
                return _ControlProjehSabtAmaliyat;
            }

        }
        /// <summary>
        /// First read allocates and every later read reuses the stored repository.
        /// </summary>
        public GenericClass<ControlProjeh> ControlProjehUW
        {
            get
            {
                if (_ControlProjeh == null)
                {
                    _ControlProjeh = new GenericClass<ControlProjeh>(_context);
                }
                return _ControlProjeh;
            }

        }

        /// <summary>
        /// Lazy repository over MazraeeManageEntesab, sharing _context with MazareeManageUW.
        /// </summary>
        public GenericClass<MazraeeManageEntesab> MazraeeManageEntesabUW
        {
            get
            {
                if (_MazraeeManageEntesab == null)
                {
                    _MazraeeManageEntesab = new GenericClass<MazraeeManageEntesab>(_context);
                }
                return _MazraeeManageEntesab;
            }

        }
        /// <summary>
        /// Same null-check-then-store getter.
        /// </summary>
        public GenericClass<MazareeManage> MazareeManageUW
        {
            get
            {
                if (_MazareeManage == null)
                {
                    _MazareeManage = new GenericClass<MazareeManage>(_context);
                }
                return _MazareeManage;
            }

        }

        /// <summary>
        /// Built from the shared context on first access. AbyariStatusUW, AbyariStatusSendUW and
        /// this repository commit together through save.
        /// </summary>
        public GenericClass<AbyariStatusReferal> AbyariStatusReferalUW
        {
            get
            {
                if (_AbyariStatusReferal == null)
                {
                    _AbyariStatusReferal = new GenericClass<AbyariStatusReferal>(_context);
                }
                return _AbyariStatusReferal;
            }

        }
        /// <summary>
        /// Lazy construction, returning the stored field on every later read.
        /// </summary>
        public GenericClass<AbyariStatusSend> AbyariStatusSendUW
        {
            get
            {
                if (_AbyariStatusSend == null)
                {
                    _AbyariStatusSend = new GenericClass<AbyariStatusSend>(_context);
                }
                return _AbyariStatusSend;
            }

        }

        /// <summary>
        /// Created on first read, with no other work done in the getter.
        /// </summary>
        public GenericClass<AbyariStatus> AbyariStatusUW
        {
            get
            {
                if (_AbyariStatus == null)
                {
                    _AbyariStatus = new GenericClass<AbyariStatus>(_context);
                }
                return _AbyariStatus;
            }

        }

        /// <summary>
        /// Same first-access pattern over the shared context.
        /// </summary>
        public GenericClass<HazineFarayand> HazineFarayandUW
        {
            get
            {
                if (_HazineFarayand == null)
                {
                    _HazineFarayand = new GenericClass<HazineFarayand>(_context);
                }
                return _HazineFarayand;
            }

        }




        /// <summary>
        /// The view-model-typed repository is created and cached just like the entity repositories.
        /// </summary>
        public GenericClass<PeymankarUserGheymatViewModel> peymankaruserGheymatUW
        {
            get
            {
                if (_peymankaruserGheymat == null)
                {
                    _peymankaruserGheymat = new GenericClass<PeymankarUserGheymatViewModel>(_context);
                }
                return _peymankaruserGheymat;
            }

        }

        /// <summary>
        /// Property name and field name are spelled differently, but this getter reads and fills
        /// only _AbyariReferal.
        /// </summary>
        public GenericClass<AbyariReferal> AbyariReferealUW
        {
            get
            {
                if (_AbyariReferal == null)
                {
                    _AbyariReferal = new GenericClass<AbyariReferal>(_context);
                }
                return _AbyariReferal;
            }

        }

        /// <summary>
        /// Lazy repository over AbyariSend, built once from _context.
        /// </summary>
        public GenericClass<AbyariSend> AbyariSendUW
        {
            get
            {
                if (_AbyariSend == null)
                {
                    _AbyariSend = new GenericClass<AbyariSend>(_context);
                }
                return _AbyariSend;
            }

        }


        /// <summary>
        /// Created on first read. Pending changes go out with the rest on save.
        /// </summary>
        public GenericClass<LetterRefereal> LetterReferealUW
        {
            get
            {
                if (_LetterRefereal == null)
                {
                    _LetterRefereal = new GenericClass<LetterRefereal>(_context);
                }
                return _LetterRefereal;
            }

        }




        /// <summary>
        /// Returns the view-model-typed repository, constructed with _context the first time the
        /// field is null.
        /// </summary>
        public GenericClass<Vm_TblMazareeBankDashtAndAyeshViewModel> Vm_TblMazareeBankDashtAndAyeshViewModelUW
        {
            get
            {
                if (_Vm_TblMazareeBankDashtAndAyeshViewModel == null)
                {
                    _Vm_TblMazareeBankDashtAndAyeshViewModel = new GenericClass<Vm_TblMazareeBankDashtAndAyeshViewModel>(_context);
                }
                return _Vm_TblMazareeBankDashtAndAyeshViewModel;
            }

        }


        /// <summary>
        /// Same lazy pattern over SendLetters.
        /// </summary>
        public GenericClass<SendLetters> SendLettersUW
        {
            get
            {
                if (_SendLetters == null)
                {
                    _SendLetters = new GenericClass<SendLetters>(_context);
                }
                return _SendLetters;
            }

        }
        /// <summary>
        /// First read allocates and later reads reuse. It shares the context with LetterUW and
        /// SendLettersUW.
        /// </summary>
        public GenericClass<AdminStrativeFormLetter> AdminStrativeFormLetterUW
        {
            get
            {
                if (_AdminStrativeFormLetter == null)
                {
                    _AdminStrativeFormLetter = new GenericClass<AdminStrativeFormLetter>(_context);
                }
                return _AdminStrativeFormLetter;
            }

        }
        /// <summary>
        /// Lazy repository over Letter, created once per instance.
        /// </summary>
        public GenericClass<Letter> LetterUW
        {
            get
            {
                if (_Letter == null)
                {
                    _Letter = new GenericClass<Letter>(_context);
                }
                return _Letter;
            }

        }


        /// <summary>
        /// Built on first access from the shared context.
        /// </summary>
        public GenericClass<MazraeeAsli> MazraeeAsliUW
        {
            get
            {
                if (_MazraeeAsli == null)
                {
                    _MazraeeAsli = new GenericClass<MazraeeAsli>(_context);
                }
                return _MazraeeAsli;
            }

        }



        /// <summary>
        /// Same null-check-then-store getter over MazareeBankDashtAndAyesh.
        /// </summary>
        public GenericClass<MazareeBankDashtAndAyesh> MazareeBankDashtAndAyeshUW
        {
            get
            {
                if (_MazareeBankDashtAndAyesh == null)
                {
                    _MazareeBankDashtAndAyesh = new GenericClass<MazareeBankDashtAndAyesh>(_context);
                }
                return _MazareeBankDashtAndAyesh;
            }

        }
        /// <summary>
        /// Lazy repository, fixed after its first read.
        /// </summary>
        public GenericClass<MazraeeStatus> MazraeeStatusUW
        {
            get
            {
                if (_MazraeeStatus == null)
                {
                    _MazraeeStatus = new GenericClass<MazraeeStatus>(_context);
                }
                return _MazraeeStatus;
            }

        }
        /// <summary>
        /// The property is named AbyariSabtUW, but the repository is typed on Abyari and stored in
        /// _AbyariSabt.
        /// </summary>
        public GenericClass<Abyari> AbyariSabtUW
        {
            get
            {
                if (_AbyariSabt == null)
                {
                    _AbyariSabt = new GenericClass<Abyari>(_context);
                }
                return _AbyariSabt;
            }

        }





        /// <summary>
        /// Same lazy construction over Variteh.
        /// </summary>
        public GenericClass<Variteh> VaritehUW
        {
            get
            {
                if (_Variteh == null)
                {
                    _Variteh = new GenericClass<Variteh>(_context);
                }
                return _Variteh;
            }

        }
        /// <summary>
        /// Created on first read with _context.
        /// </summary>
        public GenericClass<Sen> SenUW
        {
            get
            {
                if (_Sen == null)
                {
                    _Sen = new GenericClass<Sen>(_context);
                }
                return _Sen;
            }

        }

        /// <summary>
        /// Lazy repository over Vahed, returned unchanged after creation.
        /// </summary>
        public GenericClass<Vahed> VahedUW
        {
            get
            {
                if (_Vahed == null)
                {
                    _Vahed = new GenericClass<Vahed>(_context);
                }
                return _Vahed;
            }

        }



        /// <summary>
        /// Built on demand from the shared context.
        /// </summary>
        public GenericClass<GheymatGharadadHajmOperation> GheymatGharadadHajmOperationUW
        {
            get
            {
                if (_GheymatGharadadHajmOperation == null)
                {
                    _GheymatGharadadHajmOperation = new GenericClass<GheymatGharadadHajmOperation>(_context);
                }
                return _GheymatGharadadHajmOperation;
            }

        }
        /// <summary>
        /// Same first-read construction.
        /// </summary>
        public GenericClass<NoeeMojri> NoeeMojriUW
        {
            get
            {
                if (_NoeeMojri == null)
                {
                    _NoeeMojri = new GenericClass<NoeeMojri>(_context);
                }
                return _NoeeMojri;
            }

        }

        /// <summary>
        /// Lazy repository over Dastgah.
        /// </summary>
        public GenericClass<Dastgah> DastgahUW
        {
            get
            {
                if (_Dastgah == null)
                {
                    _Dastgah = new GenericClass<Dastgah>(_context);
                }
                return _Dastgah;
            }

        }





        /// <summary>
        /// Same pattern, with the property name starting in lower case like the older accessors
        /// below.
        /// </summary>
        public GenericClass<PeymankarUser> peymankaruserUW
        {
            get
            {
                if (_peymankaruser == null)
                {
                    _peymankaruser = new GenericClass<PeymankarUser>(_context);
                }
                return _peymankaruser;
            }

        }

        /// <summary>
        /// Typed on Operation and stored in _opertion. It is created on first read like the rest.
        /// </summary>
        public GenericClass<Operation> opertionUW
        {
            get
            {
                if (_opertion == null)
                {
                    _opertion = new GenericClass<Operation>(_context);
                }
                return _opertion;
            }

        }

        /// <summary>
        /// A GenericClass over ApplicationUsers built from _context exactly like every other
        /// repository here. It is not constructed from any other user service.
        /// </summary>
        public GenericClass<ApplicationUsers> userManagerUW
        {
            get
            {
                if (_userManager == null)
                {
                    _userManager = new GenericClass<ApplicationUsers>(_context);
                }
                return _userManager;
            }

        }

        /// <summary>
        /// Same for ApplicationRoles: a plain generic repository over the shared context.
        /// </summary>
        public GenericClass<ApplicationRoles> roleManagerUW
        {
            get
            {
                if (_roleManager == null)
                {
                    _roleManager = new GenericClass<ApplicationRoles>(_context);
                }
                return _roleManager;
            }

        }

        /// <summary>
        /// Lazy repository over JobsChart.
        /// </summary>
        public GenericClass<JobsChart> jobsChartUW
        {

            get
            {
                if (_jobsChart == null)
                {
                    _jobsChart = new GenericClass<JobsChart>(_context);
                }
                return _jobsChart;
            }

        }

        /// <summary>
        /// Same first-read construction over Report.
        /// </summary>
        public GenericClass<Report> reportUW
        {
            get
            {
                if (_report == null)
                {
                    _report = new GenericClass<Report>(_context);
                }
                return _report;
            }
        }

        /// <summary>
        /// Created on demand, returning the stored _office afterwards.
        /// </summary>
        public GenericClass<Office> officeUW
        {
            get
            {
                if (_office == null)
                {
                    _office = new GenericClass<Office>(_context);
                }
                return _office;
            }
        }

        /// <summary>
        /// Fills _entesabjobuser, which is not the field behind EntesabJabUserUW. The two
        /// properties therefore yield different repository objects for the same entity type.
        /// </summary>
        public GenericClass<EntesabJabUser> userjobUW
        {

            get
            {
                if (_entesabjobuser == null)
                {
                    _entesabjobuser = new GenericClass<EntesabJabUser>(_context);
                }
                return _entesabjobuser;
            }
        }

        /// <summary>
        /// Lazy repository over RolePattern.
        /// </summary>
        public GenericClass<RolePattern> rolepatternUW
        {
            get
            {
                if (_rolepattern == null)
                {
                    _rolepattern = new GenericClass<RolePattern>(_context);
                }
                return _rolepattern;
            }
        }

        /// <summary>
        /// Built on first read into _rolepatterndetais, which shares the context with
        /// rolepatternUW, so changes staged through both are saved together.
        /// </summary>
        public GenericClass<RolePatternDetails> rolepatterndetailsUW
        {
            get
            {
                if (_rolepatterndetais == null)
                {
                    _rolepatterndetais = new GenericClass<RolePatternDetails>(_context);
                }
                return _rolepatterndetais;
            }
        }



        /// <summary>
        /// Not cached: each call creates a fresh EntitiyDatabaseTransaction over the same _context,
        /// and the caller holds the only reference to it. Begin it before staging and saving
        /// changes through the repositories so that the work runs on the context it wraps.
        /// </summary>
        public IEntitiyDatabaseTransaction BeginTransaction()
             => new EntitiyDatabaseTransaction(_context);


        /// <summary>
        /// One SaveChanges call writes whatever has been staged in _context through any repository
        /// this instance handed out. Nothing here catches exceptions, so a failure in SaveChanges
        /// reaches the caller with the pending changes still on the context.
        /// </summary>
        public void save()
        {
            _context.SaveChanges();
        }
        /// <summary>
        /// Disposes only the context. The repository fields keep their instances, so a property
        /// read after this returns a repository bound to the disposed context, and a later save
        /// goes to that disposed context too.
        /// </summary>
        public void Dispose()
        {
            _context.Dispose();
        }




    }
}

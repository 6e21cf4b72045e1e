using AutoMapper;
using AutomationWeb.DataModelLayer.Entities;
using AutomationWeb.DataModelLayer.ViewModels;
using System;

namespace AutomationWeb
{
    /// <summary>
    /// The maps between forms and rows that the controllers call. No type is mapped to itself, so
    /// Map&lt;T&gt;(t) of a T hands back the same instance.
    /// </summary>
    public class MappingProfile : Profile
    {
        public MappingProfile()
        {
            CreateMap<OfficeChartViewModel, Office>().ReverseMap();
            CreateMap<OpertionChartViewModel, Operation>().ReverseMap();
            CreateMap<ReportViewModel, Report>().ReverseMap();
            CreateMap<DastgahViewModel, Dastgah>().ReverseMap();
            CreateMap<MazraeeManageViewModel, MazareeManage>()
                .ForMember(e => e.IDMazraeeManage, o => o.MapFrom(v => v.MazareeID))
                .ForMember(e => e.NumberMazraee, o => o.MapFrom(v => v.MazareeName))
                .ReverseMap();
            CreateMap<AdminStrativeFormLetterViewModel, AdminStrativeFormLetter>();
            // CreateLetter turns the Shamsi ReplyDate into a DateTime's text only when ReplyStatus is 1
            // (a blank one into DateTime.MinValue); any other text is no reply date.
            CreateMap<LetterViewModel, Letter>()
                .ForMember(e => e.ReplyDate, o => o.MapFrom(v => v.ReplyStatus == 1 && DateTime.Parse(v.ReplyDate) != DateTime.MinValue ? DateTime.Parse(v.ReplyDate) : (DateTime?)null));
            CreateMap<Abyari, AbyariSabtViewModel>();
            CreateMap<Kesht, KeshtViewModel>();
            CreateMap<PeymankarUser, PeymankarUserViewModel>();
            CreateMap<TahieeGhalameh, TahieeGhalamehViewModel>();
        }
    }
}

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
            CreateMap<LetterViewModel, Letter>()
                .ForMember(e => e.ReplyDate, o => o.MapFrom(v => string.IsNullOrEmpty(v.ReplyDate) ? (DateTime?)null : DateTime.Parse(v.ReplyDate)));
            CreateMap<Abyari, AbyariSabtViewModel>();
            CreateMap<Kesht, KeshtViewModel>();
            CreateMap<PeymankarUser, PeymankarUserViewModel>();
            CreateMap<TahieeGhalameh, TahieeGhalamehViewModel>();
        }
    }
}

// Stand-in for the maker's UI bindings (EVVEVAN.WCMS.Web.UIBindings): the maps from the content
// contracts to the UI models, which the site's own maps build on.
extern alias AM8;

using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using DRCMSRedesign.Contracts;
using EVVEVAN.Redesign.PsdbService.Service.Model;
using EVVEVAN.Web.UI.Model;
using EVVEVAN.Web.UI.Model.ArticleComponents;

namespace EVVEVAN.WCMS.Web.UIBindings
{
    public static class UIBindingsConfig
    {
        public static void RegisterMaps()
        {
            Mapper.CreateMap<ArticleWrapper, ViewBase>()
                .ForMember(v => v.PageTitle, o => o.MapFrom(w => w.Headline))
                .ForMember(v => v.Article, o => o.MapFrom(w => new Article { Headline = w.Headline, ArticleBodyComponents = w.Body.Cast<ArticleComponentBase>().ToList() }));
            Mapper.CreateMap<ImageElement, ImageInfo>()
                .ForMember(i => i.ImageUrl, o => o.MapFrom(e => e.Url));
            Mapper.CreateMap<Agent, ArticleList>()
                .ForMember(l => l.Items, o => o.MapFrom(a => a.Postings));
            Mapper.CreateMap<Posting, ArticleListItem>();
            Mapper.CreateMap<SlideshowElement, ArticleList>()
                .ForMember(l => l.Items, o => o.MapFrom(s => s.Slides));
            Mapper.CreateMap<Slide, ArticleListItem>()
                .ForMember(i => i.WideAspectImage, o => o.MapFrom(s => s.ImageUrl));
            Mapper.AddRawConfiguration(cfg =>
            {
                cfg.CreateMap<string, ImageInfo>().ConvertUsing(url => new ImageInfo { ImageUrl = url });
                cfg.CreateMap<EpisodeLinks, List<MediaLink>>().ConvertUsing(links => new List<MediaLink> { new MediaLink { Url = links.Page.Uri } });
            });
        }
    }
}

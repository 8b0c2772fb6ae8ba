/*
 * Registers AutoMapper's static type maps for the election site, turning service and repository
 * models (candidates, parties, results, constituencies, episodes, share items) into the web
 * layer's view models, and turning ArticleWrapper into each page's view model. Start resolves the
 * configuration service from StructureMap's ObjectFactory first, so the container must be set up
 * before it runs. Every Mapper.Map call for these type pairs depends on Start having run. Most
 * page view models are mapped from ArticleWrapper with InheritMappingFromDestinationBaseType, plus
 * a few constant values or ignored members per page.
 */
using System;
using System.Web;
using AutoMapper;
using EVVEVAN.Redesign.Configuration.Service.Contract;
using EVVEVAN.Redesign.Configuration.Service.Model;
using EVVEVAN.Redesign.Data.Services.Share.Repository.Model;
using EVVEVAN.Redesign.PsdbService.Service.Model;
using EVVEVAN.AcCommonUI.Models;
using EVVEVAN.FV2016.Service;
using EVVEVAN.FV2016.Service.Helpers;
using EVVEVAN.FV2016.Service.Models;
using EVVEVAN.FV2016.Service.Models.Results;
using EVVEVAN.FV2016.Web.Models;
using EVVEVAN.FV2016.Web.Models.CandidateList;
using EVVEVAN.FV2016.Web.Models.Match;
using EVVEVAN.FV2016.Web.Mvc;
using EVVEVAN.WCMS.Web.UIBindings.Extensions;
using EVVEVAN.Web.UI.Model;
using EVVEVAN.Web.UI.Model.Navigation;
using DRCMSRedesign.Contracts;
using StructureMap;
using SpecialContent = EVVEVAN.FV2016.Web.Models.SpecialContent;
using EVVEVAN.FV2016.Web.Models.Candidate;

namespace EVVEVAN.FV2016.Web
{
    public static partial class AutoMapperInit
    {
        /// <summary>
        /// Call once at startup, before any mapping; each call to Mapper.CreateMap registers a
        /// source-to-destination pair in AutoMapper's global configuration.
        /// </summary>
        public static void Start()
        {
            // Resolved once here; the instance is captured by the NavigationBarItems resolver
            // below, so that one service object serves every later ArticleWrapper mapping.
            var navigationBarService = ObjectFactory.GetInstance<IConfigurationService>();

            Mapper.CreateMap<Constituency, Models.Constituency.Constituency>();
            // Only the three renamed members are listed; other CandidateArticleList members are
            // filled by AutoMapper's name matching.
            Mapper.CreateMap<Party, CandidateArticleList>()
                .ForMember(n => n.PartyId, opt => opt.MapFrom(p => p.Id))
                .ForMember(n => n.PartyLetter, opt => opt.MapFrom(p => p.Letter))
                .ForMember(n => n.PartyName, opt => opt.MapFrom(p => p.Name));
            // TinyCandidate uses short member names; s holds a URL slug made from Name by
            // UrlFriendly, and l reads the letter through the candidate's Party.
            Mapper.CreateMap<BasicCandidate, TinyCandidate>()
                .ForMember(n => n.id, opt => opt.MapFrom(p => p.Id))
                .ForMember(n => n.n, opt => opt.MapFrom(p => p.Name))
                .ForMember(n=>n.s, opt =>opt.MapFrom(p=>p.Name.UrlFriendly()))
                .ForMember(n => n.img, opt => opt.MapFrom(p => p.ImageFileName))
                .ForMember(n => n.l, opt => opt.MapFrom(p => p.Party.Letter));
            // Unlike TinyCandidate, which takes the raw ImageFileName, img here is computed by
            // NotSoTinyCandidateImageUrl from the whole candidate, and u carries the candidate
            // page URL.
            Mapper.CreateMap<BasicCandidate, NotSoTinyCandidate>()
                .ForMember(n => n.id, opt => opt.MapFrom(p => p.Id))
                .ForMember(n => n.n, opt => opt.MapFrom(p => p.Name))
                .ForMember(n => n.u, opt => opt.MapFrom(p => p.CandidatePageUrl))
                .ForMember(n => n.img, opt => opt.MapFrom(p => NotSoTinyCandidateImageUrl(p)))
                .ForMember(n => n.l, opt => opt.MapFrom(p => p.Party.Letter));
            // Some values feed two members: Name goes to Headline and CandidateName, and
            // CandidatePageUrl goes to Url and CandidatePageUrl. The party letter is stored both
            // as given and in URL-friendly form.
            Mapper.CreateMap<BasicCandidate, CandidateArticleListItem>()
               .ForMember(n => n.Headline, opt => opt.MapFrom(p => p.Name))
               .ForMember(n => n.Url, opt => opt.MapFrom(p => p.CandidatePageUrl))
               .ForMember(n => n.CandidateId, opt => opt.MapFrom(p => p.Id))
               .ForMember(n => n.CandidateName, opt => opt.MapFrom(p => p.Name))
               .ForMember(n => n.CandidateImageUrl, opt => opt.MapFrom(p => p.ImageUrl))
               .ForMember(n => n.CandidatePageUrl, opt => opt.MapFrom(p => p.CandidatePageUrl))
               .ForMember(n => n.CandidateIsRerun, opt => opt.MapFrom(p => p.IsRerun))
               .ForMember(n => n.PartyLetterUrlFriendly, opt => opt.MapFrom(p => UrlHelpers.UrlFriendly(p.Party.Letter)))
               .ForMember(n => n.PartyLetter, opt => opt.MapFrom(p => p.Party.Letter))
               .ForMember(n => n.PartyName, opt => opt.MapFrom(p => p.Party.Name))
               .ForMember(n => n.Votes, opt => opt.MapFrom(p => p.Votes))
               .ForMember(n => n.MatchResult, opt => opt.MapFrom(p => p.MatchResult))
               .ForMember(n => n.HasAnswered, opt => opt.MapFrom(p => p.HasAnswered));
            // Type is ignored, so it keeps its default after mapping and is not flagged as
            // unmapped by configuration checks.
            Mapper.CreateMap<BasicCandidate, SearchItem>()
               .ForMember(n => n.Id, opt => opt.MapFrom(p => p.Id))
               .ForMember(n => n.Type, opt => opt.Ignore())
               .ForMember(n => n.Word, opt => opt.MapFrom(p => p.Name));

            Mapper.CreateMap<ArticleWrapper, CandidateViewModel>()
                .InheritMappingFromDestinationBaseType<ArticleWrapper, CandidateViewModel>();

            // The Condition entries skip a member when its source is null, which only matters when
            // mapping onto an existing view model: if Name is null, a PageTitle of "Kandidat" set
            // by the ArticleWrapper map stays. The sub view models are each built by their own Map
            // helper from the whole candidate.
            Mapper.CreateMap<Candidate, CandidateViewModel>()
                .ForMember(dest => dest.Video, opt => opt.Ignore())
                .ForMember(dest => dest.Fullname, opt => opt.Condition(src => src.Fullname != null))
                .ForMember(dest => dest.Name, opt => opt.Condition(src => src.Name != null))
                .ForMember(dest => dest.NameSlug, opt => opt.Condition(src => src.Name != null))
                .ForMember(dest => dest.PageTitle, opt => opt.Condition(src => src.Name != null))
                .ForMember(dest => dest.ProfileViewModel, opt => opt.MapFrom(src => MapProfileViewModel(src)))
                .ForMember(dest => dest.SocialMediaSitesViewModel, opt => opt.MapFrom(src => MapSocialMediaSitesViewModel(src)))
                .ForMember(dest => dest.FactViewModel, opt => opt.MapFrom(src => MapFactViewModel(src)))
                .ForMember(dest => dest.PartyArticleViewModel, opt => opt.MapFrom(src => MapPartyArticleViewModel(src)))
                .ForMember(dest => dest.MainPointsViewModel, opt => opt.MapFrom(src => MapMainPointsViewModel(src)));

            // Result types are copied by name matching alone, with no member rules.
            Mapper.CreateMap<PartyResult, Models.Results.PartyResult>();
            // The test relies on the declared order of AreaType: Storkreds itself gives true, and
            // any value numbered above it gives false, so reordering the enum changes which areas
            // render the mandate view.
            Mapper.CreateMap<AreaResult, Models.Results.AreaResult>()
                .ForMember(n => n.RenderMandateView, opt => opt.MapFrom(p => p.AreaType <= AreaType.Storkreds));

            Mapper.CreateMap<Result, Models.Results.Result>();
            Mapper.CreateMap<ElectedCandidate, Models.Results.ElectedCandidate>();

            Mapper.CreateMap<ArticleWrapper, LivePageView>()
                .InheritMappingFromDestinationBaseType<ArticleWrapper, LivePageView>();

            Mapper.CreateMap<ArticleWrapper, ResultNotificationViewModel>()
                .InheritMappingFromDestinationBaseType<ArticleWrapper, ResultNotificationViewModel>();

            // These page maps differ only in a fixed PageTitle, set with UseValue so the source is
            // never read for it.
            Mapper
                .CreateMap<ArticleWrapper, MatchViewModel>()
                .InheritMappingFromDestinationBaseType<ArticleWrapper, MatchViewModel>()
                .ForMember(n => n.PageTitle, opt => opt.UseValue("Kandidat-testen"));

            Mapper
                .CreateMap<ArticleWrapper, ResultViewModel>()
                .InheritMappingFromDestinationBaseType<ArticleWrapper, ResultViewModel>()
                .ForMember(n => n.PageTitle, opt => opt.UseValue("Resultat"));

            Mapper
                .CreateMap<ArticleWrapper, CandidateListViewModel>()
                .InheritMappingFromDestinationBaseType<ArticleWrapper, CandidateListViewModel>()
                .ForMember(n => n.PageTitle, opt => opt.UseValue("Se din stemmeseddel"));

            // The Constituency and Match back-references below are ignored and left at their
            // defaults rather than mapped from the source.
            Mapper.CreateMap<GreaterConstituency, Models.Constituency.GreaterConstituency>();
            Mapper.CreateMap<Street, Models.Constituency.Street>()
               .ForMember(dest => dest.Constituency, opt => opt.Ignore());
            Mapper.CreateMap<PostCode, Models.Constituency.PostCode>()
               .ForMember(dest => dest.Constituency, opt => opt.Ignore());
            Mapper.CreateMap<Service.Models.Question, Models.Match.Question>()
               .ForMember(dest => dest.Match, opt => opt.Ignore());
            // BeforeMap runs SEOfyArticleWrapper on the source before any member is copied, so the
            // member mappings see the wrapper after that call. NavigationBarItems calls the
            // service on every mapping; nothing here caches the result. The other members are
            // constants.
            Mapper.CreateMap<ArticleWrapper, ViewBase>()
                .BeforeMap((articleWrapper, viewBase) => SEOfyArticleWrapper(articleWrapper))
                .ForMember(dest => dest.IsFrontPage, opt => opt.UseValue(false))
                .ForMember(dest => dest.OverwrittenTitleSiteName, opt => opt.UseValue("Valg 2016"))
                .ForMember(dest => dest.SiteName, opt => opt.UseValue("Valg 2016"))
                .ForMember(dest => dest.IsResponsive, opt => opt.UseValue(true))
                .ForMember(dest => dest.NavigationBarItems, opt => opt.ResolveUsing(navigationBarService.GetNavigationBarItems))
                .ForMember(dest => dest.SiteRootRelativeUrl, opt => opt.UseValue("/nyheder/politik/valg2016"));

            Mapper.CreateMap<ArticleWrapper, AllConstituenciesViewModel>()
                .InheritMappingFromDestinationBaseType<ArticleWrapper, AllConstituenciesViewModel>();

            // FvViewBase sets IsResponsive to false, the opposite of the ViewBase map. Its news
            // lists are left unmapped.
            Mapper.CreateMap<ArticleWrapper, FvViewBase>()
                .InheritMappingFromDestinationBaseType<ArticleWrapper, FvViewBase>()
                .ForMember(dest => dest.IsResponsive, opt => opt.UseValue(false))
                .ForMember(dest => dest.PrioritizedNews, opt => opt.Ignore())
                .ForMember(dest => dest.RightColumnLatestNews, opt => opt.Ignore())
                .ForMember(dest => dest.RightColumnPrioritized, opt => opt.Ignore())
                .ForMember(dest => dest.LatestNews, opt => opt.Ignore())
                .ForMember(dest => dest.OverviewRecentNews, opt => opt.Ignore())
                .ForMember(dest => dest.OverviewPrioritizedNews, opt => opt.Ignore())
                .ForMember(dest => dest.CurrentTopics, opt => opt.Ignore());

            // SlideShow is mapped from the source explicitly, while MediaBands and Focusbands stay
            // unmapped.
            Mapper.CreateMap<ArticleWrapper, FrontpageViewModel>()
                .InheritMappingFromDestinationBaseType<ArticleWrapper, FrontpageViewModel>()
                .ForMember(dest => dest.MediaBands, opt => opt.Ignore())
                .ForMember(dest => dest.SlideShow, opt => opt.MapFrom(src => src.SlideShow))
                .ForMember(dest => dest.Focusbands, opt => opt.Ignore());

            Mapper.CreateMap<ArticleWrapper, PosterViewModel>()
                .InheritMappingFromDestinationBaseType<ArticleWrapper, PosterViewModel>();

            // This registers the ArticleWrapper to CandidateViewModel pair a second time, adding
            // the "Kandidat" PageTitle.
            Mapper.CreateMap<ArticleWrapper, CandidateViewModel>()
                .InheritMappingFromDestinationBaseType<ArticleWrapper, CandidateViewModel>()
                .ForMember(dest => dest.PageTitle, opt => opt.UseValue("Kandidat"));

            // SpecialContent comes from GetFullWidthUrl applied to the wrapper. The Video and
            // Audio lambdas ignore the wrapper and depend only on the media type passed to
            // PsdbItems.
            Mapper.CreateMap<ArticleWrapper, ArticleView>()
                .InheritMappingFromDestinationBaseType<ArticleWrapper, ArticleView>()
                .ForMember(dest => dest.RightColumnLatestNews, opt => opt.Ignore())
                .ForMember(dest => dest.RightColumnPrioritized, opt => opt.Ignore())
                .ForMember(dest => dest.SpecialContent, opt => opt.MapFrom(n => GetFullWidthUrl(n)))
                .ForMember(dest => dest.Video, opt => opt.TryMapFrom(n => PsdbItems(MediaType.Video)))
                .ForMember(dest => dest.Audio, opt => opt.TryMapFrom(n => PsdbItems(MediaType.Audio)))
                .ForMember(dest => dest.StaticFactBox, opt => opt.Ignore())
                .ForMember(dest => dest.ProfileUrl, opt => opt.Ignore())
                .ForMember(dest => dest.FactBoxRelatedContent, opt => opt.Ignore());

            // The two related video lists are ignored and keep their defaults after mapping.
            Mapper.CreateMap<ArticleWrapper, VideoArticleViewModel>()
                .InheritMappingFromDestinationBaseType<ArticleWrapper, VideoArticleViewModel>()
                .ForMember(dest => dest.RelatedVideoArticleList1, opt => opt.Ignore())
                .ForMember(dest => dest.RelatedVideoArticleList2, opt => opt.Ignore());

            // DisplayName and Path are mapped explicitly, even though the names on both sides
            // match.
            Mapper.CreateMap<NavigationBarItem, NavigationBarItemModel>()
            .ForMember(n => n.DisplayName, opt => opt.MapFrom(p => p.DisplayName))
            .ForMember(n => n.Path, opt => opt.MapFrom(p => p.Path));

            // The image and URL are read through nested chains (Assets.Images.Wide.Big,
            // Links.Page.Uri); BroadcastTime fills both Published and BroadcastTime.
            Mapper.CreateMap<ProgramEpisode, ArticleListItem>()
                    .ForMember(n => n.Headline, opt => opt.MapFrom(p => p.Title))
                    .ForMember(n => n.WideAspectImage, opt => opt.MapFrom(p => p.Assets.Images.Wide.Big))
                    .ForMember(n => n.Published, opt => opt.MapFrom(p => p.BroadcastTime))
                    .ForMember(n => n.Url, opt => opt.MapFrom(p => p.Links.Page.Uri))
                    .ForMember(n => n.MediaLinks, opt => opt.MapFrom(p => p.Links))
                    .ForMember(n => n.BroadcastTime, opt => opt.MapFrom(p => p.BroadcastTime));

            // The title is HTML-decoded, so a title stored as "A &amp; B" reaches the view as "A &
            // B". Razor's output encoding would otherwise show the entity text.
            Mapper.CreateMap<ShareItem, ArticleListItem>()
                .ForMember(n => n.Headline, opt => opt.MapFrom(p => HttpUtility.HtmlDecode(p.Title)))
                .ForMember(n => n.Published, opt => opt.MapFrom(p => p.Published))
                .ForMember(n => n.WideAspectImage, opt => opt.MapFrom(p => p.Image))
                .ForMember(n => n.Url, opt => opt.MapFrom(p => p.Url));

            // Agent maps to ArticleListExtension only through the inherited base mapping.
            Mapper.CreateMap<Agent, ArticleListExtension>()
                .InheritMappingFromDestinationBaseType<Agent, ArticleListExtension>();
            Mapper.CreateMap<ArticleWrapper, FvSlideShowViewModel>()
                .InheritMappingFromDestinationBaseType<ArticleWrapper, FvSlideShowViewModel>();
            // The Link is built once while Start runs, and UseValue hands that same instance to
            // every mapped SlideShowViewModel, so a change made to it through one view model is
            // seen by all.
            Mapper.CreateMap<ArticleWrapper, SlideShowViewModel>()
                .ForMember(n => n.ReadMoreLink, opt => opt.UseValue(new Link {LinkText = "Seneste billedserier", AltText = "Seneste billedserier", Url = "/Nyheder/Billedserier"}));
        }
    }
}

/*
 * Builds the web layer's AutoMapper configuration, which turns service-layer candidate, result,
 * address and article data into view models. It runs the service layer's own configuration step
 * first and then registers every web map inside a single Mapper.Initialize call. Most maps copy
 * members with matching names by convention. Some members are computed from the source, some
 * receive fixed text or flags, and some are ignored so that other code can fill them in.
 */
using System;
using System.Linq;
using System.Web;
using AutoMapper;
using EVVEVAN.FV2016.Service.Helpers;
using EVVEVAN.FV2016.Service.Models;
using EVVEVAN.FV2016.Service.Models.Results;
using EVVEVAN.FV2016.Web.Models.Home;
using DRCMSRedesign.Contracts;
using EVVEVAN.FV2016.Web.Models.Candidate;
using EVVEVAN.FV2016.Web.Models.Shared;
using EVVEVAN.WCMS.Web.UIBindings.Extensions;
using Newtonsoft.Json;
using EVVEVAN.Web.UI.Model;
using EVVEVAN.FV2016.Web.Mvc;

namespace EVVEVAN.FV2016.Web
{
    public static partial class AutoMapperInit
    {
        /// <summary>
        /// Must run before any of the maps below are used, because each one only exists after the
        /// Initialize call registers it.
        /// </summary>
        public static void Configure()
        {
            // The service-layer configuration is invoked first, before this method's own
            // Mapper.Initialize call.
            EVVEVAN.FV2016.Service.App_Start.AutoMapperInit.Configure();

            Mapper.Initialize(dr =>
            {

                // No member options are given, so only properties whose names match on both types
                // are copied.
                dr.CreateMap<Candidate, AlgorithmResultViewModel>();


                #region BasicCandidatemapping
                // Party members are flattened into plain fields, and the party letter is also run
                // through UrlHelpers.UrlFriendly to give a form that can be used in a URL.
                dr.CreateMap<BasicCandidate, CandidateJsonModel>()
                    .ForMember(m => m.PartyName, o => o.MapFrom(c => c.Party.Name))
                    .ForMember(m => m.PartyLetter, o => o.MapFrom(c => c.Party.Letter))
                    .ForMember(m => m.PartyUrlFriendlyLetter, o => o.MapFrom(c => UrlHelpers.UrlFriendly(c.Party.Letter)))
                    .ForMember(m => m.IsRerun, o => o.MapFrom(c => c.IsRerun))
                    .ForMember(m => m.CandidatePageUrl, o => o.MapFrom(c => c.CandidatePageUrl))
                    .ForMember(m => m.ImageUrl, o => o.MapFrom(c => c.ImageUrl))
                    .ForMember(m => m.Name, o => o.MapFrom(c => c.Name))
                    .ForMember(m => m.Id, o => o.MapFrom(c => c.Id));
                #endregion

                #region Candidate


                // ImageUrl is ignored and keeps its default after mapping, while DRKandidatURL
                // comes from the candidate page URL.
                dr.CreateMap<BasicCandidate, ShortCandidateViewModel>()
                    .ForMember(m => m.FlickrUrl, o => o.MapFrom(c => c.Name))
                    .ForMember(m => m.Name, o => o.MapFrom(c => c.Name))
                    .ForMember(m => m.DRKandidatURL, o => o.MapFrom(c => c.CandidatePageUrl))
                    .ForMember(m => m.ImageUrl, o => o.Ignore())
                    .ForMember(m => m.Id, o => o.MapFrom(c => c.Id));

                // Each of the following maps fills its collection member through a static helper
                // in this class that receives the whole candidate.
                dr.CreateMap<Candidate, MainPointsViewModel>()
                           .ForMember(m => m.MainPoints, o => o.MapFrom(
                                       c => MapMainPointsViewModel(c)
                                       ));

                dr.CreateMap<Candidate, PartyArticleViewModel>()
                .ForMember(m => m.PartyHeadLine, o => o.MapFrom(
                            c => MapPartyArticleViewModel(c)
                            ));

                dr.CreateMap<Candidate, FactViewModel>()
                .ForMember(m => m.Facts, o => o.MapFrom(
                            c => MapFactViewModel(c)
                            ));

                dr.CreateMap<Candidate, SocialMediaSitesViewModel>()
                   .ForMember(m => m.SocialMediaSites, o => o.MapFrom(
                            c => MapSocialMediaSitesViewModel(c)
                            ));

                dr.CreateMap<Candidate, CandidateArticleList>()
                    .ForMember(c => c.Count, o => o.MapFrom(
                        c =>  MapProfileViewModel(c)
                        ));

                // Title joins the name and the party name, so "A" in party "B" becomes "A - B".
                // ArticleWrapper is ignored here, and the separate
                // ArticleWrapper-to-CandidateViewModel map below fills the news members.
                dr.CreateMap<Candidate, CandidateViewModel>()
                    .ForMember(m => m.Title, o => o.MapFrom(c => string.Format("{0} - {1}", c.Name, c.Party.Name)))
                    .ForMember(m => m.UrlFriendlyName, o => o.MapFrom(c => UrlHelpers.UrlFriendly(c.Name)))
                    .ForMember(m => m.Name, o => o.MapFrom(c => c.Name))
                    .ForMember(m => m.FlickrImageUrl, o => o.MapFrom(c => c.Name))
                    .ForMember(m => m.ArticleWrapper, o => o.Ignore())
                    ;

                #endregion

                #region ArticleWrapper

                // IsNationalLevel depends on the declared order of AreaType: any value that
                // compares at or below Storkreds counts as national.
                dr.CreateMap<AreaResult, AreaResultsViewModel>()         
                    .ForMember(m => m.IsNationalLevel, o => o.MapFrom(c => c.AreaType <= AreaType.Storkreds))
               ;

                // The menu titles are fixed Danish strings and are the same for every wrapper.
                dr.CreateMap<ArticleWrapper, MenuViewModel>()
                    .ForMember(m => m.CandidateTestTitle, o => o.UseValue("Kandidat-testen"))
                    .ForMember(m => m.ResultTitle, o => o.UseValue("Resultat"))
                    .ForMember(m => m.BallotTitle, o => o.UseValue("Se din stemmeseddel"))
               ;

                // Url is ignored, so mapping leaves it at its default value.
                dr.CreateMap<Street, StreetViewModel>()
                    .ForMember(m => m.Url, o => o.Ignore());

                dr.CreateMap<PostCode, PostCodeViewModel>()
                    .ForMember(m => m.Url, o => o.Ignore());

                dr.CreateMap<Question, QuestionViewModel>()
                    .ForMember(m => m.Answer, o => o.Ignore());

                // The after-map hook runs once member mapping is done and is passed only the
                // source wrapper, not the new ViewBase.
                dr.CreateMap<ArticleWrapper, ViewBase>()
                   .ForMember(c => c.NavigationUrl, o => o.UseValue("/nyheder/politik/valg2016"))
                   .ForMember(c => c.Visibility, o => o.UseValue(true))
                   .ForMember(c => c.Navigation, o => o.UseValue("Valg 2016"))
                   .ForMember(c => c.Title, o => o.UseValue("Valg 2016"))
                   .ForMember(c => c.Published, o => o.UseValue(false))
                   .AfterMap((articleWrapper, viewBase) => SEOfyArticleWrapper(articleWrapper))
               ;

                // Each news list is looked up by agent key, and the newest list is capped with
                // Limit(14).
                dr.CreateMap<ArticleWrapper, HomeViewModel>()
                   .ForMember(m => m.ResultPage, o => o.MapFrom(c => c.Agents.GetAgent("2012nytdesign_vi_foelger")))
                   .ForMember(m => m.NewsArchive, o => o.MapFrom(c => c.Agents.GetAgent("2012nytdesign_prioriterede")))
                   .ForMember(m => m.NotingNew, o => o.MapFrom(c => c.Agents.GetAgent("2012nytdesign_seneste").Limit(14)))
               ;
                // The same "fv_latest_news" agent feeds two members with different caps, 15 and
                // 25. HasNewestPosts is mapped from the same agent as PrioritizedNews.
                dr.CreateMap<ArticleWrapper, CandidateViewModel>()
                .ForMember(m => m.LatestNews, o => o.MapFrom(c => c.Agents.GetAgent("fv_latest_news").Limit(15)))
                .ForMember(m => m.PrioritizedNews, o => o.MapFrom(c => c.Agents.GetAgent("fv_prioritized_news")))
                .ForMember(m => m.LatestNewsBig, o => o.MapFrom(c => c.Agents.GetAgent("fv_latest_news").Limit(25)))
                 .ForMember(m => m.HasNewestPosts, o => o.MapFrom(c => c.Agents.GetAgent("fv_prioritized_news")))
                 .ForMember(m => m.IsPreview, o => o.UseValue(false))
                   ;

                #endregion
            });

        }
    }
}

using System;
using System.Collections.Generic;
using System.Web;
using EVVEVAN.Redesign.Configuration.Service.Model;
using EVVEVAN.Redesign.Data.Services.Share.Repository.Model;
using EVVEVAN.Redesign.PsdbService.Service;
using EVVEVAN.Redesign.PsdbService.Service.Model;
using EVVEVAN.WCMS.Web.UIBindings.Extensions;
using DRCMSRedesign.Contracts;

namespace EVVEVAN.FV2016.Web
{
    public static partial class AutoMapperInit
    {
        
        /// <summary>
        /// Each helper configures one destination member's mapping from a source object; the names
        /// pair a page view model with the member it fills. Agents are looked up by key, so
        /// renaming a content list key silently changes which list a page shows.
        /// </summary>
        private static void Map_SpecialListAgent(AutoMapper.IMemberConfigurationExpression<global::DRCMSRedesign.Contracts.ArticleWrapper> s) => s.MapFrom<Agent>((c => c.Agents.GetAgent("fv_focusbands")));
        private static void Map_SpecialList_SlideShow(AutoMapper.IMemberConfigurationExpression<global::DRCMSRedesign.Contracts.ArticleWrapper> s) => s.MapFrom<SlideshowElement>((c => c.SlideShow));
        private static void Map_SpecialList_SpecialListAgent(AutoMapper.IMemberConfigurationExpression<global::DRCMSRedesign.Contracts.ArticleWrapper> s) => s.MapFrom<Agent>((c => c.Agents.GetAgent("media_band")));
        /// <summary>
        /// Content type is a fixed value, not taken from the article.
        /// </summary>
        private static void Map_SpecialList_SpecialList_Content_Type(AutoMapper.IMemberConfigurationExpression<global::DRCMSRedesign.Contracts.ArticleWrapper> s) => s.UseValue<string>("Kandidat");
        private static void Map_Radio_DetailsAgent(AutoMapper.IMemberConfigurationExpression<global::DRCMSRedesign.Contracts.ArticleWrapper> s) => s.MapFrom<Agent>((c => c.Agents.GetAgent("seneste_analytiker")));
        /// <summary>
        /// Only the profile URL derived from the agent is kept, not the agent itself.
        /// </summary>
        private static void Map_Radio_Details_Journalist_Profile_ReferenceId(AutoMapper.IMemberConfigurationExpression<global::DRCMSRedesign.Contracts.ArticleWrapper> s) => s.MapFrom<string>((c => GetProfileUrl(c.Agents.GetAgent("analytiker_profil"))));
        private static void Map_Radio_Details_FactaBox(AutoMapper.IMemberConfigurationExpression<global::DRCMSRedesign.Contracts.ArticleWrapper> s) => s.MapFrom<EVVEVAN.Web.UI.Model.ArticleComponents.FactBox>((c => GetStaticFactBox(c.Agents.GetAgent("facta_analytiker"))));
        /// <summary>
        /// The source article is ignored; the list comes from PsdbItems for TV video, and
        /// TryMapFrom is used for this member instead of MapFrom.
        /// </summary>
        private static void Map_Video_PsdbItems(AutoMapper.IMemberConfigurationExpression<global::DRCMSRedesign.Contracts.ArticleWrapper> s) => s.TryMapFrom<global::DRCMSRedesign.Contracts.ArticleWrapper, EVVEVAN.Web.UI.Model.ArticleList>((c => PsdbItems(MediaType.TvVideo)));
        /// <summary>
        /// Same as the video list but fed with radio episodes.
        /// </summary>
        private static void Map_Audio_PsdbItems(AutoMapper.IMemberConfigurationExpression<global::DRCMSRedesign.Contracts.ArticleWrapper> s) => s.TryMapFrom<global::DRCMSRedesign.Contracts.ArticleWrapper, EVVEVAN.Web.UI.Model.ArticleList>((c => PsdbItems(MediaType.Radio)));
        private static void Map_SpecialContent_SpecialList(AutoMapper.IMemberConfigurationExpression<global::DRCMSRedesign.Contracts.ArticleWrapper> s) => s.MapFrom<Models.SpecialContent>((c => GetFullWidthUrl(c)));
        private static void Map_MainPage_FocusbandAgenda(AutoMapper.IMemberConfigurationExpression<global::DRCMSRedesign.Contracts.ArticleWrapper> s) => s.MapFrom<Agent>((c => c.Agents.GetAgent("fv_prioritized_news")));
        /// <summary>
        /// The latest-news list is capped at 10 items before it reaches the view model.
        /// </summary>
        private static void Map_MainPage_PriorityNewsAgenda(AutoMapper.IMemberConfigurationExpression<global::DRCMSRedesign.Contracts.ArticleWrapper> s) => s.MapFrom<Agent>((c => c.Agents.GetAgent("fv_latest_news").Limit(10)));
        private static void Map_Video_Details_Video_list2(AutoMapper.IMemberConfigurationExpression<global::DRCMSRedesign.Contracts.ArticleWrapper> s) => s.MapFrom<Agent>((c => c.Agents.GetAgent("video_liste2")));
        private static void Map_Video_Details_Video_list1(AutoMapper.IMemberConfigurationExpression<global::DRCMSRedesign.Contracts.ArticleWrapper> s) => s.MapFrom<Agent>((c => c.Agents.GetAgent("video_liste1")));
        private static void Map_Profile_Path(AutoMapper.IMemberConfigurationExpression<global::EVVEVAN.Redesign.Configuration.Service.Model.NavigationBarItem> s) => s.MapFrom<string>((c => c.Path));
        private static void Map_Profile_Name(AutoMapper.IMemberConfigurationExpression<global::EVVEVAN.Redesign.Configuration.Service.Model.NavigationBarItem> s) => s.MapFrom<string>((c => c.DisplayName));
        private static void Map_VideoFeed_BroadcastTime(AutoMapper.IMemberConfigurationExpression<global::EVVEVAN.Redesign.PsdbService.Service.Model.ProgramEpisode> s) => s.MapFrom<DateTime?>((c => c.BroadcastTime));
        /// <summary>
        /// An episode always yields exactly one media link, pointing at its resource handler URI.
        /// </summary>
        private static void Map_VideoFeed_MediaLinks_Url(AutoMapper.IMemberConfigurationExpression<global::EVVEVAN.Redesign.PsdbService.Service.Model.ProgramEpisode> s) => s.MapFrom<List<EVVEVAN.Web.UI.Model.MediaLink>>((c => new List<EVVEVAN.Web.UI.Model.MediaLink>
{
    new EVVEVAN.Web.UI.Model.MediaLink
                {
                    Url = c.ResourceHandlerUri
                }
}));
        /// <summary>
        /// MediaType 0 builds a TV link from series slug plus episode slug, e.g. series "debat" and
        /// episode "del-1" give TvBaseUrl + "debat/del-1"; every other media type gets RadioBaseUrl
        /// + episode slug only.
        /// </summary>
        private static void Map_VideoFeed_Url(AutoMapper.IMemberConfigurationExpression<global::EVVEVAN.Redesign.PsdbService.Service.Model.ProgramEpisode> s) => s.MapFrom<string>((c => c.MediaType == 0 ? TvBaseUrl + string.Format("{0}/{1}", c.ProgramSeriesSlug, c.Slug) : RadioBaseUrl + c.Slug));
        /// <summary>
        /// Fills the timestamp with the same broadcast time as the BroadcastTime member, so both
        /// stay equal; null passes through as null.
        /// </summary>
        private static void Map_VideoFeed_TimeStampFromBroadcastTime(AutoMapper.IMemberConfigurationExpression<global::EVVEVAN.Redesign.PsdbService.Service.Model.ProgramEpisode> s) => s.MapFrom<DateTime?>((c => c.BroadcastTime));
        /// <summary>
        /// Only the image URL is carried over; other image fields are left unset.
        /// </summary>
        private static void Map_VideoFeed_ImageInfo(AutoMapper.IMemberConfigurationExpression<global::EVVEVAN.Redesign.PsdbService.Service.Model.ProgramEpisode> s) => s.MapFrom<EVVEVAN.Web.UI.Model.ImageInfo>((c => new EVVEVAN.Web.UI.Model.ImageInfo
{
    ImageUrl = c.ImageUrl
}));
        private static void Map_VideoFeed_Title(AutoMapper.IMemberConfigurationExpression<global::EVVEVAN.Redesign.PsdbService.Service.Model.ProgramEpisode> s) => s.MapFrom<string>((c => c.Title));
        private static void Map_Share_Path(AutoMapper.IMemberConfigurationExpression<global::EVVEVAN.Redesign.Data.Services.Share.Repository.Model.ShareItem> s) => s.MapFrom<string>((c => c.Url));
    }
}

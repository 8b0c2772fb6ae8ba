/*
 * Each method sets how one destination member is filled in an AutoMapper member configuration, and
 * does not compute the value itself. The lambdas run later, when a map from ArticleWrapper,
 * NavigationBarItem, ProgramEpisode or ShareItem is applied. Most article maps fetch a named agent
 * from the wrapper's Agents collection. The rest copy episode, navigation or share fields, or
 * build URLs and media links through helpers in this partial class.
 */
using System;
using System.Collections.Generic;
using System.Web;
using AutoMapper;
using EVVEVAN.Redesign.Configuration.Service.Model;
using EVVEVAN.Redesign.Data.Services.Share.Repository.Model;
using EVVEVAN.Redesign.PsdbService.Service;
using EVVEVAN.Redesign.PsdbService.Service.Model;
using EVVEVAN.WCMS.Web.UIBindings.Extensions;
using EVVEVAN.Web.UI.Model;
using EVVEVAN.Web.UI.Model.ArticleComponents;
using DRCMSRedesign.Contracts;

namespace EVVEVAN.FV2016.Web
{
    public static partial class AutoMapperInit
    {
        
        private static void Map_SpecialListAgent(IMemberConfigurationExpression<ArticleWrapper> s) => s.MapFrom(c => c.Agents.GetAgent("fv_focusbands"));
        private static void Map_SpecialList_SlideShow(IMemberConfigurationExpression<ArticleWrapper> s) => s.MapFrom(c => c.SlideShow);
        private static void Map_SpecialList_SpecialListAgent(IMemberConfigurationExpression<ArticleWrapper> s) => s.MapFrom(c => c.Agents.GetAgent("media_band"));
        /// <summary>
        /// UseValue gives this member the constant "Kandidat" for every source article, whatever
        /// the article holds.
        /// </summary>
        private static void Map_SpecialList_SpecialList_Content_Type(IMemberConfigurationExpression<ArticleWrapper> s) => s.UseValue("Kandidat");
        private static void Map_Radio_DetailsAgent(IMemberConfigurationExpression<ArticleWrapper> s) => s.MapFrom(c => c.Agents.GetAgent("seneste_analytiker"));
        /// <summary>
        /// The agent is not mapped directly; GetProfileUrl turns it into the value used for the
        /// reference id.
        /// </summary>
        private static void Map_Radio_Details_Journalist_Profile_ReferenceId(IMemberConfigurationExpression<ArticleWrapper> s) => s.MapFrom(c => GetProfileUrl(c.Agents.GetAgent("analytiker_profil")));
        private static void Map_Radio_Details_FactaBox(IMemberConfigurationExpression<ArticleWrapper> s) => s.MapFrom(c => GetStaticFactBox(c.Agents.GetAgent("facta_analytiker")));
        /// <summary>
        /// The lambda ignores the article, so the items depend only on the media type; the audio
        /// map below differs only in passing MediaType.Radio.
        /// </summary>
        private static void Map_Video_PsdbItems(IMemberConfigurationExpression<ArticleWrapper> s) => s.TryMapFrom(c => PsdbItems(MediaType.TvVideo));
        private static void Map_Audio_PsdbItems(IMemberConfigurationExpression<ArticleWrapper> s) => s.TryMapFrom(c => PsdbItems(MediaType.Radio));
        /// <summary>
        /// GetFullWidthUrl receives the whole wrapper rather than a single agent.
        /// </summary>
        private static void Map_SpecialContent_SpecialList(IMemberConfigurationExpression<ArticleWrapper> s) => s.MapFrom(c => GetFullWidthUrl(c));
        private static void Map_MainPage_FocusbandAgenda(IMemberConfigurationExpression<ArticleWrapper> s) => s.MapFrom(c => c.Agents.GetAgent("fv_prioritized_news"));
        /// <summary>
        /// Unlike the other agent maps, the latest-news agent goes through Limit(10) before it is
        /// mapped.
        /// </summary>
        private static void Map_MainPage_PriorityNewsAgenda(IMemberConfigurationExpression<ArticleWrapper> s) => s.MapFrom(c => c.Agents.GetAgent("fv_latest_news").Limit(10));
        private static void Map_Video_Details_Video_list2(IMemberConfigurationExpression<ArticleWrapper> s) => s.MapFrom(c => c.Agents.GetAgent("video_liste2"));
        private static void Map_Video_Details_Video_list1(IMemberConfigurationExpression<ArticleWrapper> s) => s.MapFrom(c => c.Agents.GetAgent("video_liste1"));
        private static void Map_Profile_Path(IMemberConfigurationExpression<NavigationBarItem> s) => s.MapFrom(c => c.Path);
        private static void Map_Profile_Name(IMemberConfigurationExpression<NavigationBarItem> s) => s.MapFrom(c => c.DisplayName);
        private static void Map_VideoFeed_BroadcastTime(IMemberConfigurationExpression<ProgramEpisode> s) => s.MapFrom(c => c.BroadcastTime);
        /// <summary>
        /// Always yields a one-element list wrapping ResourceHandlerUri, even when that URI is
        /// null.
        /// </summary>
        private static void Map_VideoFeed_MediaLinks_Url(IMemberConfigurationExpression<ProgramEpisode> s) => s.MapFrom(c => new List<MediaLink>
        {
            new MediaLink { Url = c.ResourceHandlerUri }
        });
        /// <summary>
        /// A MediaType of 0 selects the TV form, built from the series slug and the episode slug.
        /// For example, series "a" and episode "b" give TvBaseUrl + "a/b". Any other value gives
        /// RadioBaseUrl + the episode slug alone.
        /// </summary>
        private static void Map_VideoFeed_Url(IMemberConfigurationExpression<ProgramEpisode> s) => s.MapFrom(c => c.MediaType == 0 ? TvBaseUrl + string.Format("{0}/{1}", c.ProgramSeriesSlug, c.Slug) : RadioBaseUrl + c.Slug);
        /// <summary>
        /// Reads the same BroadcastTime as the broadcast-time map, so both destination members
        /// carry the same value.
        /// </summary>
        private static void Map_VideoFeed_TimeStampFromBroadcastTime(IMemberConfigurationExpression<ProgramEpisode> s) => s.MapFrom(c => c.BroadcastTime);
        private static void Map_VideoFeed_ImageInfo(IMemberConfigurationExpression<ProgramEpisode> s) => s.MapFrom(c => new ImageInfo { ImageUrl = c.ImageUrl });
        private static void Map_VideoFeed_Title(IMemberConfigurationExpression<ProgramEpisode> s) => s.MapFrom(c => c.Title);
        private static void Map_Share_Path(IMemberConfigurationExpression<ShareItem> s) => s.MapFrom(c => c.Url);
    }
}

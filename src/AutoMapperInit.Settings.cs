/*
 * Holds shared settings and small member-mapping helpers for the AutoMapper setup that is split
 * across this partial class. The base URLs and the image-scaler setting are read once, in static
 * initializers. Each helper takes an AutoMapper member configuration and tells it how to fill one
 * destination member from a ShareItem or ArticleWrapper source.
 */
using System.Linq.Expressions;
using AutoMapper;
using EVVEVAN.Redesign.Configuration.Service;
using EVVEVAN.Redesign.Configuration.Service.Model;
using EVVEVAN.Redesign.Data.Services.Share.Repository.Model;
using EVVEVAN.Redesign.PsdbService.Service.Model;
using EVVEVAN.Web.UI.Model;
using EVVEVAN.Web.UI.Model.ArticleComponents;
using DRCMSRedesign.Contracts;
using StructureMap;
using System.Configuration;
using System.Web;
using EVVEVAN.WCMS.Web.UIBindings.Extensions;

namespace EVVEVAN.FV2016.Web
{
    public static partial class AutoMapperInit
    {
        private static readonly string TvBaseUrl = GetPsdbBaseUrl("TvSpotBaseUrl");
        private static readonly string RadioBaseUrl = GetPsdbBaseUrl("RadioSpotBaseUrl");
        /// <summary>
        /// Read from appSettings once per application domain; a missing key leaves this null
        /// instead of failing at startup.
        /// </summary>
        private static readonly string ImageScaler = ConfigurationManager.AppSettings["NewImageScaler"];

        public class PredefinedMetaTag
        {
            public string Description { get; set; }
            public string Keywords { get; set; }
        }

        private static void ShareItemImageMapping(IMemberConfigurationExpression<ShareItem> shareItemMapping) =>
            shareItemMapping
                .MapFrom(c => new ImageInfo { ImageUrl = c.TeaserImageUrl });

        private static void ShareItemPublishedDateMapping(IMemberConfigurationExpression<ShareItem> dateMapping) =>
            dateMapping
                .MapFrom(c => c.Published);

        /// <summary>
        /// Decoding turns an encoded title such as "Skat &amp;amp; velfærd" into "Skat &amp;
        /// velfærd" before it reaches the destination.
        /// </summary>
        private static void ShareItemTitleMapping(IMemberConfigurationExpression<ShareItem> shareItemMapping) =>
            shareItemMapping
                .MapFrom(c => HttpUtility.HtmlDecode(c.Title));

        /// <summary>
        /// The Link is built once, when this helper runs, and that single object is given to
        /// AutoMapper as the fixed value for every source.
        /// </summary>
        private static void MostReadOrCommentedNewsMapping(IMemberConfigurationExpression<ArticleWrapper> readOrCommentedMapping) =>
            readOrCommentedMapping
                .UseValue(new Link { LinkText = "Seneste billedserier", AltText = "Seneste billedserier", Url = "/Nyheder/Billedserier" });

        /// <summary>
        /// True only for FactBox instances, including any subclass, and false for every other
        /// component.
        /// </summary>
        private static bool RemoveFactBoxOnLivePage(ArticleComponentBase x) => x is FactBox;
    }
}

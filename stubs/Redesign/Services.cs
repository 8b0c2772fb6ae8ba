// Stand-ins for the maker's configuration, programme database (PSDB) and share statistics
// services (EVVEVAN.Redesign.*). The configuration and PSDB stand-ins read the files under
// stubs/data (configuration/, psdb/); the share repository asks the share statistics server.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DRCMSRedesign.Contracts;
using EVVEVAN.Common.RESTClient;
using EVVEVAN.Redesign.Configuration.Service.Model;
using EVVEVAN.Redesign.Data.Services.Share.Repository.Model;
using EVVEVAN.Redesign.PsdbService.Service.Model;
using EVVEVAN.Stubs;
using Newtonsoft.Json;

namespace EVVEVAN.Redesign.Configuration.Service.Model
{
    public class NavigationBarItem
    {
        public string DisplayName { get; set; }
        public string Path { get; set; }
    }

    /// <summary>
    /// A path segment (Content) whose pages are shown full width, in an iframe or not.
    /// </summary>
    public class FullWidthItem
    {
        public string Content { get; set; }
        public bool IsIFrame { get; set; }
    }
}

namespace EVVEVAN.Redesign.Configuration.Service.Contract
{
    public interface IConfigurationService
    {
        List<NavigationBarItem> GetNavigationBarItems(ArticleWrapper articleWrapper);
        IEnumerable<FullWidthItem> GetFullWidthUrls(string section);
    }
}

namespace EVVEVAN.Redesign.Configuration.Service
{
    public class ConfigurationService : Contract.IConfigurationService
    {
        /// <summary>
        /// The site's navigation bar; the same for every article.
        /// </summary>
        public List<NavigationBarItem> GetNavigationBarItems(ArticleWrapper articleWrapper)
        {
            return StubData.Read<List<NavigationBarItem>>("configuration", "navigation");
        }

        public IEnumerable<FullWidthItem> GetFullWidthUrls(string section)
        {
            return StubData.Read<List<FullWidthItem>>("configuration", "fullwidth-" + section);
        }
    }
}

namespace EVVEVAN.Redesign.PsdbService.Service.Model
{
    /// <summary>
    /// Video and TvVideo are the TV, Audio the radio.
    /// </summary>
    public enum MediaType
    {
        Tv,
        Radio,
        Video = Tv,
        Audio = Radio,
        TvVideo = Tv
    }

    public class ProgramEpisode
    {
        public string Title { get; set; }
        public string Slug { get; set; }
        public string ProgramSeriesSlug { get; set; }
        public MediaType MediaType { get; set; }
        public DateTime? BroadcastTime { get; set; }
        public string ImageUrl { get; set; }
        public string ResourceHandlerUri { get; set; }
        public EpisodeAssets Assets { get; set; }
        public EpisodeLinks Links { get; set; }
    }

    public class EpisodeAssets
    {
        public EpisodeImages Images { get; set; }
    }

    public class EpisodeImages
    {
        public ImageSizes Wide { get; set; }
    }

    public class ImageSizes
    {
        public string Big { get; set; }
    }

    public class EpisodeLinks
    {
        public EpisodeLink Page { get; set; }
    }

    public class EpisodeLink
    {
        public string Uri { get; set; }
    }
}

namespace EVVEVAN.Redesign.PsdbService.Service.Contract
{
    public interface IPsdbService
    {
        IEnumerable<ProgramEpisode> GetTvSpots(string listSlug);
        IEnumerable<ProgramEpisode> GetRadioSpots(string listSlug);
        IEnumerable<ProgramEpisode> GetCurrentLatestEpisodeInProgramSeriesForTv(string configurationPath);
    }
}

namespace EVVEVAN.Redesign.PsdbService.Service
{
    /// <summary>
    /// Spot lists are the files psdb/{slug}.
    /// </summary>
    public class PsdbService : Contract.IPsdbService
    {
        public IEnumerable<ProgramEpisode> GetTvSpots(string listSlug)
        {
            return StubData.Read<List<ProgramEpisode>>("psdb", listSlug);
        }

        public IEnumerable<ProgramEpisode> GetRadioSpots(string listSlug)
        {
            return StubData.Read<List<ProgramEpisode>>("psdb", listSlug);
        }

        /// <summary>
        /// The configuration file holds {"ListSlug": ..., "ProgramSeriesSlugs": [...]}: the newest TV
        /// episode of each of those series in that list.
        /// </summary>
        public IEnumerable<ProgramEpisode> GetCurrentLatestEpisodeInProgramSeriesForTv(string configurationPath)
        {
            var configuration = JsonConvert.DeserializeAnonymousType(File.ReadAllText(configurationPath), new { ListSlug = "", ProgramSeriesSlugs = new string[0] });
            return GetTvSpots(configuration.ListSlug)
                .Where(e => configuration.ProgramSeriesSlugs.Contains(e.ProgramSeriesSlug))
                .GroupBy(e => e.ProgramSeriesSlug)
                .Select(g => g.OrderByDescending(e => e.BroadcastTime).First())
                .ToList();
        }
    }
}

namespace EVVEVAN.Redesign.Data.Services.Share.Repository.Model
{
    public class ShareItem
    {
        public string Title { get; set; }
        public string Url { get; set; }
        public DateTime Published { get; set; }
        public string Image { get; set; }
        public string TeaserImageUrl { get; set; }
        public int Shares { get; set; }
    }
}

namespace EVVEVAN.Redesign.Data.Services.Share.Repository.Contract
{
    public interface IShareStatsRepository
    {
        List<ShareItem> GetShareItems(string shareUrl, string[] services, int maxHours);
    }
}

namespace EVVEVAN.Redesign.Data.Services.Share.Repository
{
    /// <summary>
    /// Asks the share statistics server at shareUrl for the items shared on those services in the
    /// last maxHours hours.
    /// </summary>
    public class ShareStatsRepository : Contract.IShareStatsRepository
    {
        private readonly IRESTClient _restClient;

        public ShareStatsRepository(IRESTClient restClient)
        {
            _restClient = restClient;
        }

        public List<ShareItem> GetShareItems(string shareUrl, string[] services, int maxHours)
        {
            var query = new Dictionary<string, string> { { "services", string.Join(",", services) }, { "maxhours", maxHours.ToString() } };
            return _restClient.Get<List<ShareItem>>(shareUrl, null, query, false);
        }
    }
}

// Stand-in for the maker's common UI library (EVVEVAN.AcCommonUI): the live page, read by the live
// page service from the file livepage/{id} under stubs/data, and the slide show model.
using System;
using System.Collections.Generic;
using EVVEVAN.AcCommonUI.Models.LivePage;
using EVVEVAN.Stubs;
using EVVEVAN.Web.UI.Model;

namespace EVVEVAN.AcCommonUI.Models
{
    public class SlideShowViewModel
    {
        public Link ReadMoreLink { get; set; }
        public ArticleList Slides { get; set; }
    }
}

namespace EVVEVAN.AcCommonUI.Models.LivePage
{
    public class LivePageViewModel
    {
        public string Title { get; set; }
        public int RefreshSeconds { get; set; }
        public List<LivePagePost> Posts { get; set; } = new List<LivePagePost>();
        public LivePageConfiguration Configuration { get; set; }
    }

    public class LivePagePost
    {
        public DateTime Published { get; set; }
        public string Text { get; set; }
    }

    public class LivePageConfiguration
    {
        public Guid Id { get; set; }
        public string Title { get; set; }
        public int RefreshSeconds { get; set; }
        public IEnumerable<ImageInfo> SocialImages { get; set; }
    }
}

namespace EVVEVAN.AcCommonUI.Helpers.LivePage
{
    public interface ILivePageService
    {
        LivePageViewModel GetLivePage(Guid id);
    }

    public class LivePageService : ILivePageService
    {
        public LivePageViewModel GetLivePage(Guid id)
        {
            return StubData.Read<LivePageViewModel>("livepage", id.ToString("D"));
        }
    }

    public static class LivePageHelper
    {
        /// <summary>
        /// The live page of the view's posting, with its configuration.
        /// </summary>
        public static LivePageViewModel GetLivePageViewModel(ViewBase view, IEnumerable<ImageInfo> socialImages, ILivePageService livePageService)
        {
            var id = new Guid(view.PostingGuid);
            var livePage = livePageService.GetLivePage(id);
            livePage.Configuration = Configuration(id, livePage, socialImages);
            return livePage;
        }

        public static LivePageConfiguration GetLivePageConfiguration(Guid id, ILivePageService livePageService, IEnumerable<ImageInfo> socialImages)
        {
            return Configuration(id, livePageService.GetLivePage(id), socialImages);
        }

        private static LivePageConfiguration Configuration(Guid id, LivePageViewModel livePage, IEnumerable<ImageInfo> socialImages)
        {
            return new LivePageConfiguration { Id = id, Title = livePage.Title, RefreshSeconds = livePage.RefreshSeconds, SocialImages = socialImages };
        }
    }
}

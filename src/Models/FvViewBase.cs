/*
 * Shared base of the page view models here: the constructor gives each article list an empty
 * ArticleList, so pages can render any of them without null checks, and it records whether
 * election day has started. Derived constructors run after this one, so they can rely on these
 * members being set.
 */
namespace EVVEVAN.FV2016.Web.Models
{
    using EVVEVAN.FV2016.Web.Models.Candidate;
    using EVVEVAN.Web.UI.Model;
    using EVVEVAN.FV2016.Service.Helpers;

    public class FvViewBase : ViewBase
    {
        public FvViewBase()
        {
            PrioritizedNews = new ArticleList();
            LatestNews = new ArticleList();
            MostRead24Hour = new ArticleList();
            MostReadLastWeek = new ArticleList();
            TopShared = new ArticleList();
            RightColumnLatestNews = new ArticleList();
            RightColumnPrioritized = new ArticleList();
            OverviewPrioritizedNews = new ArticleList();
            OverviewRecentNews = new ArticleList();
            CurrentTopics = new ArticleList();
            TopSpots = new ArticleList();
            Spots = new ArticleList();
            Analytics = new ArticleList();
            Video = new ArticleList();            
            Audio = new ArticleList();
            // Read once from TimeHelper at construction and then kept; a model built just before
            // election day starts keeps false for its whole life unless a caller sets it again.
            ElectionDayHasStarted = TimeHelper.ElectionDayHasStarted();
        }

        /// <summary>
        /// Not set by the constructor, so it is null until a caller assigns it.
        /// </summary>
        public TaletidViewModel Taletid { get; set; }

        public bool ElectionDayHasStarted { get; set; }

        public ArticleList PrioritizedNews { get; set; }
        public ArticleList LatestNews { get; set; }
        public ArticleList MostRead24Hour { get; set; }
        public ArticleList MostReadLastWeek { get; set; }
        public ArticleList TopShared { get; set; }
        public ArticleList RightColumnLatestNews { get; set; }
        public ArticleList RightColumnPrioritized { get; set; }
        public ArticleList OverviewPrioritizedNews { get; set; }
        public ArticleList OverviewRecentNews { get; set; }
        public ArticleList CurrentTopics { get; set; }
        public ArticleList TopSpots { get; set; }
        public ArticleList Spots { get; set; }
        public ArticleList Analytics { get; set; }
        public ArticleList Video { get; set; }
        public ArticleList Audio { get; set; }
    }
}

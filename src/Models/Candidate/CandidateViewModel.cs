/*
 * Holds what a candidate page shows: identity and region fields, vote results, and one sub view
 * model per page section, all built on the shared lists of FvViewBase.
 */
using EVVEVAN.FV2016.Service.Helpers;

namespace EVVEVAN.FV2016.Web.Models.Candidate
{
    public class CandidateViewModel : FvViewBase
    {
        /// <summary>
        /// Each section sub view model gets a fresh instance, so a view can render an empty section
        /// instead of failing on null; ArticleWrapper, LatestNewsBig, HasNewestPosts and the scalar
        /// fields keep their defaults.
        /// </summary>
        public CandidateViewModel(bool getAgents = false)
        {
            ProfileViewModel = new CandidateArticleList();
            this.MainPointsViewModel = new MainPointsViewModel();
            this.FactViewModel = new FactViewModel();
            this.PartyArticleViewModel = new PartyArticleViewModel();
            this.QuestionsAndAnswersViewModel = new QuestionsAndAnswersViewModel();
            this.SocialMediaSitesViewModel = new SocialMediaSitesViewModel();
            // Result flags start false, so winners and personal votes stay hidden until a caller
            // switches them on.
            ShowWinners = false;
            PersonalVotesAvailable = false;
        }

        public int Id { get; set; }

        public string Name { get; set; }

        public string NameSlug { get; set; }

        public string PoliticalRegionSlug { get; set; }

        public int PoliticalRegionCode { get; set; }

        /// <summary>
        /// Defaults to FV because FV is the enum member with value 0.
        /// </summary>
        public ElectionType ElectionType { get; set; }

        public bool ShowPersonalVotes { get; set; }

        public string Fullname { get; set; }

        public bool ShowWinners { get; set; }

        public bool PersonalVotesAvailable { get; set; }

        /// <summary>
        /// Nullable so that a missing earlier count can be told apart from a count of zero.
        /// </summary>
        public int? PreviousVotes { get; set; }

        public int Votes { get; set; }

        public double Share { get; set; }

        public bool IsElected { get; set; }

        public CandidateArticleList ProfileViewModel { get; set; }
        public MainPointsViewModel MainPointsViewModel { get; set; }
        public FactViewModel FactViewModel { get; set; }
        public PartyArticleViewModel PartyArticleViewModel { get; set; }
        public QuestionsAndAnswersViewModel QuestionsAndAnswersViewModel { get; set; }
        public SocialMediaSitesViewModel SocialMediaSitesViewModel { get; set; }
        public string UrlFriendlyName { get; set; }
        public string FlickrImageUrl { get; set; }
        /// <summary>
        /// Left null by the constructor; the global:: prefix resolves the type from the root
        /// namespace, not from a nested namespace of the same name.
        /// </summary>
        public global::DRCMSRedesign.Contracts.ArticleWrapper ArticleWrapper { get; set; }
        public EVVEVAN.Web.UI.Model.ArticleList LatestNewsBig { get; set; }
        public EVVEVAN.Web.UI.Model.ArticleList HasNewestPosts { get; set; }
        public bool IsPreview { get; set; }
    }
}

/*
 * View model for the top banner: party leaders, candidate JSON, banner settings and an event.
 */
using EVVEVAN.FV2016.Web.Models.Candidate;
using EVVEVAN.Sosy.Model;

namespace EVVEVAN.FV2016.Web.Models
{
    public class TopBannerViewModel
    {
        public CandidateArticleList PartyLeadersList { get; set; }
        public string CandidateJson { get; set; }
        public BannerConfig BannerConfig { get; set; }
        public ScribbleEvent Scribble { get; set; }

        /// <summary>
        /// The leader list starts empty rather than null.
        /// </summary>
        public TopBannerViewModel()
        {
            PartyLeadersList = new CandidateArticleList();
        }
    }
}

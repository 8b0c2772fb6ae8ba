/*
 * Holds the questions and the candidate to match against; the constructor sets neither, so both
 * stay null until a caller fills them.
 */
namespace EVVEVAN.FV2016.Web.Models.Match
{
    using System.Collections.Generic;
    using EVVEVAN.FV2016.Web.Models.Candidate;
    using EVVEVAN.FV2016.Service.Helpers;

    public class MatchViewModel : FvViewBase
    {
        public MatchViewModel()
        {
        }

        public IEnumerable<Question> Questions { get; set; }

        public CandidateArticleListItem MatchCandidate { get; set; }
    }
}

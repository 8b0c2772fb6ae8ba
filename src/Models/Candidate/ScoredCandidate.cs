/*
 * Pairs a candidate list item with an integer score.
 */
namespace EVVEVAN.FV2016.Web.Models.Candidate
{
    public class ScoredCandidate
    {
        // Members
        public CandidateListItem Candidate;
        public int Score;
    }
}

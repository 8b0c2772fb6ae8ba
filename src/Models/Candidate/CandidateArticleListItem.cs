/*
 * Extends ArticleListItem with candidate, party, vote and candidate test fields, so a candidate
 * can sit in article lists and link to the candidate's page.
 */
using EVVEVAN.Web.UI.Model;

namespace EVVEVAN.FV2016.Web.Models.Candidate
{
    /// <summary>
    /// A candidate in a list, linking to the candidate's page.
    /// </summary>
    public class CandidateArticleListItem : ArticleListItem
    {
        public int CandidateId { get; set; }
        public string CandidateName { get; set; }
        public string CandidateImageUrl { get; set; }
        public string CandidatePageUrl { get; set; }
        public bool CandidateIsRerun { get; set; }
        public string PartyLetter { get; set; }
        public string PartyLetterUrlFriendly { get; set; }
        public string PartyName { get; set; }
        public int Votes { get; set; }
        /// <summary>
        /// Nullable, so null tells "no earlier count" apart from zero votes, which the int Votes
        /// cannot.
        /// </summary>
        public int? PreviousVotes { get; set; }
        public bool PersonalVotesAvailable { get; set; }
        public int MatchResult { get; set; }
        public bool HasAnswered { get; set; }
        /// <summary>
        /// Separate from IsElectedConfirmed, so a candidate can be marked elected before the
        /// election is confirmed.
        /// </summary>
        public bool IsElected { get; set; }
        public bool IsElectedConfirmed { get; set; }
    }
}

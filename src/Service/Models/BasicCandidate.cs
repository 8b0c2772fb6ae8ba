using System;

namespace EVVEVAN.FV2016.Service.Models
{
    /// <summary>
    /// A candidate as the candidate lists show it.
    /// </summary>
    public class BasicCandidate
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public Party Party { get; set; }
        public LocalArea LocalArea { get; set; }
        public string ImageFileName { get; set; }
        public string ImageUrl { get; set; }
        public string CandidatePageUrl { get; set; }
        public bool IsRerun { get; set; }
        public bool IsPartyLeader { get; set; }
        public bool IsElectedConfirmed { get; set; }
        public int Votes { get; set; }
        public DateTime LastModified { get; set; }

        /// <summary>
        /// One character a question, as the candidate test reads it.
        /// </summary>
        public string AnswerString { get; set; }

        /// <summary>
        /// Agreement with the answers of the test taker, set when a test is scored.
        /// </summary>
        public int MatchResult { get; set; }

        public bool HasAnswered
        {
            get { return AnswerString != null; }
        }
    }

    /// <summary>
    /// The area a candidate is nominated in.
    /// </summary>
    public class LocalArea
    {
        public string Name { get; set; }
        public string AreaCode { get; set; }
    }
}

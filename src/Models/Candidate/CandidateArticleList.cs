using System.Collections.Generic;

namespace EVVEVAN.FV2016.Web.Models.Candidate
{
    /// <summary>
    /// A list of candidates, on the ballot the candidates of one party. Items starts empty.
    /// </summary>
    public class CandidateArticleList
    {
        public int PartyId { get; set; }
        public string PartyLetter { get; set; }
        public string PartyName { get; set; }
        public CandidateArticleList Count { get; set; }
        public List<CandidateArticleListItem> Items { get; set; } = new List<CandidateArticleListItem>();
    }
}

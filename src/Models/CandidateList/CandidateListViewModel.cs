/*
 * Groups candidates for a candidate list page, one CandidateArticleList per entry; the list starts
 * empty so a view can loop over it right away.
 */
namespace EVVEVAN.FV2016.Web.Models.CandidateList
{
    using System.Collections.Generic;

    using EVVEVAN.FV2016.Web.Models.Candidate;
    using EVVEVAN.FV2016.Service.Helpers;

    public class CandidateListViewModel : FvViewBase
    {
        public CandidateListViewModel()
        {
            PartiesWithCandidates = new List<CandidateArticleList>();
        }

        public List<CandidateArticleList> PartiesWithCandidates { get; set; }
    }
}

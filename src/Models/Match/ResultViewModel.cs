/*
 * Carries the outcome of a match for display: the constituency, the matched candidate's name, and
 * two string lists for top and bottom results, which start empty while the three strings start
 * null.
 */
namespace EVVEVAN.FV2016.Web.Models.Match
{
    using System.Collections.Generic;
    using EVVEVAN.FV2016.Service.Helpers;

    public class ResultViewModel : FvViewBase
    {
        public ResultViewModel()
        {
            TopResults = new List<string>();
            BottomResults = new List<string>();
        }

        public string ConstituencyName { get; set; }

        public string ConstituencySlug { get; set; }

        public string MatchCandidateName { get; set; }

        public List<string> TopResults { get; set; }
        public List<string> BottomResults { get; set; }
    }
}

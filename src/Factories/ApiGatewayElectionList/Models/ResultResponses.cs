/*
 * Result response shapes made only of properties. CandidateResultResponse.Candidate inherits every
 * member of PartyCandidateResultResponse.Candidate from the imported Party namespace and adds one
 * flag.
 */
using EVVEVAN.FV2016.Web.Factories.Response.Party;

namespace EVVEVAN.FV2016.Web.Factories.ApiGatewayElectionList.Models.Results
{
    public class ConstituencyListByConstituencyCombo
    {
    }

    public class BasicResultResponse
    {
        public string Party { get; set; }
        public string PartyMnShortname { get; set; }
        public string LocalArea { get; set; }
    }

    public class BasicRecountCandidateResponse
    {
        public string Party { get; set; }
        public string PartyMnShortname { get; set; }
        public string LocalArea { get; set; }
    }

    public class BasicConstituencyResponse
    {
        public string PartyName { get; set; }
        public string PartyMnShortname { get; set; }
        public string LocalAreaName { get; set; }
    }

    public class CandidateResultResponse
    {
        /// <summary>
        /// A party list candidate that also tells whether its party counts person votes.
        /// </summary>
        public class Candidate : PartyCandidateResultResponse.Candidate
        {
            /// <summary>
            /// A bool, so it reads false whenever the source leaves it out.
            /// </summary>
            public bool IsPersonVote { get; set; }
        }
    }
}

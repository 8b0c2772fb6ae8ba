namespace EVVEVAN.FV2016.Service.Models.Elections
{
    /// <summary>
    /// A candidate on a party's list in the election data.
    /// </summary>
    public class PartyCandidate
    {
        public string ID { get; set; }
        public int BallotNumber { get; set; }
        public string FullName { get; set; }
        public Party Party { get; set; }
        public string PartyMnShortname { get; set; }
        public LocalArea LocalArea { get; set; }
        public string AreaCode { get; set; }
        public string WeightedVotes { get; set; }

        /// <summary>
        /// The area code of the region the candidate is elected in; empty when not elected.
        /// </summary>
        public string ElectedInRegion { get; set; }

        /// <summary>
        /// The candidate's place on the national list.
        /// </summary>
        public int Order { get; set; }

        /// <summary>
        /// The candidate's place on the list of the district.
        /// </summary>
        public int OrderDistrict { get; set; }

        public int Age { get; set; }
    }

    public class PartyCandidateWrapper
    {
        public PartyCandidate PartyCandidate { get; set; }
    }

    public class PartyCandidateParty
    {
        public Party Party { get; set; }
    }

    public class PartyCandidatePartyType
    {
        public PartyType PartyType { get; set; }
    }

    public class PartyType
    {
        public string PartyTypeName { get; set; }

        /// <summary>
        /// Whether the votes of this party type are cast for persons rather than for the list.
        /// </summary>
        public bool IsPersonVote { get; set; }
    }

    public class PartyCandidateLocalArea
    {
        /// <summary>
        /// The area code of the local area the candidate is elected in.
        /// </summary>
        public string ElectedLocalArea { get; set; }
    }
}

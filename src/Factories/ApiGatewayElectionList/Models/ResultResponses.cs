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

    public class CandidateReesultResponse
    {
        public class Candidate
        {
            public string ID { get; set; }
            public string BallotNumber { get; set; }
            public string Name { get; set; }
            public string Party { get; set; }
            public string PartyMnShortname { get; set; }
            public string PartyColor { get; set; }
            public PartyResultType[] PartyType { get; set; }
            public bool IsPersonVote { get; set; }
            public string LocalArea { get; set; }
            public string AreaCode { get; set; }
            public string WeightedVotes { get; set; }
            public string ElectedInRegion { get; set; }

            /// <summary>
            /// "T" when the candidate is elected outside the own region, else "F".
            /// </summary>
            public string IsOutsideRegion { get; set; }

            public int NationalOrder { get; set; }
            public int RegionalOrder { get; set; }
            public int Age { get; set; }

            public class PartyResultType
            {
                public string Title { get; set; }
            }
        }
    }
}

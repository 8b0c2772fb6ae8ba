using EVVEVAN.FV2016.Web.Models.Candidate;

namespace EVVEVAN.FV2016.Web.Models.Results
{
    /// <summary>
    /// One party's figures within an area result. Mandates and Votes are whole counts; the percent
    /// fields are decimals.
    /// </summary>
    public class PartyResult
    {
        public int Id;
        public string Name;
        public string Letter;
        public decimal DeviationPercent;
        // CountedPercent. Vote share.
        public decimal SharePercent;
        public int Mandates;
        /// <summary>
        /// Only populated for non-projected results.
        /// </summary>
        public int MandateDeviation;
        /// <summary>
        /// Only populated for NUTS2-regions. All other regions are based on percent.
        /// </summary>
        public int Votes;

        /// <summary>
        /// Stays null unless a party leader is assigned.
        /// </summary>
        public NotSoTinyCandidate PartyLeader { get; set; }
    }
}

using System;
using System.Collections.Generic;
using System.Web;

namespace EVVEVAN.FV2016.Web.Models.Results
{
    /// <summary>
    /// Results for one area. Blocks starts empty but is never null; Results and Elected stay null
    /// until assigned.
    /// </summary>
    public class AreaResult
    {

        /// <summary>
        /// Country, Constituency, Municipality
        /// </summary>
        public AreaType AreaType { get; set; }

        /// <summary>
        /// Eg. Constituency results: Mandates, Votes, Projected.
        /// </summary>
        public ResultType ResultType { get; set; }
        /// <summary>
        /// Eg. Copenhagen, ABB, Frederiksberg
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Only used for special Result elements for specific municipalities.
        /// </summary>
        public int Id { get; set; }

        public DateTime ResultGenerated { get; set; }

        /// <summary>
        /// Used for all cases that don't involve blocks.
        /// </summary>
        public List<PartyResult> Results { get; set; }
        /// <summary>
        /// Eg. DefaultArea -> {{"Red", [A,B,C]}, {"Blue", [F,G,I]}}
        /// </summary>
        public Dictionary<string, IEnumerable<PartyResult>> Blocks { get; set; }
        /// <summary>
        /// Eg: Elected.
        /// </summary>
        public List<ElectedCandidate> Elected { get; set; }
        
        public bool RenderMandateView { get; set; }

        public AreaResult()
        {
            // Views can enumerate Blocks without a null check even when no block grouping applies.
            Blocks = new Dictionary<string, IEnumerable<PartyResult>>();
        }
    }
}

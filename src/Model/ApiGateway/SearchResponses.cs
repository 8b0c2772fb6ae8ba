/*
 * Response shapes for search and candidate lookups. The list responses reuse the component item
 * models AreasSearch, VotingSectionSearch and MunicipalitySearch. Their lists therefore have the
 * same item types as the Items of the matching ItemListComponent subclasses.
 */
using System.Collections.Generic;
using EVVEVAN.DRCMSRedesign.Presentation.Web.Models.Media;
using EVVEVAN.FV2016.Web.Components.Candidate.Model;

namespace EVVEVAN.FV2016.Web.Model.ApiGateway
{
    public class AreasSearchResponse
    {
        public List<AreasSearch> AreaList { get; set; }
    }

    public class VotingSectionSearchResponse
    {
        public List<VotingSectionSearch> VotingSectionList { get; set; }
    }

    public class ConstituencySearchResponse
    {
        /// <summary>
        /// Names only, as plain strings, and an IEnumerable rather than a list of item models like
        /// the other responses.
        /// </summary>
        public IEnumerable<string> ConstituencyList { get; set; }
    }

    public class MunicipalitySearchResponse
    {
        public List<MunicipalitySearch> MunicipalityList { get; set; }
    }

    public class NationalCandidateResponse
    {
        public List<Candidate> Candidates { get; set; }

        /// <summary>
        /// A nominated candidate of a party.
        /// </summary>
        public class Candidate
        {
            /// <summary>
            /// A string here, unlike the int ballot number of LocalAreaResponse.Candidate.
            /// </summary>
            public string BallotNumber { get; set; }
            public string Name { get; set; }
            public string Party { get; set; }
            public string PartyMnShortname { get; set; }
            public string PartyColor { get; set; }
            public string LocalArea { get; set; }
            public string AreaCode { get; set; }
            /// <summary>
            /// A bool, so a candidate reads as not elected whenever the source leaves it out.
            /// </summary>
            public bool IsElected { get; set; }

            /// <summary>
            /// The party's valid votes in the candidate's area.
            /// </summary>
            public int WeightedVotes { get; set; }
        }
    }
}

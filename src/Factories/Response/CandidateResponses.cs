/*
 * Small response classes that pair a party with a local area. Some give both as strings, some add
 * the party short name, and others hold PartyResponse and LocalAreaResponse objects from the
 * imported namespaces in place of strings. None of them has logic.
 */
using EVVEVAN.FV2016.Web.Factories.ApiGatewayElectionList.Models;
using EVVEVAN.FV2016.Web.Factories.Response.Party;

namespace EVVEVAN.FV2016.Web.Factories.Response.Candidate
{
    public class BasicV2CandidateResponse
    {
        public PartyResponse Party { get; set; }
        /// <summary>
        /// LocalAreaResponse declares only the nested Candidate and Party types, so no candidate
        /// list is reached through this property.
        /// </summary>
        public LocalAreaResponse LocalArea { get; set; }
    }

    public class BasicCandidateLVResponse
    {
        public string Party { get; set; }
        /// <summary>
        /// Mixes a plain party string with an area object, unlike BasicV2CandidateResponse, which
        /// holds both as objects.
        /// </summary>
        public LocalAreaResponse LocalArea { get; set; }
    }

    public class BasicCandidateResponse
    {
        public string Party { get; set; }
        public string LocalArea { get; set; }
    }

    public class BasicCandidateResponse2
    {
        public string Party { get; set; }
        public string LocalArea { get; set; }
    }

    public class BasicCandidateResponse21
    {
        public string Party { get; set; }
        public string PartyMnShortname { get; set; }
        public string LocalArea { get; set; }
    }

    public class BasicCandidateAreaResponse
    {
        public string Party { get; set; }
        public string PartyMnShortname { get; set; }
        public string LocalArea { get; set; }
    }

    public class BasicCandidateRideResponse
    {
        public string Party { get; set; }
        public string PartyMnShortname { get; set; }
        public string LocalArea { get; set; }
    }

    public class PersonalCandidateResponse
    {
        /// <summary>
        /// Named PartyName and LocalAreaName rather than Party and LocalArea as in the classes
        /// above, so values copied from those shapes must be matched member by member.
        /// </summary>
        public string PartyName { get; set; }
        public string LocalAreaName { get; set; }
    }

    public class PersonalCandidateRideResponse
    {
        public string PartyName { get; set; }
        public string LocalAreaName { get; set; }
    }
}

/*
 * Serves candidates by reading candidates.json afresh on every call and giving each one its party
 * from PartyService and its page URL. Lookups by constituency first resolve the slug through
 * ConstituencyService. Reading the candidates also stores each party leader's name in the static
 * AutoMapperInit.Topcandidates, so every method that reads them updates that shared map.
 */
using System.Collections.Generic;
using System.Linq;
using EVVEVAN.FV2016.Service.App_Start;
using EVVEVAN.FV2016.Service.Interfaces;
using EVVEVAN.FV2016.Service.Models;
using EVVEVAN.FV2016.Web.Mvc;

namespace EVVEVAN.FV2016.Service.Services
{
    /// <summary>
    /// The candidates of candidates.json with their parties from parties.json.
    /// </summary>
    public class CompositeCandidateService : ICompositeCandidateService
    {
        private readonly IPartyService _partyService;
        private readonly IConstituencyService _constituencyService;

        public CompositeCandidateService(IPartyService partyService, IConstituencyService constituencyService)
        {
            _partyService = partyService;
            _constituencyService = constituencyService;
        }

        public Candidate GetCandidate(int id)
        {
            return ReadCandidates().FirstOrDefault(c => c.Id == id);
        }

        /// <summary>
        /// Each candidate appears once per constituency id. For example, ConstituencyIds [3, 7]
        /// yields the same object twice, and an empty list drops the candidate; with onlyElected
        /// false, no candidate is filtered out.
        /// </summary>
        public IEnumerable<BasicCandidate> GetCandidates(bool onlyElected)
        {
            return ReadCandidates()
                .Where(c => !onlyElected || c.IsElectedConfirmed)
                .SelectMany(c => c.ConstituencyIds.Select(id => c))
                .ToList();
        }

        public IEnumerable<BasicCandidate> GetCandidatesByConstituency(string constituencySlug)
        {
            // Searches every greater constituency and takes the first exact, case-sensitive slug
            // match.
            var constituency = _constituencyService.GetGreaterConstituencies()
                .SelectMany(g => g.Constituencies)
                .FirstOrDefault(c => c.Slug == constituencySlug);
            if (constituency == null) throw new KeyNotFoundException("No constituency has the slug " + constituencySlug);

            return ReadCandidates().Where(c => c.ConstituencyIds.Contains(constituency.Id)).OrderBy(c => c.Name).ToList();
        }

        public IEnumerable<BasicCandidate> GetCandidatesByConstituency(string constituencySlug, int partyId)
        {
            // Filters the name-ordered list, so the name order is kept.
            return GetCandidatesByConstituency(constituencySlug).Where(c => c.Party.Id == partyId).ToList();
        }

        public IEnumerable<IEnumerable<BasicCandidate>> GetBannerCandidates()
        {
            var candidates = ReadCandidates();
            return new List<IEnumerable<BasicCandidate>>
            {
                candidates.Where(c => c.IsPartyLeader).OrderBy(c => c.Party.Letter).ToList(),
                candidates.Where(c => !c.IsPartyLeader).OrderBy(c => c.Name).ToList()
            };
        }

        private List<Candidate> ReadCandidates()
        {
            // ToDictionary throws when two parties share an id, and the lookup below throws for a
            // PartyId that parties.json lacks.
            var parties = _partyService.GetParties().ToDictionary(p => p.Id);
            var candidates = ElectionData.Read<List<Candidate>>("candidates.json");
            foreach (var candidate in candidates)
            {
                candidate.Party = parties[candidate.PartyId];
                // For example, id 42 gives /nyheder/politik/valg2016/kandidater/, then the
                // URL-friendly name, then /42.
                candidate.CandidatePageUrl = string.Format("/nyheder/politik/valg2016/kandidater/{0}/{1}", UrlHelpers.UrlFriendly(candidate.Name), candidate.Id);
                // This uses indexer assignment, so a repeated id overwrites the entry instead of
                // throwing.
                if (candidate.IsPartyLeader) AutoMapperInit.Topcandidates[candidate.Id] = candidate.Name;
            }
            return candidates;
        }
    }
}

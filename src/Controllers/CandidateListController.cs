/*
 * Builds the ballot page for one constituency: for each party in letter order, the candidates
 * standing there for that party. The page starts from a fixed CMS article, and parties with no
 * candidates in the constituency are left out. A KeyNotFoundException while building the lists
 * turns into a 404. The result may be cached downstream for three minutes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using AutoMapper;
using EVVEVAN.FV2016.Service.Interfaces;
using EVVEVAN.FV2016.Service.Models;
using EVVEVAN.FV2016.Web.Helpers;
using EVVEVAN.FV2016.Web.Models.Candidate;
using EVVEVAN.FV2016.Web.Models.CandidateList;
using EVVEVAN.WCMS.Web.Mvc.IO.Contract;
using EVVEVAN.WCMS.Web.UIBindings;
using CandidateView = EVVEVAN.FV2016.Web.Models.Candidate.CandidateViewModel;

namespace EVVEVAN.FV2016.Web.Controllers
{
    public class CandidateListController : Controller
    {
        private readonly ICompositeCandidateService _compositeCandidateService;
        private readonly IPartyService _partyService;
        private readonly IArticleService _articleService;

        public CandidateListController(
            ICompositeCandidateService compositeCandidateService,
            IPartyService partyService,
            IArticleService articleService)
        {
            // All three dependencies are checked here, and a null one stops construction.
            if (compositeCandidateService == null) throw new ArgumentNullException("compositeCandidateService");
            if (partyService == null) throw new ArgumentNullException("partyService");
            if (articleService == null) throw new ArgumentException("articleService");

            _compositeCandidateService = compositeCandidateService;
            _partyService = partyService;
            _articleService = articleService;
        }

        [OutputCache(Location = System.Web.UI.OutputCacheLocation.Downstream, Duration = 180)]
        public ActionResult Index(string constituencySlug)
        {
            // An empty or missing slug throws instead of returning 404, so the route must always
            // supply it.
            if(string.IsNullOrEmpty(constituencySlug)) throw new ArgumentNullException("constituencySlug", "constituencySlug cannot be null or empty!!!");

            var viewModel = Mapper.Map<CandidateListViewModel>(_articleService.GetWebCmsArticle("/se-din-stemmeseddel"));
            // This canonical link is replaced below by an absolute one built from the route, once
            // all party lists are built.
            viewModel.CanonicalLink += "/" + constituencySlug;

            // Parties are sorted by Letter as strings before mapping, so "10" sorts before "2" and
            // digits come before letters.
            var parties = Mapper.Map<IEnumerable<Party>>(_partyService.GetParties().OrderBy(p => p.Letter)).ToList();
            int letter;
            var orderedParties = parties;

            // Parties come sorted by Letter as strings. If the first letter parses as a number,
            // that party is moved to the end of the list. Otherwise the parties keep that order.
            if (parties.Any() && int.TryParse(parties[0].Letter, out letter))
            {
                // Only the first party is checked and moved. Letters "1", "A", "B" become "A",
                // "B", "1", while "1", "2", "A" become "2", "A", "1".
                var party = parties[0]; parties.RemoveAt(0);
                orderedParties = parties.OrderBy(p => p.Letter).ToList();
                orderedParties.Add(party);
            }
            
            try
            {
                foreach (var party in orderedParties)
                {
                    var partiesWithCandidates = Mapper.Map<CandidateArticleList>(party);
                    partiesWithCandidates.Items =
                        Mapper.Map<List<CandidateArticleListItem>>(_compositeCandidateService.GetCandidatesByConstituency(constituencySlug, party.Id));
                    // A party with no candidates in this constituency is skipped.
                    if (!partiesWithCandidates.Items.Any()) continue;
                    viewModel.PartiesWithCandidates.Add(partiesWithCandidates);
                }
                viewModel.IsResponsive = true;

                SearchableHelper.EnsureUrn(viewModel, "urn:dr:valg2015:se-din-stemmeseddel:" + constituencySlug);
                // The absolute link joins the app's virtual path, the URL template of the route
                // named here and the slug, so that route must be registered in the global table.
                viewModel.CanonicalLink = string.Format("http://www.broadcaster.example{0}/{1}/{2}", HttpRuntime.AppDomainAppVirtualPath,
                    ((Route)RouteTable.Routes["Se din stemmeseddel"]).Url, constituencySlug);
            }
            catch (KeyNotFoundException)
            {
                // A KeyNotFoundException from the loop or the link step ends in 404, and the lists
                // built so far are dropped.
                return new HttpNotFoundResult();
            }

            return View(viewModel);
        }
    }
}

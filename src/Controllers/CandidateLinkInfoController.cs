/*
 * Returns every candidate as JSON with name, party, elected flag, and links to the profile page
 * and image. Candidates are deduplicated by id, sorted by name and optionally paged. Both links
 * are built from named route templates in the global route table, which is captured at
 * construction. The response may be cached downstream for an hour.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using EVVEVAN.FV2016.Service.Interfaces;
using EVVEVAN.FV2016.Service.Models;
using EVVEVAN.FV2016.Web.Mvc;
using Newtonsoft.Json;

namespace EVVEVAN.FV2016.Web.Controllers
{
    public class CandidateLinkInfoController : Controller
    {
        private readonly ICompositeCandidateService _compositeCandidateService;
        /// <summary>
        /// The global route table, read each time a controller instance is created.
        /// </summary>
        private readonly RouteCollection _routes;
        private readonly DateTime _createdDate;
        private readonly string _virtualPath;

        public CandidateLinkInfoController(ICompositeCandidateService compositeCandidateService)
        {
            _compositeCandidateService = compositeCandidateService;
            _routes = RouteTable.Routes;
            _virtualPath = HttpRuntime.AppDomainAppVirtualPath;
        }

        /// <summary>
        /// The shape of each JSON object. With Newtonsoft's default settings, these property names
        /// become the JSON keys.
        /// </summary>
        class CandidateLinkInfo
        {
            public int Id { get; set; }
            public string Name { get; set; }
            public string PartyName { get; set; }
            public string PartyLetter { get; set; }
            public string ImageUrl { get; set; }
            public string ProfileUrl { get; set; }
            public bool Elected { get; set; }
        }

        [OutputCache(Location = System.Web.UI.OutputCacheLocation.Downstream, Duration = 3600)]
        public ActionResult Index(int page = 0, int size = 0)
        {
            // Grouping by Id keeps only the first record for each id, so a candidate returned more
            // than once appears once.
            var candidates =
                _compositeCandidateService.GetCandidates(false)
                    .GroupBy(c => c.Id)
                    .Select(g => g.FirstOrDefault())
                    .OrderBy(c => c.Name).ToList();

            // Paging is one-based and applies only when both values are positive. For example,
            // page 2 with size 10 skips 10 and takes the next 10. With the defaults of 0, the full
            // sorted list is returned.
            if (page > 0 && size > 0)
            {
                candidates = candidates.Skip((page - 1) * size).Take(size).ToList();
            }

            // Both URLs are built by replacing the tokens in the named route templates by hand, with
            // the URL-friendly name, so the routes "Candidate" and "CandidateImage" must exist with
            // {name} and {id}.
            var candidateLinkInfo = candidates.Select(candidate => new CandidateLinkInfo
            {
                Id = candidate.Id,
                Name = candidate.Name,
                PartyName = candidate.Party.Name,
                PartyLetter = candidate.Party.Letter,
                ProfileUrl = string.Format("/{0}", ((Route)_routes["Candidate"]).Url
                                                    .Replace("{name}", UrlHelpers.UrlFriendly(candidate.Name))
                                                    .Replace("{id}", candidate.Id.ToString(CultureInfo.InvariantCulture))),
                ImageUrl = string.Format("/{0}", ((Route)_routes["CandidateImage"]).Url
                                                    .Replace("{name}", UrlHelpers.UrlFriendly(candidate.Name))
                                                    .Replace("{id}", candidate.Id.ToString(CultureInfo.InvariantCulture))),
                Elected = candidate.IsElectedConfirmed
            }).ToList();

            // The list is serialized here and returned with an explicit JSON content type and
            // UTF-8 encoding.
            return Content(JsonConvert.SerializeObject(candidateLinkInfo), "application/json", Encoding.UTF8);
        }
    }
}

/*
 * Produces a paged JSON sitemap. Nine fixed election pages come first, followed by one entry per
 * candidate profile, and the requested page is cut from that combined list. Candidate entries are
 * filtered by last-modified date between optional start and end dates and get URLs from the
 * "Candidate" route pattern. The route table, the virtual path and a fixed creation date are
 * captured in the constructor and shared by both builders.
 */
using EVVEVAN.FV2016.Service.Interfaces;
using EVVEVAN.FV2016.Web.Mvc;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace EVVEVAN.FV2016.Web.Controllers
{
    public class SitemapController : Controller
    {
        private readonly ICompositeCandidateService _compositeCandidateService;
        private readonly RouteCollection _routes;
        /// <summary>
        /// The fixed creation date is the Created value of every entry and the lower bound below
        /// which a start date is ignored.
        /// </summary>
        private readonly DateTime _createdDate;
        private readonly string _virtualPath;

        public SitemapController(ICompositeCandidateService compositeCandidateService)
        {
            _compositeCandidateService = compositeCandidateService;
            _routes = RouteTable.Routes;
            _createdDate = new DateTime(2010, 01, 01);
            _virtualPath = HttpRuntime.AppDomainAppVirtualPath;
        }

        [OutputCache(Location = System.Web.UI.OutputCacheLocation.Downstream, Duration = 600)]
        public ActionResult Index(int page, int size, DateTime? startdate, DateTime? endDate)
        {
            // Pages are one-based: page 2 with size 10 gives skip 10, so entries 11 to 20 are
            // returned.
            var skip = ((page - 1)*size);
            if (!startdate.HasValue)
                startdate = DateTime.MinValue;
            if (!endDate.HasValue)
                endDate = DateTime.MaxValue;

            var list = MainPages().ToList();
            // Candidates are fetched only when the nine main pages cannot fill the window; page 1
            // with size 5 needs 5 and skips the lookup, while page 2 with size 5 needs 10 and
            // appends them.
            if(list.Count() < skip + size)
                list.AddRange(CandidateProfiles(startdate.Value, endDate.Value));

            // A page past the end of the combined list serializes as an empty JSON array.
            list = list.Skip(skip).Take(size).ToList();

            // Serialized with Json.NET and sent as UTF-8 application/json.
            return Content(JsonConvert.SerializeObject(list), "application/json", Encoding.UTF8);
        }

        /// <summary>
        /// Every named route looked up here must exist and be a Route; Modified is the current time
        /// on each call, and dates use the round-trip "o" format.
        /// </summary>
        private IEnumerable<Models.Sitemap.SitemapItem> MainPages()
        {
            return new List<Models.Sitemap.SitemapItem>
            {
                new Models.Sitemap.SitemapItem
                {
                    Name = "FV forside | Valg 2015 | EVVEVAN", 
                    Url = string.Format("{0}", _virtualPath),
                    Created = _createdDate.ToString("o"),
                    Modified = DateTime.Now.ToString("o")
                },
                new Models.Sitemap.SitemapItem
                {
                    Name = "Live | Valg 2015 | EVVEVAN",
                    Url = string.Format("{0}/live", _virtualPath),
                    Created = _createdDate.ToString("o"),
                    Modified = DateTime.Now.ToString("o")
                },
                new Models.Sitemap.SitemapItem
                {
                    Name = "Kandidat-testen | Valg 2015 | EVVEVAN",
                    Url = string.Format("{0}/{1}", _virtualPath, ((Route)_routes["Match"]).Url),
                    Created = _createdDate.ToString("o"),
                    Modified = DateTime.Now.ToString("o")
                },
                new Models.Sitemap.SitemapItem
                {
                    Name = "Se din stemmeseddel | Valg 2015 | EVVEVAN",
                    Url = string.Format("{0}/{1}", _virtualPath, ((Route)_routes["Se din stemmeseddel"]).Url),
                    Created = _createdDate.ToString("o"),
                    Modified = DateTime.Now.ToString("o")
                },
                new Models.Sitemap.SitemapItem
                {
                    Name = "Min regering | Valg 2015 | EVVEVAN",
                    Url = string.Format("{0}/{1}", _virtualPath, ((Route)_routes["Min-regering"]).Url),
                    Created = _createdDate.ToString("o"),
                    Modified = DateTime.Now.ToString("o")
                },
                new Models.Sitemap.SitemapItem
                {
                    Name = "Meningsmålinger | Valg 2015 | EVVEVAN",
                    Url = string.Format("{0}/{1}", _virtualPath, ((Route)_routes["Meningsmaaling"]).Url),
                    Created = _createdDate.ToString("o"),
                    Modified = DateTime.Now.ToString("o")
                },
                new Models.Sitemap.SitemapItem
                {
                    Name = "Vælgervandringer | Valg 2015 | EVVEVAN",
                    Url = string.Format("{0}/{1}", _virtualPath, ((Route)_routes["Vaelgervandringer"]).Url),
                    Created = _createdDate.ToString("o"),
                    Modified = DateTime.Now.ToString("o")
                },
                new Models.Sitemap.SitemapItem
                {
                    Name = "Resultattilmelding | Valg 2015 | EVVEVAN",
                    Url = string.Format("{0}/{1}", _virtualPath, ((Route)_routes["ResultNotification"]).Url),
                    Created = _createdDate.ToString("o"),
                    Modified = DateTime.Now.ToString("o")
                },
                new Models.Sitemap.SitemapItem
                {
                    Name = "Plakatgenerator | Valg 2015 | EVVEVAN",
                    Url = string.Format("{0}/{1}", _virtualPath, ((Route)_routes["Plakatgenerator"]).Url),
                    Created = _createdDate.ToString("o"),
                    Modified = DateTime.Now.ToString("o")
                }
            };
        }

        private IEnumerable<Models.Sitemap.SitemapItem> CandidateProfiles(DateTime startDate, DateTime endDate)
        {
            // An end date before the creation date returns no candidate entries without calling
            // the service.
            if (endDate < _createdDate)
                return new List<Models.Sitemap.SitemapItem>();

            // Grouping by Id keeps the first of any duplicates the service returns, so each
            // candidate yields one entry.
            var allCandidates = _compositeCandidateService.GetCandidates(false)
                .GroupBy(c => c.Id)
                .Select(g => g.FirstOrDefault());

            // The start date applies only when it is on or after the creation date; the end date
            // always applies.
            if (_createdDate <= startDate)
                allCandidates = allCandidates.Where(c => c.LastModified >= startDate);
            // The end bound is exclusive. With no dates given, start becomes DateTime.MinValue,
            // which is before the creation date, so no lower bound applies, and every candidate
            // modified before DateTime.MaxValue passes.
            allCandidates = allCandidates.Where(c => c.LastModified < endDate);

            // The candidate route pattern has its {name} and {id} placeholders replaced by the
            // URL-friendly name and the id.
            return allCandidates
                .Select(candidate => new Models.Sitemap.SitemapItem
                {
                    Name = string.Format("{0} | {1} | Valg 2015 | EVVEVAN", candidate.Name, candidate.Party.Name),
                    Url = string.Format("{0}/{1}", _virtualPath, ((Route)_routes["Candidate"]).Url
                        .Replace("{name}", UrlHelpers.UrlFriendly(candidate.Name))
                        .Replace("{id}", candidate.Id.ToString())
                        ),
                    Created = _createdDate.ToString("o"),
                    Modified = candidate.LastModified.ToString("o")
                });
        }


    }
}

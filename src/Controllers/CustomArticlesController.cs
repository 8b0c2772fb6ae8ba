/*
 * Renders election article pages. Each action loads a CMS article or the default wrapper and maps
 * it with AutoMapper into a view model. It then overrides the title and layout flag and adds
 * embedded HTML, the constituency list or a canonical link, and tags the page with a URN through
 * SearchableHelper. ResultPage, ElectedPage and ResultHistory are gated by ShowResultPages and
 * answer 404 while the gate is closed; they cache for 120 seconds and the other actions for 180.
 * Poster can also fetch poster data from a REST service and turns a client exception into an error
 * message on the model.
 */
using System;
using System.Configuration;
using System.Net;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using AutoMapper;
using DRCMSRedesign.Contracts;
using EVVEVAN.Common.RESTClient;
using EVVEVAN.FV2016.Service;
using EVVEVAN.FV2016.Service.Interfaces;
using EVVEVAN.FV2016.Service.Helpers;
using EVVEVAN.FV2016.Web.Helpers;
using EVVEVAN.FV2016.Web.Models;

namespace EVVEVAN.FV2016.Web.Controllers
{
    public class CustomArticlesController : Controller
    {
        private readonly IArticleService _articleService;
        private readonly IHtmlResourceService _htmlResourceService;
        private readonly IRESTClient _restClient;
        private readonly IConstituencyService _constituencyService;
        /// <summary>
        /// Static readonly settings are read once per application domain, when the class is first
        /// used. If a key is absent the field is null, and new Uri on it throws in the matching
        /// action.
        /// </summary>
        private static readonly string EmbedUrl = ConfigurationManager.AppSettings["meningsmaaling-embed-url"];
        private static readonly string EmbedUrlVoterMovement = ConfigurationManager.AppSettings["vaelgervandring-embed-url"];

        public CustomArticlesController(IArticleService articleService, IHtmlResourceService htmlResourceService,
            IRESTClient restClient, IConstituencyService constituencyService)
        {
            // A null constituency service throws at construction. The result pages need this
            // service for their constituency lists.
            if (constituencyService == null) throw new ArgumentNullException("constituencyService", "constituencyService may not be null.");
            _constituencyService = constituencyService;

            _articleService = articleService;
            _htmlResourceService = htmlResourceService;
            _restClient = restClient;
        }

        [OutputCache(Location = System.Web.UI.OutputCacheLocation.Downstream, Duration = 180)]
        public ActionResult CreateGovernment(string id)
        {
            var viewModel = Mapper.Map<ArticleView>(_articleService.GetWebCmsArticle("/min-regering"));

            // The id goes to the view through ViewBag only; the action itself does not use it.
            ViewBag.Id = id;

            // customize properties after mapping
            viewModel.PageTitle = "Min Regering";
            viewModel.IsResponsive = true;

            SearchableHelper.EnsureUrn(viewModel, "urn:dr:valg2015:min-regering");

            return View(viewModel);
        }

        [OutputCache(Location = System.Web.UI.OutputCacheLocation.Downstream, Duration = 180)]
        public ActionResult CreateGovernmentMobile(string id)
        {
            // The mobile variant maps the default wrapper instead of the /min-regering article and
            // sets no URN. Instead it embeds the top bar and footer HTML.
            var viewModel = Mapper.Map<ArticleView>(_articleService.GetDefaultArticleWrapper());

            ViewBag.Id = id;

            // customize properties after mapping
            viewModel.PageTitle = "Min Regering";
            viewModel.IsResponsive = true;

            // custom add html resources
            ViewBag.TopBar = _htmlResourceService.GetHtml(new Uri("http://www.broadcaster.example/topbar/navigation/top"));
            ViewBag.Footer = _htmlResourceService.GetHtml(new Uri("http://www.broadcaster.example/topbar/navigation/footer"));

            return View(viewModel);
        }

        [OutputCache(Location = System.Web.UI.OutputCacheLocation.Downstream, Duration = 180)]
        public ActionResult Meningsmaalinger()
        {
            var viewModel = Mapper.Map<ArticleView>(_articleService.GetWebCmsArticle("/meningsmaalinger"));
            viewModel.PageTitle = "Meningsmåling";
            // The configured embed URL is fetched and its HTML is handed to the view as
            // ViewBag.Content.
            ViewBag.Content = _htmlResourceService.GetHtml(new Uri(EmbedUrl));
            viewModel.IsResponsive = true;

            SearchableHelper.EnsureUrn(viewModel, "urn:dr:valg2015:meningsmaalinger");

            return View(viewModel);
        }

        [OutputCache(Location = System.Web.UI.OutputCacheLocation.Downstream, Duration = 180)]
        public ActionResult Vaelgervandringer()
        {
            var viewModel = Mapper.Map<ArticleView>(_articleService.GetWebCmsArticle("/vaelgervandringer"));
            viewModel.PageTitle = "Vælgervandringer";
            ViewBag.Content = _htmlResourceService.GetHtml(new Uri(EmbedUrlVoterMovement));
            viewModel.IsResponsive = true;

            SearchableHelper.EnsureUrn(viewModel, "urn:dr:valg2015:vaelgervandringer");

            return View(viewModel);
        }

        /// <summary>
        /// Decides whether the result pages are visible. A request whose URL contains
        /// "resultat-test" is shown only inside the window from ResultTestStart to ResultTestEnd,
        /// inclusive at both ends and measured against TimeHelper.Now. Any other URL follows
        /// TimeHelper.ElectionDayHasStarted.
        /// </summary>
        private bool ShowResultPages()
        {
            var now = TimeHelper.Now();
            if (Request.Url != null && Request.Url.ToString().Contains("resultat-test"))
            {
                DateTime testStart, testEnd;
                // The && chain short-circuits. A missing or unparsable start or end setting yields
                // false, and the end is parsed only once now is at or after the start. Example:
                // with start 10:00 and end 12:00, now 11:00 gives true and now 12:01 gives false.
                return DateTime.TryParse(ConfigurationManager.AppSettings["ResultTestStart"], out testStart) &&
                    now >= testStart &&
                    DateTime.TryParse(ConfigurationManager.AppSettings["ResultTestEnd"], out testEnd) &&
                    now <= testEnd;
            }

            else return TimeHelper.ElectionDayHasStarted();
        }

        /// <summary>
        /// Result pages cache for 120 seconds instead of 180, so downstream copies are refreshed
        /// sooner.
        /// </summary>
        [OutputCache(Location = System.Web.UI.OutputCacheLocation.Downstream, Duration = 120)]
        public ActionResult ResultPage()
        {
            // While the gate is closed the page answers 404 before any article is loaded.
            if (!ShowResultPages()) return HttpNotFound();

            var viewModel = Mapper.Map<ArticleView>(_articleService.GetWebCmsArticle("/resultat"));

            viewModel.PageTitle = "Resultat";
            viewModel.GreaterConstituencies = ConstituencyHelper.AllConstituencies(Mapper.Engine, _constituencyService);
            viewModel.IsResponsive = true;
            // The canonical link joins a fixed host, the application's virtual path and the URL
            // template of the route named "ResultPage". For example, virtual path "/valg" and
            // route Url "resultat" give host + "/valg/resultat". The cast requires that name to be
            // registered as a Route.
            viewModel.CanonicalLink = string.Format("http://www.broadcaster.example{0}/{1}", HttpRuntime.AppDomainAppVirtualPath, ((Route)RouteTable.Routes["ResultPage"]).Url);
            // Page holds a short key for the current result subpage; ElectedPage and ResultHistory
            // set their own keys.
            viewModel.Page = "resultat";

            SearchableHelper.EnsureUrn(viewModel, "urn:dr:valg2015:alleresultater");

            return View(viewModel);
        }

        [OutputCache(Location = System.Web.UI.OutputCacheLocation.Downstream, Duration = 120)]
        public ActionResult ElectedPage()
        {
            if (!ShowResultPages()) return HttpNotFound();

            var viewModel = Mapper.Map<ArticleView>(_articleService.GetWebCmsArticle("/resultat/valgte"));

            viewModel.PageTitle = "Hvem er valgt";
            viewModel.GreaterConstituencies = ConstituencyHelper.AllConstituencies(Mapper.Engine, _constituencyService);
            viewModel.IsResponsive = true;
            // This uses the same canonical-link scheme as ResultPage, with the "ElectedPage"
            // route.
            viewModel.CanonicalLink = string.Format("http://www.broadcaster.example{0}/{1}", HttpRuntime.AppDomainAppVirtualPath, ((Route)RouteTable.Routes["ElectedPage"]).Url);
            viewModel.Page = "valgte";

            SearchableHelper.EnsureUrn(viewModel, "urn:dr:valg2015:valgt");

            return View(viewModel);
        }

        [OutputCache(Location = System.Web.UI.OutputCacheLocation.Downstream, Duration = 120)]
        public ActionResult ResultHistory()
        {
            if (!ShowResultPages()) return HttpNotFound();

            // History maps the default wrapper instead of a CMS article and gets no constituency
            // list.
            var viewModel = Mapper.Map<ArticleView>(_articleService.GetDefaultArticleWrapper());

            viewModel.PageTitle = "Historisk Udvikling";
            viewModel.IsResponsive = true;
            viewModel.CanonicalLink = string.Format("http://www.broadcaster.example{0}/{1}", HttpRuntime.AppDomainAppVirtualPath, ((Route)RouteTable.Routes["ResultHistory"]).Url);
            viewModel.Page = "historik";

            SearchableHelper.EnsureUrn(viewModel, "urn:dr:valg2015:historiskudvikling");

            return View(viewModel);
        }

        [OutputCache(Location = System.Web.UI.OutputCacheLocation.Downstream, Duration = 180)]
        public ActionResult Poster(string id)
        {
            var viewModel = Mapper.Map<PosterViewModel>(_articleService.GetWebCmsArticle("/plakat"));

            viewModel.PageTitle = "Plakatgenerator";
            string baseUrl = ConfigurationManager.AppSettings["BaseUrl"];
            viewModel.CanonicalLink = baseUrl + "plakat" + (string.IsNullOrWhiteSpace(id) ? "" : "?id=" + id);
            viewModel.PosterUploadUrl = ConfigurationManager.AppSettings["PosterGeneratorUrl"] + "uploadposter";

            if (!string.IsNullOrWhiteSpace(id))
            {
                // url is declared outside the try block so that the catch can include it in the
                // error message.
                string url = "";
                try
                {
                    url = ConfigurationManager.AppSettings["PosterGeneratorUrl"] + "posterinfo/" + id;
                    // If the client returns null, viewModel.Poster keeps whatever the mapping set.
                    var poster = _restClient.Get<Poster>(url, null, null, false);
                    if (poster != null)
                    {
                        viewModel.Poster = poster;
                    }
                }
                catch (RESTClientException exc)
                {
                    viewModel.Poster = new Poster();
                    if (exc.StatusCode == HttpStatusCode.NotFound) viewModel.Poster.ErrorMessage = "Could not find posterinfo for id " + id + ". Please make sure the id is valid. url=" + url;
                    else viewModel.Poster.ErrorMessage = "Failed to load posterinfo: " + exc.StatusCode + " url=" + url;
                }
            }

            SearchableHelper.EnsureUrn(viewModel, "urn:dr:valg2015:plakatgenerator");

            return View(viewModel);
        }
    }
}

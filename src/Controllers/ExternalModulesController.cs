/*
 * Serves election banner widgets and JSON feeds for external pages. Each action reads candidate
 * lists, live-blog ("scribble") events, banner configuration or election results from the injected
 * services. It maps them with AutoMapper into view models, partial views or JSON. Most actions
 * return 404 when the "ExternalBannerDisabled" app setting is the exact string "true". The three
 * Banner actions share one flow: an optional jumpTo value picks a simulated time, GetBannerData
 * turns that time into an ElectionState, and the state decides whether the model carries candidate
 * data, party results or results split into red and blue blocks.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Text;
using System.Web.Mvc;
using System.Web.Script.Serialization;
using AutoMapper;
using EVVEVAN.FV2016.Service.Helpers;
using EVVEVAN.FV2016.Service.Interfaces;
using EVVEVAN.FV2016.Service.Models;
using EVVEVAN.FV2016.Service.Models.Results;
using EVVEVAN.FV2016.Web.Models;
using EVVEVAN.FV2016.Web.Models.Candidate;
using EVVEVAN.FV2016.Web.Models.Results;
using EVVEVAN.AcCommonUI.Helpers.LivePage;
using EVVEVAN.AcCommonUI.Models.LivePage;
using EVVEVAN.Sosy.Contract;
using EVVEVAN.Sosy.Model;
using Newtonsoft.Json;
using EVVEVAN.Web.UI.Model;

namespace EVVEVAN.FV2016.Web.Controllers
{
    public class ExternalModulesController : Controller
    {
        /// <summary>
        /// Live-blog event id used by TopBandCandidates, TopBannerJson and GetFv15ScribbleData;
        /// BuildPreElectionBannerViewmodel reads a different event id.
        /// </summary>
        private const int ScribbleId = 819424;
        private readonly ICompositeCandidateService _candidateService;
        private readonly IScribbleService _scribbleService;
        private readonly IFVConfigurationService _configurationService;
        private readonly ILivePageService _livePageService;
        private readonly IArticleService _articleService;
        private readonly IResultsService _resultService;

        /// <summary>
        /// Throws ArgumentNullException for the candidate, scribble, configuration and article
        /// services; the live-page and results services are stored as given.
        /// </summary>
        public ExternalModulesController(ICompositeCandidateService candidateService, IScribbleService scribbleService, IFVConfigurationService configurationService, ILivePageService livePageService, IArticleService articleService, IResultsService resultService)
        {
            if (candidateService == null) throw new ArgumentNullException("candidateService");
            if (scribbleService == null) throw new ArgumentNullException("scribbleService");
            if (configurationService == null) throw new ArgumentNullException("configurationService");
            if (articleService == null) throw new ArgumentNullException("articleService");

            _candidateService = candidateService;
            _scribbleService = scribbleService;
            _configurationService = configurationService;
            _livePageService = livePageService;
            _articleService = articleService;
            _resultService = resultService;
        }

        /// <summary>
        /// Downstream caching lets browsers and proxies reuse the response for 60 seconds, so the
        /// server does not re-run the action for those hits.
        /// </summary>
        [OutputCache(Location = System.Web.UI.OutputCacheLocation.Downstream, Duration = 60)]
        public ActionResult TopBandCandidates()
        {
            // The comparison is ordinal and case-sensitive, so a value such as "True" leaves the
            // banner enabled.
            if (ConfigurationManager.AppSettings["ExternalBannerDisabled"] == "true")
                return HttpNotFound();

            // Returns null when no "topbanner-config" entry exists, which the initializer below
            // replaces with a default that has video disabled.
            var bannerConfig = _configurationService.Get<BannerConfig>("topbanner-config");

            var model = new TopBannerViewModel()
            {
                BannerConfig = bannerConfig ?? new BannerConfig()
                {
                    Config = new Config
                    {
                        EnableVideo = false
                    },
                    Video = new Video
                    {
                        Description = "LIVE fra valget på EVVEVAN 1",
                        SelectedStreamingChannel = "dr1"
                    }
                }
            };

            if (model.BannerConfig != null)
            {
                // The live-blog event is fetched only when video is off, so Scribble stays unset
                // while a stream is shown.
                if (!model.BannerConfig.Config.EnableVideo)
                {
                    model.Scribble = _scribbleService.GetEvent(ScribbleId);
                }
            }

            // The result is a sequence of candidate lists; the first list feeds the party-leader
            // list and all lists go into the JSON.
            var candidates = _candidateService.GetBannerCandidates();

            // FirstOrDefault covers an empty outer sequence and Any covers an empty first list; in
            // either case PartyLeadersList keeps whatever items the view model starts with.
            var banners = candidates.FirstOrDefault();
            if (banners != null && banners.Any())
            {
                model.PartyLeadersList.Items = Mapper.Map<List<CandidateArticleListItem>>(candidates.First().ToList());
            }

            // Builds nested sequences, one inner sequence of TinyCandidate per candidate list, so
            // the serialized JSON is an array of arrays in the same order; the query is deferred
            // and runs during Serialize.
            var jsonData = candidates.Select(cl => cl.Select(Mapper.Map<TinyCandidate>));

            model.CandidateJson = new JavaScriptSerializer().Serialize(jsonData);

            return PartialView("Banners/TopBarExternal", model);
        }

        [OutputCache(Location = System.Web.UI.OutputCacheLocation.Downstream, Duration = 60)]
        public ActionResult TopBannerJson()
        {
            if (ConfigurationManager.AppSettings["ExternalBannerDisabled"] == "true")
                return HttpNotFound();

            var baseUrl = ConfigurationManager.AppSettings["BannerConfigUrl"];
            // The setting is checked before any service call, so a missing key fails the request
            // with ConfigurationErrorsException instead of returning partial JSON.
            if (String.IsNullOrEmpty(baseUrl)) throw new ConfigurationErrorsException("The key BannerConfigUrl is missing or empty in web.config!");

            var bannerConfig = _configurationService.Get<BannerConfig>("topbanner-config");

            var model = new TopBannerViewModel();


            // Unlike TopBandCandidates, the event is always fetched here, whatever the video
            // setting.
            model.Scribble = _scribbleService.GetEvent(ScribbleId);


            var candidates = _candidateService.GetBannerCandidates();

            var banners = candidates.FirstOrDefault();
            if (banners != null && banners.Any())
            {
                model.PartyLeadersList.Items = Mapper.Map<List<CandidateArticleListItem>>(candidates.First().ToList());
            }


            var jsonData = candidates.Select(cl => cl.Select(Mapper.Map<TinyCandidate>));
            // Assigned without a fallback, so a missing configuration leaves BannerConfig null and
            // Video below becomes null.
            model.BannerConfig = bannerConfig;

            // The anonymous object is serialized with Json.NET; ServerTime lets the client compare
            // its clock with the server clock.
            var cfg = new
            {
                ImageUrl = "//www.partner-news.example/images/kd/",
                CandidateUrl = "/nyheder/politik/valg2016/kandidater/",
                CandidateTestUrl = "/nyheder/politik/valg2016/kandidat-testen/",
                ServerTime = DateTime.Now,
                Video = model.BannerConfig != null ? model.BannerConfig.Video : null,
                Scribble = model.Scribble,
                Candidates = jsonData
            };


            // Returned as Content with an explicit UTF-8 encoding rather than through MVC's Json
            // helper.
            return Content(JsonConvert.SerializeObject(cfg), "application/json", Encoding.UTF8);
        }

        [OutputCache(Location = System.Web.UI.OutputCacheLocation.Downstream, Duration = 60)]
        public JsonResult TimeStampJson()
        {
            var date = DateTime.Now;
            // Subtracts the epoch from the local clock as if it were UTC, so this value includes
            // the server's UTC offset.
            long serverTime = (long)date.Subtract(new DateTime(1970, 1, 1)).TotalSeconds;

            date = DateTime.Now;
            date = date.ToUniversalTime();
            // The same calculation after ToUniversalTime gives true Unix seconds; on a server at
            // UTC+2 serverTime exceeds utcTime by 7200 seconds.
            long utcTime = (long)date.Subtract(new DateTime(1970, 1, 1)).TotalSeconds;

            // Both values are multiplied by 1000 to give milliseconds; a downstream cache can
            // serve them up to 60 seconds after they were taken.
            return Json(new
            {
                serverTime = serverTime * 1000,
                utcTime = utcTime * 1000,
            }, JsonRequestBehavior.AllowGet);
        }

        [OutputCache(Location = System.Web.UI.OutputCacheLocation.Downstream, Duration = 30)]
        public ActionResult Banner(string jumpTo)
        {
            if (ConfigurationManager.AppSettings["ExternalBannerDisabled"] == "true")
                return HttpNotFound();

            // Allows pages on any origin to load this banner through cross-origin requests.
            HttpContext.Response.AppendHeader("Access-Control-Allow-Origin", "*");
            var time = DateTime.Now;

            // A null or empty jumpTo keeps the current time; any other value is upper-cased, so
            // "resultsin" also matches, and an unknown value falls back to the current time.
            if (!String.IsNullOrEmpty(jumpTo))
            {
                var electiondayStart = new DateTime(2015, 6, 18, 9, 5, 0);
                var electionDayResultsStart = new DateTime(2015, 6, 18, 20, 1, 0);
                var electionDayEnds = new DateTime(2015, 6, 20, 9, 0, 0);

                switch (jumpTo.ToUpper())
                {
                    case "ELECTIONDAY":
                        time = electiondayStart;
                        break;
                    case "RESULTSIN":
                        time = electionDayResultsStart;
                        break;
                    case "ELECTIONCLOSED":
                        time = electionDayEnds;
                        break;
                    default:
                        time = DateTime.Now;
                        break;
                }
            }

            // The service maps the chosen time to an ElectionState, which decides which model
            // parts are filled below.
            var data = _resultService.GetBannerData(time);

            var model = new BannerViewModel();
            // States not listed here leave the model empty apart from ElectionState.
            switch (data.ElectionState)
            {
                case ElectionState.Pre:
                case ElectionState.Live:
                    model = BuildPreElectionBannerViewmodel(model);
                    break;
                case ElectionState.PartyResults:
                    model.Result = Mapper.Map<EVVEVAN.FV2016.Web.Models.Results.Result>(data);
                    break;

                case ElectionState.NationalResults:
                    model.Result = Mapper.Map<EVVEVAN.FV2016.Web.Models.Results.Result>(data);
                    // Only entries with at least one party result get blocks; red-block parties
                    // are sorted by ascending share. Letters are upper-cased first, so "a" matches
                    // "A". For shares A 20, B 5, V 15, O 10 the red block is B, A.
                    model.Result.Results.Where(r => r.Results.Any()).ToList()
                        .ForEach(c => c.Blocks.Add("red",
                                                    c.Results.Where(r => _redBlock.Contains(r.Letter.ToUpper()))
                                                     .OrderBy(p => p.SharePercent)));
                    // Blue-block parties are sorted by descending share, so the same example gives
                    // V, O.
                    model.Result.Results.Where(r => r.Results.Any()).ToList()
                        .ForEach(c => c.Blocks.Add("blue",
                                                    c.Results.Where(r => _blueBlock.Contains(r.Letter.ToUpper()))
                                                     .OrderByDescending(p => p.SharePercent)));
                    break;
            }

            model.ElectionState = data.ElectionState;

            return PartialView(model);
        }

        /// <summary>
        /// Fills the given model in place and returns the same instance, which is why BannerHtml
        /// can ignore the return value.
        /// </summary>
        private BannerViewModel BuildPreElectionBannerViewmodel(BannerViewModel model)
        {
            var bannerConfig = _configurationService.Get<BannerConfig>("topbanner-config");

            model.Servertime = DateTime.Now;
            // A missing "topbanner-config" falls back to the default channel of TopBandCandidates.
            model.StreamingImageUrl = string.Format("//stream-capture.example/{0}.jpg", bannerConfig != null ? bannerConfig.Video.SelectedStreamingChannel : "dr1");
            model.CandidateTestUrl = "/nyheder/politik/valg2016/kandidat-testen/";

            // Picks the first text post of this event, or null if it has none.
            var scribble = _scribbleService.GetEvent(1075171);
            model.ScribblePost = scribble.Posts.FirstOrDefault(x => x.Type == ScribblePostType.Text);

            var candidates = _candidateService.GetBannerCandidates();
            // Flattens every candidate list into one sequence in list order before mapping.
            var flattenedCandidateLists = candidates.SelectMany(c => c);
            var result = Mapper.Map<IEnumerable<NotSoTinyCandidate>>(flattenedCandidateLists);

            // CandidatesJson carries every candidate, while InitialCandidates holds at most the
            // first ten for the initial render.
            model.CandidatesJson = JsonConvert.SerializeObject(result);
            model.InitialCandidates = result.Take(10).ToList();

            return model;
        }

        [OutputCache(Location = System.Web.UI.OutputCacheLocation.Downstream, Duration = 30)]
        public ActionResult BannerHtml(string jumpTo)
        {
            if (ConfigurationManager.AppSettings["ExternalBannerDisabled"] == "true")
                return HttpNotFound();

            HttpContext.Response.AppendHeader("Access-Control-Allow-Origin", "*");
            var time = DateTime.Now;

            // Follows the same jumpTo rules as Banner but takes its times from TimeHelper; an
            // unknown value uses TimeHelper.Now() rather than DateTime.Now.
            if (!String.IsNullOrEmpty(jumpTo))
            {
                switch (jumpTo.ToUpper())
                {
                    case "ELECTIONDAY":
                        time = TimeHelper.RealElectionDayStart;
                        break;
                    case "RESULTSIN":
                        time = TimeHelper.PollStationsClosedTime;
                        break;
                    case "ELECTIONCLOSED":
                        time = TimeHelper.ExternalElectionContentDisableTime;
                        break;
                    default:
                        time = TimeHelper.Now();
                        break;
                }
            }

            var data = _resultService.GetBannerData(time);

            var model = new BannerViewModel();
            switch (data.ElectionState)
            {
                case ElectionState.Pre:
                case ElectionState.Live:
                    model = BuildPreElectionBannerViewmodel(model);
                    break;
                case ElectionState.PartyResults:
                    model.Result = Mapper.Map<EVVEVAN.FV2016.Web.Models.Results.Result>(data);
                    break;
                case ElectionState.NationalResults:
                    // Unlike Banner, the national results view here also receives the candidate,
                    // scribble and streaming data, so both sets are filled.
                    BuildPreElectionBannerViewmodel(model);
                    model.Result = Mapper.Map<EVVEVAN.FV2016.Web.Models.Results.Result>(data);
                    model.Result.Results.Where(r => r.Results.Any()).ToList()
                        .ForEach(c => c.Blocks.Add("red",
                                                    c.Results.Where(r => _redBlock.Contains(r.Letter.ToUpper()))
                                                     .OrderBy(p => p.SharePercent)));
                    model.Result.Results.Where(r => r.Results.Any()).ToList()
                        .ForEach(c => c.Blocks.Add("blue",
                                                    c.Results.Where(r => _blueBlock.Contains(r.Letter.ToUpper()))
                                                     .OrderByDescending(p => p.SharePercent)));
                    break;
            }

            model.ElectionState = data.ElectionState;

            return PartialView(model);
        }

        /// <summary>
        /// Cached on the server and the client for 15 seconds. This action has no disabled-setting
        /// check and adds no cross-origin header.
        /// </summary>
        [OutputCache(Location = System.Web.UI.OutputCacheLocation.ServerAndClient, Duration = 15)]
        public ActionResult BannerMobile(string jumpTo)
        {
            var model = new BannerViewModel();

            model.Servertime = DateTime.Now;

            // Candidate data is built before the state switch, so the mobile view has it in every
            // state; Pre and Live overwrite it with the same values through
            // BuildPreElectionBannerViewmodel.
            var candidates = _candidateService.GetBannerCandidates();
            var flattenedCandidateLists = candidates.SelectMany(c => c);
            var result = Mapper.Map<IEnumerable<NotSoTinyCandidate>>(flattenedCandidateLists);
            model.CandidatesJson = JsonConvert.SerializeObject(result);
            model.InitialCandidates = result.Take(10).ToList();

            var time = DateTime.Now;

            if (!String.IsNullOrEmpty(jumpTo))
            {
                var electiondayStart = new DateTime(2015, 6, 18, 9, 5, 0);
                var electionDayResultsStart = new DateTime(2015, 6, 18, 20, 1, 0);
                var electionDayEnds = new DateTime(2015, 6, 20, 9, 0, 0);

                switch (jumpTo.ToUpper())
                {
                    case "ELECTIONDAY":
                        time = electiondayStart;
                        break;
                    case "RESULTSIN":
                        time = electionDayResultsStart;
                        break;
                    case "ELECTIONCLOSED":
                        time = electionDayEnds;
                        break;
                    default:
                        time = DateTime.Now;
                        break;
                }
            }

            var data = _resultService.GetBannerData(time);

            switch (data.ElectionState)
            {
                case ElectionState.Pre:
                case ElectionState.Live:
                    model = BuildPreElectionBannerViewmodel(model);
                    break;
                case ElectionState.PartyResults:
                    model.Result = Mapper.Map<EVVEVAN.FV2016.Web.Models.Results.Result>(data);
                    break;
                case ElectionState.NationalResults:
                    model.Result = Mapper.Map<EVVEVAN.FV2016.Web.Models.Results.Result>(data);
                    model.Result.Results.Where(r => r.Results.Any()).ToList()
                        .ForEach(c => c.Blocks.Add("red",
                                                    c.Results.Where(r => _redBlock.Contains(r.Letter.ToUpper()))
                                                     .OrderBy(p => p.SharePercent)));
                    model.Result.Results.Where(r => r.Results.Any()).ToList()
                        .ForEach(c => c.Blocks.Add("blue",
                                                    c.Results.Where(r => _blueBlock.Contains(r.Letter.ToUpper()))
                                                     .OrderByDescending(p => p.SharePercent)));
                    break;
            }

            model.ElectionState = data.ElectionState;

            // Renders a named view instead of the default view for this action.
            return PartialView("BannerForecastsResultsMobile", model);
        }

        [OutputCache(Location = System.Web.UI.OutputCacheLocation.Downstream, Duration = 60)]
        public ActionResult GetTopBannerCandidates()
        {
            if (ConfigurationManager.AppSettings["ExternalBannerDisabled"] == "true")
                return HttpNotFound();

            var candidates = _candidateService.GetBannerCandidates();
            // Produces the same array-of-arrays shape as CandidateJson in TopBandCandidates,
            // serialized through MVC's Json helper.
            var jsonData = candidates.Select(cl => cl.Select(Mapper.Map<TinyCandidate>));
            return Json(jsonData, JsonRequestBehavior.AllowGet);
        }

        [OutputCache(Location = System.Web.UI.OutputCacheLocation.Downstream, Duration = 15)]
        public ActionResult GetFv15ScribbleData(int limit = 3)
        {
            if (ConfigurationManager.AppSettings["ExternalBannerDisabled"] == "true")
                return HttpNotFound();

            var evt = _scribbleService.GetEvent(ScribbleId);
            // Take returns all posts when limit exceeds their count and none when limit is zero or
            // negative.
            return Json(evt.Posts.Take(limit), JsonRequestBehavior.AllowGet);
        }

        [OutputCache(Location = System.Web.UI.OutputCacheLocation.Downstream, Duration = 15)]
        public JsonResult LivePageConfiguration()
        {
            // Cross-origin access is opened for every origin, and there is no disabled-setting
            // check here.
            HttpContext.Response.AppendHeader("Access-Control-Allow-Origin", "*");

            var live = new Guid("E34B21AD-4F72-46F3-8704-1ECD9D070EA3");
            // The images of the "/live" article are mapped to ImageInfo and passed to the helper
            // as social images together with the fixed live page id.
            var article = _articleService.GetArticleWrapper("/live", false);

            var socialimages = Mapper.Map<IEnumerable<ImageInfo>>(article.Images);
            var configuration = LivePageHelper.GetLivePageConfiguration(live, _livePageService, socialimages);


            return Json(configuration, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Party letters compared against upper-cased result letters in the NationalResults
        /// branches; the two lists share no letter, so a party appears in at most one block.
        /// </summary>
        private static readonly List<string> _redBlock = new List<string> { "Å", "B", "F", "Ø", "A" };
        private static readonly List<string> _blueBlock = new List<string> { "V", "O", "C", "I", "K" };
    }
}

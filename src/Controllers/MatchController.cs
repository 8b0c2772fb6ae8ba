/*
 * Serves the candidate test. Index renders the CMS article with the mapped questions, and
 * getQuestionsJson returns the questions unmapped. ResultJson scores a user's answer string
 * against each candidate in a constituency through the agreement service. It returns either ids
 * and scores for all of them, or the top five, the bottom five and an optional chosen candidate.
 * Agreement exposes the raw scoring of two answer strings, and ShareMatchResult builds a Facebook
 * feed dialog URL for the user's score with one candidate and redirects to it.
 */
using EVVEVAN.FV2016.Service.Interfaces;
using EVVEVAN.FV2016.Service.Models;
using EVVEVAN.FV2016.Web.Helpers;
using EVVEVAN.FV2016.Web.Models;
using EVVEVAN.FV2016.Web.Models.Match;
using EVVEVAN.WCMS.Web.UIBindings.Extensions;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using AutoMapper;

namespace EVVEVAN.FV2016.Web.Controllers
{
    public class MatchController : Controller
    {
        const string ApiKey = "YOUR_FACEBOOK_APP_ID";
        /// <summary>
        /// Placeholders are {0} app id, {1} link, {2} picture, {3} name, {4} description and {5}
        /// redirect URI; ShareMatchResult URL-encodes every value except the app id.
        /// </summary>
        const string ShareUrl = "https://www.facebook.com/dialog/feed?app_id={0}&link={1}&picture={2}&name={3}&description={4}&redirect_uri={5}";
        private readonly IMatchService _matchService;
        private readonly ICompositeCandidateService _candidateService;
        private readonly IArticleService _articleService;
        private readonly IAgreementService _agreementService;

        public MatchController(IMatchService matchService, ICompositeCandidateService candidateService, IArticleService articleService, IAgreementService agreementService)
        {
            if (matchService == null)
                throw new ArgumentNullException("matchService", "matchService cannot be NULL!");
            if (candidateService == null)
                throw new ArgumentNullException("candidateService", "candidateService cannot be NULL!");
            if (articleService == null)
                throw new ArgumentNullException("articleService", "An instance of IArticleSerice is required!");
            if (agreementService == null)
                throw new ArgumentNullException("agreementService", "agreementService may not be null");

            _matchService = matchService;
            _candidateService = candidateService;
            _articleService = articleService;
            _agreementService = agreementService;
        }

        /// <summary>
        /// Cached downstream for ten minutes, so changed questions or article text can take that
        /// long to appear.
        /// </summary>
        [OutputCache(Location = System.Web.UI.OutputCacheLocation.Downstream, Duration = 600)]
        public ActionResult Index()
        {

            // Index and Result both map the same CMS article path into their different view
            // models.
            Models.Match.MatchViewModel model = Mapper.Map<Models.Match.MatchViewModel>(_articleService.GetWebCmsArticle("/kandidat-testen"));

            IEnumerable<Service.Models.Question> questions = _matchService.GetQuestions();
            model.Questions = Mapper.Map<IEnumerable<Models.Match.Question>>(questions);

            model.IsResponsive = true;
            model.EnsureUrn("urn:dr:valg2015:kandidat-testen");
            // The link uses the URL pattern of the route registered as "Match", so that route must
            // exist and be a Route, or the cast or the Url access throws.
            model.CanonicalLink = string.Format("http://www.broadcaster.example{0}/{1}", HttpRuntime.AppDomainAppVirtualPath, ((Route)RouteTable.Routes["Match"]).Url);

            return View(model);
        }

        /// <summary>
        /// The questions go out as the service returns them, as JSON allowed over GET; when the
        /// service returns null, the action returns null instead of a JSON body.
        /// </summary>
        public ActionResult getQuestionsJson()
        {
            IEnumerable<Service.Models.Question> questions = _matchService.GetQuestions();
            if (questions != null)
            {
                return new JsonNetResult(questions, JsonRequestBehavior.AllowGet);
            }
            else
            {
                return null;
            }
        }

        [OutputCache(Location = System.Web.UI.OutputCacheLocation.Downstream, Duration = 600)]
        public ActionResult Result()
        {
            var model = Mapper.Map<ResultViewModel>(_articleService.GetWebCmsArticle("/kandidat-testen"));

            model.CanonicalLink = string.Format("http://www.broadcaster.example{0}/{1}", HttpRuntime.AppDomainAppVirtualPath, ((Route)RouteTable.Routes["Match"]).Url);

            model.IsResponsive = true;

            return View(model);
        }

        public ActionResult ResultJson(string constituencySlug, string answerString, int? candidateId = null, bool isCandidateList = false)
        {
            // The required answer length comes from the CandidateTestQuestionCount app setting, so
            // that setting must be present and numeric or int.Parse throws before any validation.
            int expectedAnswerStringLength = int.Parse(ConfigurationManager.AppSettings.Get("CandidateTestQuestionCount"));

            // validate input
            if (string.IsNullOrEmpty(constituencySlug))
                throw new HttpException(400, "ConsitutencySlug may not be null or empty or whitespace");
            if (string.IsNullOrWhiteSpace(answerString))
            {
                throw new HttpException(400, "User answer string invalid, it may not be null, empty or whitespace.");
            }
            // The answer string must have exactly the configured length; with a count of 20, a
            // 19-character string gives a 400 whose message shows the value, 19 and 20.
            if (string.IsNullOrWhiteSpace(answerString) || !answerString.Length.Equals(expectedAnswerStringLength))
            {
                throw new HttpException(400, string.Format("User answer string invalid. Actual value (length): {0} ({1}), expected length: {2}", answerString, answerString.Length, expectedAnswerStringLength));
            }

            try
            {
                // Candidates with a blank answer string are dropped before scoring, so they appear
                // in no result list; each remaining candidate gets its MatchResult set in place.
                List<BasicCandidate> candidates = _candidateService.GetCandidatesByConstituency(constituencySlug).Where(c => !string.IsNullOrWhiteSpace(c.AnswerString)).ToList();
                candidates.ForEach(c => c.MatchResult = _agreementService.Agreement(answerString, c.AnswerString));
                BasicCandidate activeCandidate = null;
                if (candidateId.HasValue)
                {
                    // The chosen candidate is fetched by id on its own, not taken from the
                    // constituency list, so it is scored separately and can come from another
                    // constituency.
                    Candidate candidate = _candidateService.GetCandidate(candidateId.Value);
                    if (candidate != null)
                    {
                        activeCandidate = candidate;
                        activeCandidate.MatchResult = _agreementService.Agreement(answerString, activeCandidate.AnswerString);
                    }
                }

                // The list form sends only Id and MatchResult for each scored candidate, in the
                // order the service returned them.
                if (isCandidateList)
                {
                    var tiniedResult = candidates.Select(CreateTiny);
                    return new JsonNetResult(tiniedResult, JsonRequestBehavior.AllowGet);
                }
                else
                {
                    // Overview takes the five highest scores and BottomFive the five lowest, both
                    // breaking ties by name; with fewer than ten candidates the lists overlap,
                    // e.g. three candidates appear in both, in opposite order. ActiveCandidate
                    // stays null when no id is given or the id is not found.
                    var result = new { Overview = candidates.OrderByDescending(a => a.MatchResult).ThenBy(a => a.Name).Take(5), BottomFive = candidates.OrderBy(a => a.MatchResult).ThenBy(a => a.Name).Take(5), ActiveCandidate = activeCandidate };
                    return new JsonNetResult(result, JsonRequestBehavior.AllowGet);
                }
            }
            catch (KeyNotFoundException)
            {
                // A KeyNotFoundException thrown while loading or scoring becomes a 404; any other
                // exception propagates.
                return new HttpNotFoundResult();
            }
        }

        public ActionResult Agreement(string answerA, string answerB)
        {
            // Only null is rejected with a 400; empty strings are passed to the agreement service.
            if (answerA == null || answerB == null)
                return new HttpStatusCodeResult(400);

            int result = _agreementService.Agreement(answerA, answerB);
            return new JsonNetResult(new { Agreement = result }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Cuts a scored candidate down to Id and MatchResult for the list response; null input
        /// yields null.
        /// </summary>
        private object CreateTiny(BasicCandidate scoredCandidate)
        {
            if (scoredCandidate == null)
                return null;

            return new
            {
                Id = scoredCandidate.Id,
                MatchResult = scoredCandidate.MatchResult,
            };
        }

        /// <summary>
        /// Share the user's match result with a candidate on facebook
        /// </summary>
        public ActionResult ShareMatchResult(int candidateId, int result)
        {
            var candidate = _candidateService.GetCandidate(candidateId);
            // An unknown candidate id throws an ArgumentException instead of returning an HTTP
            // status result.
            if (candidate == null)
            {
                throw new ArgumentException(string.Format("Kandidat med ID {0} ej fundet.", candidateId), "candidateId");
            }

            string appId = ApiKey;
            // The shared link points at the test's Index page, and the redirect URI at the Result
            // page, both built through Url.ActionRemapped.
            string link = string.Format("http://www.broadcaster.example{0}", Url.ActionRemapped("Index", "Match", null));
            string imageUrl = string.Format("http://asset.broadcaster.example/imagescaler/?file={0}&w=500&h=500&scaleAfter=crop&server=www.altinget.dk", candidate.ImageUrl);
            // The result is inserted as given, e.g. result 73 yields "Jeg er 73% enig med"
            // followed by the candidate and party name; candidate.Party must be non-null here.
            string name = string.Format("Jeg er {0}% enig med {1} fra {2}. Hvem er du enig med?", result, candidate.Name, candidate.Party.Name);
            string redirectUri = string.Format("http://www.broadcaster.example{0}", Url.ActionRemapped("Result", "Match"));
            string description = "Der er folketingsvalg d. 18. juni og du kan få hjælp til at finde den rette kandidat på broadcaster.example/valg2015. Prøv selv testen her og find din kandidat.";
            // Every value except the app id is URL-encoded so spaces, ampersands and slashes in it
            // cannot break the dialog's query string.
            var shareUrl = string.Format(MatchController.ShareUrl, appId, HttpUtility.UrlEncode(link), HttpUtility.UrlEncode(imageUrl), HttpUtility.UrlEncode(name), HttpUtility.UrlEncode(description), HttpUtility.UrlEncode(redirectUri));

            return Redirect(shareUrl);
        }
    }
}

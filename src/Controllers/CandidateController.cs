/*
 * Serves candidate profile pages and candidate images. Candidate merges a fixed CMS article with
 * the candidate's data. It adds the candidate's answers, paired with the match questions, only
 * when the candidate answered exactly the configured number of questions. ImageById redirects to
 * the candidate's image, prefixing party leaders' image paths with the site host.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net;
using System.Web.Mvc;
using System.Web.Routing;
using AutoMapper;
using EVVEVAN.AcCommonUI.Helpers.LivePage;
using EVVEVAN.FV2016.Service.Helpers;
using EVVEVAN.FV2016.Service.Interfaces;
using EVVEVAN.FV2016.Service.Models;
using EVVEVAN.FV2016.Web.Helpers;
using EVVEVAN.FV2016.Web.Models.Candidate;
using EVVEVAN.WCMS.Web.Mvc.IO.Contract;
using EVVEVAN.WCMS.Web.UIBindings;
using CandidateViewModel = EVVEVAN.FV2016.Web.Models.Candidate.CandidateViewModel;

namespace EVVEVAN.FV2016.Web.Controllers
{
    public class CandidateController : Controller
    {
        private readonly ICompositeCandidateService _candidateService;
        private readonly IMatchService _matchService;
        private readonly IArticleService _articleService;

        public CandidateController(ICompositeCandidateService candidateService, IMatchService matchService, IArticleService articleService)
        {
            // Each dependency is required, and a null one fails construction at once.
            if (candidateService == null) throw new ArgumentNullException("candidateService");
            if (matchService == null) throw new ArgumentNullException("matchService");
            if (articleService == null) throw new ArgumentNullException("articleService");
            _candidateService = candidateService;
            _matchService = matchService;
            _articleService = articleService;
        }
        [OutputCache(Location = System.Web.UI.OutputCacheLocation.Downstream, Duration = 180)]
        public ActionResult Candidate(int id)
        {
            if (id <= 0)
                return HttpNotFound();

            var candidate = _candidateService.GetCandidate(id);

            if (candidate == null)
                return HttpNotFound();

            // int.Parse throws if the CandidateTestQuestionCount setting is missing or not a whole
            // number. With the setting at 30, a candidate with 29 or 31 answers counts as not
            // having answered.
            var assessmentTestQuestionCount = int.Parse(ConfigurationManager.AppSettings["CandidateTestQuestionCount"]);
            var hasAnsweredQuestionnaire = candidate.Answers.Count() == assessmentTestQuestionCount;

            // The article is mapped first and the candidate is mapped onto the same object second,
            // so candidate values overwrite article values for the same members.
            var viewModel = Mapper.Map<CandidateViewModel>(_articleService.GetWebCmsArticle("/kandidater"));
            Mapper.Map(candidate, viewModel);
            viewModel.IsResponsive = true;
            // The searchable URN is keyed on the candidate id.
            SearchableHelper.EnsureUrn(viewModel, "urn:dr:valg2015:kandidater:" + candidate.Id);
            viewModel.CanonicalLink = string.Format("http://www.broadcaster.example{0}", candidate.CandidatePageUrl);
            
            if (!hasAnsweredQuestionnaire)
                return View(viewModel);

            var questions = _matchService.GetQuestions().ToList();
            // NumberOfQuestions is set before the question list is checked, so it is filled in
            // even when no questions come back.
            viewModel.QuestionsAndAnswersViewModel.NumberOfQuestions = assessmentTestQuestionCount;

            if(!questions.Any())
                return View(viewModel);

            try
            {
                var qa = new List<QuestionAndAnswer>();

                foreach (var question in questions)
                {
                    // First throws when the candidate has no answer for a question. The catch
                    // below then returns the view with no pairs, because qa is only assigned after
                    // every question has been matched.
                    var answer = candidate.Answers.First(q => q.QuestionId == question.Id);
                    qa.Add(new QuestionAndAnswer
                    {
                        QuestionId = question.Id,
                        QuestionTitle=  question.Title,
                        Question = question.Text,
                        Answer = WebUtility.HtmlDecode(answer.Text),
                        AnswerValue = answer.AnswerIndex
                    });
                }
                viewModel.QuestionsAndAnswersViewModel.QuestionsAndAnswers = qa;
            }
            catch (Exception)
            {
                return View(viewModel);
            }
            return View(viewModel);
        }

        [OutputCache(Location = System.Web.UI.OutputCacheLocation.Downstream, Duration = 360)]
        public ActionResult ImageById(int id)
        {
            var candidate = _candidateService.GetCandidate(id);
            // A missing candidate or an empty image URL gives 404 instead of a redirect.
            if (candidate == null || string.IsNullOrEmpty(candidate.ImageUrl)) return HttpNotFound();
            // For party leaders the image URL is treated as a site-relative path and prefixed with
            // the site host. Other image URLs are redirected to unchanged.
            if (candidate.IsPartyLeader) candidate.ImageUrl = string.Format("http://www.broadcaster.example{0}", candidate.ImageUrl);
            return Redirect(candidate.ImageUrl);
        }
    }
}

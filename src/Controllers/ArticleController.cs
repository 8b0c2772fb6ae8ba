/*
 * Builds the view models for three article pages from a mapped CMS article. Index finds candidate
 * profile links in the article's paragraph text and turns each linked id into a candidate list
 * item. Video removes the current article from its two related-video lists. Live loads a fixed CMS
 * article and picks one of two views depending on election-day state. The output of each action
 * may be cached downstream for one or two minutes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web.Mvc;
using AutoMapper;
using EVVEVAN.AcCommonUI.Helpers.LivePage;
using EVVEVAN.FV2016.Service.Helpers;
using EVVEVAN.FV2016.Service.Interfaces;
using EVVEVAN.WCMS.Web.Mvc.IO.Contract;
using DRCMSRedesign.Contracts;
using EVVEVAN.FV2016.Web.Models;
using EVVEVAN.FV2016.Web.Models.Candidate;

namespace EVVEVAN.FV2016.Web.Controllers
{
    public class ArticleController : Controller
    {
        private readonly IArticleService _articleService;
        private readonly ILivePageService _livePageService;
        private readonly IPartialArticleWrapperService _partialArticleWrapperService;
        private readonly ICompositeCandidateService _compositeCandidateService;

        public ArticleController(
            IArticleService articleService, 
            IPartialArticleWrapperService partialArticleWrapperService, ILivePageService livePageService, 
            ICompositeCandidateService compositeCandidateService)
        {
            _articleService = articleService;
            _livePageService = livePageService;
            _partialArticleWrapperService = partialArticleWrapperService;
            _compositeCandidateService = compositeCandidateService;
        }

        [OutputCache(Location = System.Web.UI.OutputCacheLocation.Downstream, Duration = 120)]
        public ActionResult Index(ArticleWrapper articleWrapper)
        {
            var viewModel = Mapper.Map<ArticleView>(articleWrapper);
            var candidateArticleListItem = new List<CandidateArticleListItem>();
            var ids = new List<string>();
            // The name group is lazy and the id group allows zero digits, so a match stops at the
            // first slash after the name. For example, "/kandidater/a/123" gives id "123", while
            // "/kandidater/a/b/5" gives name "a" and an empty id.
            var regex = new Regex(@"\/kandidater\/(?<name>.*?)\/(?<id>[0-9]*)");
            foreach (var ele in articleWrapper.Body.OfType<ParagraphElement>())
            {
                var matches = regex.Matches(ele.Text);
                ids.AddRange(matches.Cast<Match>().Select(m => m.Groups["id"].Value));
            }
            // Ids are used in the order they appear and are not deduplicated, so a candidate
            // linked twice appears twice in the list.
            foreach (var id in ids)
            {
                int candidateId;
                // Empty ids and digit runs too large for an int fail to parse and are skipped.
                if (!int.TryParse(id, out candidateId)) continue;
                var candidate = _compositeCandidateService.GetCandidate(candidateId);
                candidateArticleListItem.Add(Mapper.Map<CandidateArticleListItem>(candidate));
            }
            viewModel.CandidatesInArticle = new CandidateArticleList { Items = candidateArticleListItem };
            return View(viewModel);
        }

        [OutputCache(Location = System.Web.UI.OutputCacheLocation.Downstream, Duration = 60)]
        public ActionResult Video(ArticleWrapper articleWrapper)
        {
            var viewModel = Mapper.Map<VideoArticleViewModel>(articleWrapper);

            // Each related list is cut to at most four items after the current article is removed
            // from it.
            RemoveSelfInList(viewModel.RelatedVideoArticleList1, viewModel.PostingGuid, 4);
            RemoveSelfInList(viewModel.RelatedVideoArticleList2, viewModel.PostingGuid, 4);

            return View(viewModel);
        }

        [OutputCache(Location = System.Web.UI.OutputCacheLocation.Downstream, Duration = 60)]
        public ActionResult Live()
        {
            var articleWrapper = Mapper.Map<ArticleWrapper>(_articleService.GetWebCmsArticle("/live"));
            var viewModel = Mapper.Map<LivePageView>(articleWrapper);
            viewModel.LivePageViewModel = LivePageHelper.GetLivePageViewModel(viewModel, Mapper.Map<IEnumerable<EVVEVAN.Web.UI.Model.ImageInfo>>(articleWrapper.Images), _livePageService);
            viewModel.IsResponsive = true;

            // The query value test=true forces the election-day view and its backdrop flag even
            // before election day has started.
            if(TimeHelper.ElectionDayHasStarted() || Request.QueryString["test"] == "true")
            {
                viewModel.Article.isBackdrop = true;
                return View("live-valg", viewModel);
            }

            return View(viewModel);
        }

        /// <summary>
        /// Removes only the first item whose PostingGuid equals postingGuid, then keeps at most
        /// count items. With five items and the current article third, the result is the other four
        /// in order. If the article is absent, the first count items are kept.
        /// </summary>
        private void RemoveSelfInList(EVVEVAN.Web.UI.Model.ArticleList list, string postingGuid, int count)
        {
            var relatedVideoList  = list.Items.ToList();
            if(list.Items.Any(i => i.PostingGuid == postingGuid))
                relatedVideoList.Remove(list.Items.First(i => i.PostingGuid == postingGuid));

            // Take is lazy, so Items now holds a deferred query over the copied list rather than a
            // filled list.
            list.Items = relatedVideoList.Take(count);
        }
    }
}

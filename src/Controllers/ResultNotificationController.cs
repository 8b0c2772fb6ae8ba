/*
 * Renders the result notification signup page. The article service's default article wrapper is
 * mapped into the view model. ConstituencyHelper then fills that model's greater constituencies,
 * and the action sets a responsive flag and an URN. Both services are required at construction.
 */
using EVVEVAN.FV2016.Service.Interfaces;
using EVVEVAN.FV2016.Web.Helpers;
using EVVEVAN.Web.UI;
using System;
using System.Web.Mvc;
using AutoMapper;

namespace EVVEVAN.FV2016.Web.Controllers
{
    public class ResultNotificationController : Controller
    {
        private readonly IArticleService _articleService;
        private readonly IConstituencyService _constituencyService;

        public ResultNotificationController(IArticleService articleService, IConstituencyService constituencyService)
        {
            if (articleService == null)
                throw new ArgumentNullException("articleService", "An instance of IArticleService is required.");
            if (constituencyService == null)
                throw new ArgumentNullException("constituencyService", "An instance of IConstituencyService is required.");

            _articleService = articleService;
            _constituencyService = constituencyService;
        }

        /// <summary>
        /// Cached downstream for ten minutes, so changes to the constituency list can take that
        /// long to show on this page.
        /// </summary>
        [OutputCache(Location = System.Web.UI.OutputCacheLocation.Downstream, Duration = 600)]
        public ActionResult Index()
        {
            var model = Mapper.Map<Models.ResultNotificationViewModel>(_articleService.GetDefaultArticleWrapper());
            model.GreaterConstituencies = ConstituencyHelper.AllConstituencies(Mapper.Engine, _constituencyService);
            model.IsResponsive = true;
            model.EnsureUrn("urn:dr:valg2015:resultattilmelding");
            return View(model);
        }
    }
}

/*
 * Builds the election front page. Index loads a web CMS article from a fixed path, maps it with
 * AutoMapper into the front page view model, adds a canonical link built from the application's
 * virtual path and an URN, and renders the view. GetPsdbBandList reads a TV configuration file
 * path from app settings, asks the PSDB service for the latest episode of each programme series,
 * and maps those episodes into an article list. Both services are required at construction.
 */
using EVVEVAN.FV2016.Service.Interfaces;
using EVVEVAN.FV2016.Web.Models;
using EVVEVAN.FV2016.Web.Helpers;
using EVVEVAN.Redesign.PsdbService.Service.Contract;
using EVVEVAN.Redesign.PsdbService.Service.Model;
using EVVEVAN.Web.UI;
using EVVEVAN.Web.UI.Model;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Web;
using System.Web.Mvc;
using AutoMapper;

namespace EVVEVAN.FV2016.Web.Controllers
{
    public class FrontpageController : Controller
    {
        private readonly IPsdbService _psdbService;
        private readonly IArticleService _articleService;

        public FrontpageController(IPsdbService psdbService, IArticleService articleService)
        {
            if (psdbService == null)
                throw new ArgumentNullException("psdbService");
            if (articleService == null)
                throw new ArgumentNullException("articleService");

            _psdbService = psdbService;
            _articleService = articleService;
        }

        /// <summary>
        /// Downstream caching for 60 seconds means an article change can take up to a minute to
        /// reach readers.
        /// </summary>
        [OutputCache(Location = System.Web.UI.OutputCacheLocation.Downstream, Duration = 60)]
        public ActionResult Index()
        {
            FrontpageViewModel model = Mapper.Map<FrontpageViewModel>(_articleService.GetWebCmsArticle("/valg2015/index"));
            model.CanonicalLink = string.Format("http://www.broadcaster.example{0}", HttpRuntime.AppDomainAppVirtualPath);
            model.EnsureUrn("urn:dr:valg2015:forside");

            return View(model);
        }

        protected ArticleList GetPsdbBandList()
        {
            ArticleList retVal = new ArticleList();
            // Any exception from the path lookup, the service or the mapping is swallowed, so the
            // caller then gets the ArticleList as constructed, without mapped items.
            try
            {
                // The app setting holds a virtual path, and MapPath turns it into the physical
                // file path that the PSDB service reads.
                string newsTvConfigurationPath = ControllerContext.HttpContext.Server.MapPath(ConfigurationManager.AppSettings.Get("NewsTvConfigurationFileName"));
                var episodes = _psdbService.GetCurrentLatestEpisodeInProgramSeriesForTv(newsTvConfigurationPath);
                retVal.Items = Mapper.Map<List<ArticleListItem>>(episodes);
            }
            catch (Exception ex)
            {
            }
            return retVal;
        }
    }
}

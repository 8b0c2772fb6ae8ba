/*
 * Serves constituency data both as full pages and as JSON lookups. Index and MobileLandingPage
 * build the same view model: they map the default article wrapper with AutoMapper and then fill
 * GreaterConstituencies through ConstituencyHelper. ConstituencyInfo and HouseNumbers fetch single
 * records from the constituency service, map them and return them as JSON to GET requests. Every
 * action is output-cached downstream for 180 seconds.
 */
using System;
using System.Web.Mvc;
using AutoMapper;
using DRCMSRedesign.Contracts;
using EVVEVAN.FV2016.Service;
using EVVEVAN.FV2016.Service.Interfaces;
using EVVEVAN.FV2016.Web.Helpers;
using EVVEVAN.FV2016.Web.Models;
using EVVEVAN.FV2016.Web.Models.Constituency;

namespace EVVEVAN.FV2016.Web.Controllers
{
    public class ConstituencyController : Controller
    {
        private readonly IConstituencyService _constituencyService;
        private readonly IArticleService _articleService;
        public ConstituencyController(IConstituencyService constituencyService, IArticleService articleService)
        {
            // Both dependencies are checked in the constructor, so a missing registration fails
            // when the controller is created rather than inside an action.
            if (constituencyService == null) throw new ArgumentNullException("constituencyService", "constituencyService may not be null.");
            if (articleService == null) throw new ArgumentNullException("articleService", "An instance of IArticleService is required.");

            _constituencyService = constituencyService;
            _articleService = articleService;
        }

        /// <summary>
        /// With downstream caching, browsers and proxies may keep the response for 180 seconds
        /// while the server keeps no copy, so a client can see data up to three minutes old.
        /// </summary>
        [OutputCache(Location = System.Web.UI.OutputCacheLocation.Downstream, Duration = 180)]
        public ActionResult Index()
        {
            ArticleWrapper wrapper = _articleService.GetDefaultArticleWrapper();

            // Mapping comes first because it creates the view model, and the assignments after it
            // then overwrite whatever the mapping put in those properties.
            var viewModel = Mapper.Map<AllConstituenciesViewModel>(wrapper);
            viewModel.GreaterConstituencies = ConstituencyHelper.AllConstituencies(Mapper.Engine, _constituencyService);
            viewModel.IsResponsive = true;

            // This tags the page with its fixed URN. MobileLandingPage builds the same model but
            // does not make this call.
            SearchableHelper.EnsureUrn(viewModel, "urn:dr:valg2015:se-din-stemmeseddel");

            return View(viewModel);
        }

        [OutputCache(Location = System.Web.UI.OutputCacheLocation.Downstream, Duration = 180)]
        public ActionResult ConstituencyInfo(int constituencyId)
        {
            // Ids of zero or below throw before any service call is made; for example,
            // constituencyId = 0 never reaches GetConstituency.
            if (constituencyId <= 0) throw new ArgumentOutOfRangeException("constituencyId");

            var constituencyModel = Mapper.Map<Constituency>(_constituencyService.GetConstituency(constituencyId));

            // AllowGet is needed because MVC's Json result rejects GET requests by default, and
            // these lookups are plain GETs.
            return Json(constituencyModel, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Returns the street of an address with its constituency as JSON, like ConstituencyInfo;
        /// 404 for an address the data does not hold. The house number is not needed to find it.
        /// </summary>
        [OutputCache(Location = System.Web.UI.OutputCacheLocation.Downstream, Duration = 180)]
        public ActionResult HouseNumbers(int postcode, string streetname)
        {
            var street = _constituencyService.GetStreet(postcode, streetname);
            if (street == null) return HttpNotFound();

            var streetModel = Mapper.Map<Street>(street);
            // The nested constituency is mapped separately and assigned after the street mapping,
            // so the JSON carries the mapped Constituency model.
            streetModel.Constituency = Mapper.Map<Constituency>(street.Constituency);
            return Json(streetModel, JsonRequestBehavior.AllowGet);
        }


        [OutputCache(Location = System.Web.UI.OutputCacheLocation.Downstream, Duration = 180)]
        public ActionResult MobileLandingPage()
        {
            ArticleWrapper wrapper = _articleService.GetDefaultArticleWrapper();

            var viewModel = Mapper.Map<AllConstituenciesViewModel>(wrapper);
            viewModel.GreaterConstituencies = ConstituencyHelper.AllConstituencies(Mapper.Engine, _constituencyService);
            viewModel.IsResponsive = true;

            return View(viewModel);
        }
    }
}

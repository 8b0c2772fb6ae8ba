/*
 * Renders a slide show from an ArticleWrapper bound from the request. The wrapper is mapped twice
 * with AutoMapper: once into the page view model and once into the shared slide show view model.
 * That model's Slides list is then rebuilt from the wrapper's slide show slides, so
 * articleWrapper.SlideShow must be non-null. Responses are cached downstream for two minutes.
 */
using System.Collections.Generic;
using System.Web.Mvc;
using EVVEVAN.FV2016.Web.Helpers;
using EVVEVAN.FV2016.Web.Models;
using AutoMapper;
using DRCMSRedesign.Contracts;

namespace EVVEVAN.FV2016.Web.Controllers
{
    public class SlideShowController : Controller
    {
        [OutputCache(Location = System.Web.UI.OutputCacheLocation.Downstream, Duration = 120)]
        public ActionResult Index(ArticleWrapper articleWrapper)
        {
            var viewModel = Mapper.Map<Models.FvSlideShowViewModel>(articleWrapper);
            viewModel.SlideShowViewModel = Mapper.Map<EVVEVAN.AcCommonUI.Models.SlideShowViewModel>(articleWrapper);
            viewModel.SlideShowViewModel.Slides = new EVVEVAN.Web.UI.Model.ArticleList();
            viewModel.SlideShowViewModel.Slides.Items = Mapper.Map<IEnumerable<EVVEVAN.Web.UI.Model.ArticleListItem>>(articleWrapper.SlideShow.Slides);
                
            return View(viewModel);
        }
    }
}

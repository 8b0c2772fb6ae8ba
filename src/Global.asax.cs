/*
 * Runs once when the web application starts. It installs the view engine, global filters and
 * routes, then registers service interfaces with the StructureMap container. Next it routes MVC's
 * dependency lookups through that container and runs the mapping and section setup. Last, it
 * builds the model binder for ArticleWrapper from services it pulls back out of the container. The
 * container registrations must come before the resolver and the binder, since both ask it for
 * instances.
 */
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using DRCMSRedesign.Contracts;
using EVVEVAN.AcCommonUI.Helpers.LivePage;
using EVVEVAN.Common.RESTClient;
using EVVEVAN.FV2016.Service.Interfaces;
using EVVEVAN.FV2016.Service.Models.WebCMS;
using EVVEVAN.FV2016.Service.Services;
using EVVEVAN.FV2016.Web.Mvc;
using EVVEVAN.FV2016.Web.PoliticianLink;
using EVVEVAN.Redesign.Configuration.Service;
using EVVEVAN.Redesign.Configuration.Service.Contract;
using EVVEVAN.Redesign.Data.Services.Share.Repository;
using EVVEVAN.Redesign.Data.Services.Share.Repository.Contract;
using EVVEVAN.Redesign.PsdbService.Service;
using EVVEVAN.Redesign.PsdbService.Service.Contract;
using EVVEVAN.Sosy;
using EVVEVAN.Sosy.Contract;
using EVVEVAN.WCMS.Web.Mvc;
using EVVEVAN.WCMS.Web.Mvc.IO;
using EVVEVAN.WCMS.Web.Mvc.IO.Contract;
using EVVEVAN.WCMS.Web.Mvc.Linkifier;
using EVVEVAN.WCMS.Web.UIBindings;
using StructureMap;

namespace EVVEVAN.FV2016.Web
{
    public class MvcApplication : HttpApplication
    {
        protected void Application_Start()
        {
            // Cleared first so the case-insensitive engine is the only one MVC asks for views;
            // otherwise the default engines would be searched before it.
            ViewEngines.Engines.Clear();
            ViewEngines.Engines.Add(new CaseInsensitiveRazorViewEngine());
            FilterConfig.RegisterGlobalFilters(GlobalFilters.Filters);
            RouteConfig.RegisterRoutes(RouteTable.Routes);

            // StructureMap's static container, shared by the whole application, so these
            // registrations also serve any code that resolves through ObjectFactory.
            var container = ObjectFactory.Container;
            // Each For/Use pair maps an interface to the concrete class the container builds
            // whenever that interface is asked for.
            container.Configure(x =>
            {
                x.For<IArticleService>().Use<ArticleService>();
                x.For<ICompositeCandidateService>().Use<CompositeCandidateService>();
                x.For<IPartyService>().Use<PartyService>();
                x.For<IConstituencyService>().Use<ConstituencyService>();
                x.For<IMatchService>().Use<MatchService>();
                x.For<IAgreementService>().Use<AgreementService>();
                x.For<IResultsService>().Use<ResultsService>();
                x.For<IFVConfigurationService>().Use<FVConfigurationService>();
                x.For<IHtmlResourceService>().Use<HtmlResourceService>();
                x.For<IEventService>().Use<EventService>();
                x.For<IRESTClient>().Use<RESTClient>();
                x.For<IArticleWrapperService>().Use<ArticleWrapperService>();
                x.For<IPartialArticleWrapperService>().Use<PartialArticleWrapperService>();
                x.For<ILivePageService>().Use<LivePageService>();
                x.For<IScribbleService>().Use<ScribbleService>();
                x.For<IPsdbService>().Use<PsdbService>();
                x.For<IConfigurationService>().Use<ConfigurationService>();
                x.For<IShareStatsRepository>().Use<ShareStatsRepository>();
            });
            // Abstract types go through TryGetInstance, which returns null when nothing is
            // registered. That lets MVC fall back to its own default for services it probes.
            // Concrete types such as controllers go through GetInstance, which StructureMap can
            // build without a registration.
            DependencyResolver.SetResolver(
                type => type.IsAbstract ? container.TryGetInstance(type) : container.GetInstance(type),
                type => container.GetAllInstances(type).Cast<object>());

            UIBindingsConfig.RegisterMaps();
            AutoMapperInit.Start();
            WebCmsToMimerMappingConfig.RegisterMappings();

            // Filled by MetaSectionConfig and then passed only to the article binder below.
            var sections = new MetaSectionCollection();
            MetaSectionConfig.RegisterMetaSections(sections);
            LinkifierConfig.RegisterLinkifiers(LinkifierCollection.Linkifiers);
            WebCmsRouteConfig.RegisterCmsRoutes(new List<WebCmsMapping>());

            // Takes the article wrapper service from the container configured above, and the base
            // URL from appSettings, which is null when the WebCmsBaseUrl key is missing.
            var articleWrapperBinder = new ArticleWrapperModelBinder(sections, container.GetInstance<IArticleWrapperService>(), ConfigurationManager.AppSettings["WebCmsBaseUrl"]);
            // Adds the processor's method as a post-processor of the binder. The processor is
            // built with the candidate service registered above.
            articleWrapperBinder.PostProcessors.Add(new PoliticianLinkProcessor(container.GetInstance<ICompositeCandidateService>()).PostProcessArticleWrapper);
            // Every action parameter of type ArticleWrapper is now bound through this binder and
            // its post-processors.
            ModelBinders.Binders.Add(typeof(ArticleWrapper), articleWrapperBinder);
        }
    }
}

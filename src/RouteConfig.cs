/*
 * Builds the application's route table. It checks the WebCmsUrl setting, ignores .axd handler
 * requests and can send every URL to a not-found page. It then adds the external-module and comp/
 * routes and appends the MVC routes from MvcRouteConfig, so the routes added here take precedence.
 */
using System;
using System.Configuration;
using System.Web.Mvc;
using System.Web.Routing;

namespace EVVEVAN.FV2016.Web
{
    public class RouteConfig
    {
        public static void RegisterRoutes(RouteCollection routes)
        {
            // Find site domain
            var siteDomainUrl = ConfigurationManager.AppSettings["WebCmsUrl"];
            if (string.IsNullOrEmpty(siteDomainUrl)) throw new ConfigurationErrorsException("WebCmsUrl appSetting is not present (or is empty) in your web.config. Fix plx!");
            // Parsing the setting stops startup with an exception when the value is not an
            // absolute URI.
            var siteDomain = new Uri(siteDomainUrl);

            routes.IgnoreRoute("{resource}.axd/{*pathInfo}");

            // Handle the disabling of Valg2015
            bool siteDisabled = ConfigurationManager.AppSettings["SiteDisabled"] == "true";
            // Only the exact string "true" disables the site. The catch-all is then added before
            // every other route, so it answers every request.
            if (siteDisabled) routes.MapRoute("NotFound", "{*url}", new { controller = "Status", action = "PageNotFound" });

            routes.MapRoute("ExternalBanner",
                "services/externalmodules/banner",
                new { controller = "ExternalModules", action = "Banner" }
            );
            routes.MapRoute(
                "TimestampJson",
                "services/externalmodules/timestamp",
                new { controller = "ExternalModules", action = "TimestampJson" }
            );

            routes.MapRoute(
                "Default",                                              // Route name
                "comp/{controller}/{action}/{id}",                           // URL with parameters
                new { controller = "Home", action = "Index", id = UrlParameter.Optional }  // Parameter defaults
            );

            MvcRouteConfig.RegisterMvcRoutes(routes);
        }
    }
}

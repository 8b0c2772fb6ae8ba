using System.Collections.Generic;
using EVVEVAN.Common.RESTClient.Proxy.Others.Team.UI;
using EVVEVAN.FV2016.Service.Models.WebCMS;
using EVVEVAN.WCMS.Web.Mvc.Routing;

namespace EVVEVAN.FV2016.Web
{
    public class WebCmsRouteConfig
    {
        public static void RegisterCmsRoutes(List<WebCmsMapping> cmsRoutings)
        {
            // No Valg2015 specific routes currently needed. 
        }
    }
}

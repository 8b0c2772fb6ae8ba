using System.Collections.Generic;
using EVVEVAN.FV2016.Service.Models.WebCMS;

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

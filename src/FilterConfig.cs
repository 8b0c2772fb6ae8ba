/*
 * Registers MVC's HandleErrorAttribute as a global filter, so every controller action is covered
 * by its error handling.
 */
using System.Web;
using System.Web.Mvc;

namespace EVVEVAN.FV2016.Web
{
    public class FilterConfig
    {
        public static void RegisterGlobalFilters(GlobalFilterCollection filters)
        {
            filters.Add(new HandleErrorAttribute());
        }
    }
}

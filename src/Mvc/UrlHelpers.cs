using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace EVVEVAN.FV2016.Web.Mvc
{
    public static class UrlHelpers
    {
        /// <summary>
        /// Request path relative to the application root. With root "/app/" and path "/app/x",
        /// root.Length - 1 = 4 characters are removed, giving "/x".
        /// </summary>
        public static string GetCurrentRelativePath()
        {
            var root = System.Web.VirtualPathUtility.ToAbsolute("~/");
            return HttpContext.Current.Request.Url.AbsolutePath.Remove(0, root.Length - 1);
        }

    }

}

using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Web.Hosting;
using System.Web.Mvc;

namespace EVVEVAN.FV2016.Web.Mvc
{
    /// <summary>
    /// Finds view files whatever the case of the controller and action in the URL, as on IIS, where
    /// the file system is case-sensitive (Mono on Linux).
    /// </summary>
    public class CaseInsensitiveRazorViewEngine : RazorViewEngine
    {
        private static readonly ConcurrentDictionary<string, string> Paths = new ConcurrentDictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        protected override bool FileExists(ControllerContext controllerContext, string virtualPath)
        {
            return base.FileExists(controllerContext, ActualPath(virtualPath));
        }

        protected override IView CreateView(ControllerContext controllerContext, string viewPath, string masterPath)
        {
            return base.CreateView(controllerContext, ActualPath(viewPath), ActualPath(masterPath));
        }

        protected override IView CreatePartialView(ControllerContext controllerContext, string partialPath)
        {
            return base.CreatePartialView(controllerContext, ActualPath(partialPath));
        }

        /// <summary>
        /// The path as the files are named; unchanged where no file or folder matches.
        /// </summary>
        private static string ActualPath(string virtualPath)
        {
            if (string.IsNullOrEmpty(virtualPath) || !virtualPath.StartsWith("~/")) return virtualPath;
            return Paths.GetOrAdd(virtualPath, path =>
            {
                var folder = HostingEnvironment.MapPath("~/");
                var actual = "~";
                foreach (var part in path.Substring(2).Split('/'))
                {
                    var name = Directory.Exists(folder)
                        ? Directory.EnumerateFileSystemEntries(folder).Select(Path.GetFileName).FirstOrDefault(n => string.Equals(n, part, StringComparison.OrdinalIgnoreCase))
                        : null;
                    if (name == null) return path;
                    folder = Path.Combine(folder, name);
                    actual += "/" + name;
                }
                return actual;
            });
        }
    }
}

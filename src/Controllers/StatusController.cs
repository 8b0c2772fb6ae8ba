/*
 * Reports service health as JSON. Index reads the file version and the product version of the
 * executing assembly and returns them as one "file (product)" version string, and PageNotFound
 * returns a 404 result.
 */
using System.Diagnostics;
using System.Reflection;
using System.Web.Mvc;
using HttpStatusCodeResult = System.Web.Mvc.HttpStatusCodeResult;

namespace EVVEVAN.FV2016.Web.Controllers
{
    public class StatusController : Controller
    {
        public ActionResult Index()
        {
            //Indicate wether the service is up
            string assemblyFile = Assembly.GetExecutingAssembly().Location;
            // Both versions are read from the version resource of the assembly file on disk, not
            // from assembly attributes at run time.
            string assemblyFileVersion = FileVersionInfo.GetVersionInfo(assemblyFile).FileVersion;
            string assemblyProductVersion = FileVersionInfo.GetVersionInfo(assemblyFile).ProductVersion;

            var returnModel = new Models.Status.Status
            {
                Version = string.Format("{0} ({1})", assemblyFileVersion, assemblyProductVersion)
            };

            return Json(returnModel, JsonRequestBehavior.AllowGet);
        }

        public ActionResult PageNotFound()
        {
            return new HttpNotFoundResult();
        }
    }
}

/*
 * Accepts a posted comment for a live-page event and forwards it to the event service together
 * with the client's IP address, then replies with an empty body.
 */
using System;
using System.Web.Mvc;
using EVVEVAN.FV2016.Service.Interfaces;
using EVVEVAN.Common.Web.Mvc.Util;

namespace EVVEVAN.FV2016.Web.Controllers
{
    public class LivePageQACommentController : Controller
    {
        private readonly IEventService _eventService;

        public LivePageQACommentController(IEventService eventService)
        {
            _eventService = eventService;
        }

        [HttpPost]
        public ActionResult Index(int id, string userName, string comment)
        {
            // These CORS headers let browsers post from pages on any origin.
            HttpContext.Response.Headers.Add("Access-Control-Allow-Origin", "*");
            HttpContext.Response.Headers.Add("Access-Control-Allow-Methods", "GET, POST, OPTIONS");

            // The helper resolves the client IP from the request context, and the IP is stored
            // along with the comment.
            var ip = HttpRequestHelper.GetClientIp(ControllerContext.HttpContext);

            _eventService.PostComment(id, userName, comment, ip);

            return new EmptyResult();
        }
    }
}

/*
 * Exposes the clock values that the election logic uses as JSON, so they can be checked against
 * the server's own clock. Index returns the converted current time from TimeHelper, the raw server
 * time, and the election-day start, polls-closed and external-content-disable times. Each DateTime
 * in TestTime has a companion string formatted with the "F" pattern.
 */
using EVVEVAN.FV2016.Service.Helpers;
using System;
using System.Web.Mvc;

namespace EVVEVAN.FV2016.Web.Controllers
{
    public class TestTimeController : Controller
    {
        public ActionResult Index()
        {
            // PollsClosed is the time the polling stations close; ElectionClosed is the
            // external-content disable time.
            var returnModel = new TestTime
                {
                    ConvertedNow = TimeHelper.Now(),
                    ServerNow = DateTime.Now,
                    ElectionDay = TimeHelper.ElectionDayStart,
                    PollsClosed = TimeHelper.PollStationsClosedTime,
                    ElectionClosed = TimeHelper.ExternalElectionContentDisableTime
            };

            // MVC's Json result writes DateTime values in its /Date(milliseconds)/ form, and the
            // Formatted properties put readable text next to them.
            return Json(returnModel, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// The Formatted properties are read-only and computed from their DateTime on each read, so
        /// both forms are serialized.
        /// </summary>
        public class TestTime
        {
            public DateTime ConvertedNow { get; set; }
            public string ConvertedNowFormatted
            {
                get
                {
                    // "F" is the current culture's full date and long time pattern, so this text
                    // depends on the server's culture settings.
                    return ConvertedNow.ToString("F");
                }
            }
            public DateTime ServerNow { get; set; }
            public string ServerNowFormatted
            {
                get
                {
                    return ServerNow.ToString("F");
                }
            }

            public DateTime ElectionDay { get; set; }
            public string ElectionDayFormatted
            {
                get
                {
                    return ElectionDay.ToString("F");
                }
            }
            public DateTime PollsClosed { get; set; }
            public string PollsClosedFormatted
            {
                get
                {
                    return PollsClosed.ToString("F");
                }
            }
            public DateTime ElectionClosed { get; set; }
            public string ElectionClosedFormatted
            {
                get
                {
                    return ElectionClosed.ToString("F");
                }
            }
            public TimeSpan TimeUntilElectionDay { get; set; }
        }
    }
}

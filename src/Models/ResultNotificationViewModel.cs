/*
 * Lists greater constituencies for a result notification page; unlike AllConstituenciesViewModel,
 * the constructor leaves the list null, so callers must assign it.
 */
using System.Collections.Generic;
using EVVEVAN.FV2016.Web.Models.Constituency;
using EVVEVAN.Web.UI.Model;

namespace EVVEVAN.FV2016.Web.Models
{
    using EVVEVAN.FV2016.Service.Helpers;

    public class ResultNotificationViewModel : FvViewBase
    {
        public ResultNotificationViewModel()
        {
        }

        public List<GreaterConstituency> GreaterConstituencies { get; set; }
    }
}

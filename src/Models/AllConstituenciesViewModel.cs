/*
 * Carries the list of greater constituencies for a page that shows them all, on top of the shared
 * article lists from FvViewBase.
 */
namespace EVVEVAN.FV2016.Web.Models
{
    using System.Collections.Generic;

    using EVVEVAN.FV2016.Web.Models.Constituency;
    using EVVEVAN.FV2016.Service.Helpers;

    public class AllConstituenciesViewModel : FvViewBase
    {
        public AllConstituenciesViewModel()
        {
            // Starts empty so a view can loop over it before any data is added.
            GreaterConstituencies = new List<GreaterConstituency>();
        }

        public List<GreaterConstituency> GreaterConstituencies { get; set; }
    }
}

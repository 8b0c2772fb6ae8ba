/*
 * Wraps a SlideShowViewModel on top of the shared FvViewBase data; the constructor leaves it null,
 * so callers must set it.
 */
using EVVEVAN.FV2016.Web.Models.Candidate;
using EVVEVAN.Web.UI.Model;

namespace EVVEVAN.FV2016.Web.Models
{
    using EVVEVAN.AcCommonUI.Models;
    using EVVEVAN.FV2016.Service.Helpers;

    public class FvSlideShowViewModel : FvViewBase
    {
        public FvSlideShowViewModel()
        {
        }

        public SlideShowViewModel SlideShowViewModel { get; set; }
    }
}

/*
 * Adds a poster and its upload URL to the shared FvViewBase data; both stay null after
 * construction.
 */
using EVVEVAN.Web.UI.Model;

namespace EVVEVAN.FV2016.Web.Models
{
    using EVVEVAN.FV2016.Service.Helpers;

    public class PosterViewModel : FvViewBase
    {
        public Poster Poster { get; set; }
        public string PosterUploadUrl { get; set; }

        public PosterViewModel()
        {
        }
    }
}

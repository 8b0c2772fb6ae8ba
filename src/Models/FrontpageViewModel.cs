/*
 * Adds four article lists, for front page bands and a slide show, to the shared FvViewBase data;
 * the constructor fills each with an empty ArticleList so views never meet null there.
 */
using EVVEVAN.Web.UI.Model;

namespace EVVEVAN.FV2016.Web.Models
{
    using EVVEVAN.FV2016.Service.Helpers;

    public class FrontpageViewModel : FvViewBase
    {
        public FrontpageViewModel()
        {
            MediaBands = new ArticleList();
            PsdbBand = new ArticleList();
            SlideShow = new ArticleList();
            Focusbands = new ArticleList();
        }

        public ArticleList MediaBands { get; set; }
        public ArticleList PsdbBand { get; set; }
        public ArticleList SlideShow { get; set; }
        public ArticleList Focusbands { get; set; }
    }
}

/*
 * Extends the article page model with a LivePageViewModel, which the constructor creates so it is
 * never null on a fresh model.
 */
using EVVEVAN.AcCommonUI.Models.LivePage;
using EVVEVAN.Web.UI.Model;
using EVVEVAN.FV2016.Service.Helpers;

namespace EVVEVAN.FV2016.Web.Models
{
    public class LivePageView : ArticleView
    {
        public LivePageView()
        {
            LivePageViewModel = new LivePageViewModel();
        }

        public LivePageViewModel LivePageViewModel { get; set; }
    }
}

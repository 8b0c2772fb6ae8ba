/*
 * Extends the article page model with two related video article lists, each started as an empty
 * ArticleList so a view can render them without null checks.
 */
namespace EVVEVAN.FV2016.Web.Models
{
    using EVVEVAN.Web.UI.Model;

    public class VideoArticleViewModel : ArticleView
    {
        public VideoArticleViewModel()
        {
            RelatedVideoArticleList1 = new ArticleList();
            RelatedVideoArticleList2 = new ArticleList();
        }

        public ArticleList RelatedVideoArticleList1 { get; set; }
        public ArticleList RelatedVideoArticleList2 { get; set; }
    }
}

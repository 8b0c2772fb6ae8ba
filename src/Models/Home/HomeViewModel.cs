/*
 * Home page model holding three article lists: the result page, the news archive and the latest
 * news.
 */
using EVVEVAN.Web.UI.Model;

namespace EVVEVAN.FV2016.Web.Models.Home
{
    public class HomeViewModel
    {
        public ArticleList ResultPage { get; set; }
        public ArticleList NewsArchive { get; set; }

        /// <summary>
        /// The latest news.
        /// </summary>
        public ArticleList NotingNew { get; set; }
    }
}

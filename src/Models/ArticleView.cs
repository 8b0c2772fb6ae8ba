/*
 * Base view model for article pages: it adds article content and constituency lists to FvViewBase,
 * and LivePageView and VideoArticleViewModel extend it further.
 */
namespace EVVEVAN.FV2016.Web.Models
{
    using System.Collections.Generic;

    using EVVEVAN.FV2016.Web.Models.Candidate;
    using EVVEVAN.FV2016.Web.Models.Constituency;
    using EVVEVAN.Web.UI.Model;
    using EVVEVAN.Web.UI.Model.ArticleComponents;
    using EVVEVAN.FV2016.Service.Helpers;

    public class ArticleView : FvViewBase
    {
        /// <summary>
        /// Only the four list members get instances here; SpecialContent, StaticFactBox, ProfileUrl
        /// and Page stay null until a caller sets them, so views must check those.
        /// </summary>
        public ArticleView()
        {
            LatestFromAnalytic = new ArticleList();
            FactBoxRelatedContent = new ArticleListExtension();
            CandidatesInArticle = new CandidateArticleList();
            GreaterConstituencies = new List<GreaterConstituency>();
        }

        public SpecialContent SpecialContent { get; set; }

        public FactBox StaticFactBox { get; set; }

        public string ProfileUrl { get; set; }

        public List<GreaterConstituency> GreaterConstituencies { get; set; }

        public string Page { get; set; }

        public ArticleList LatestFromAnalytic { get; set; }
        public ArticleListExtension FactBoxRelatedContent { get; set; }
        public CandidateArticleList CandidatesInArticle { get; set; }
    }
}

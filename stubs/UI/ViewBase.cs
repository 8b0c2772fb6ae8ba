// Stand-in for the maker's page and list UI models (EVVEVAN.Web.UI.Model): what a page view is
// built from.
using System;
using System.Collections.Generic;
using System.Linq;
using EVVEVAN.Web.UI.Model.ArticleComponents;
using EVVEVAN.Web.UI.Model.Navigation;

namespace EVVEVAN.Web.UI.Model
{
    public class ViewBase
    {
        public string PostingGuid { get; set; }
        public string PageTitle { get; set; }
        public string Title { get; set; }
        public string CanonicalLink { get; set; }
        public string Urn { get; set; }
        public bool IsFrontPage { get; set; }
        public bool IsResponsive { get; set; }
        public string SiteName { get; set; }
        public string OverwrittenTitleSiteName { get; set; }
        public string SiteRootRelativeUrl { get; set; }
        public string NavigationUrl { get; set; }
        public string Navigation { get; set; }
        public bool Visibility { get; set; }
        public bool Published { get; set; }
        public List<NavigationBarItemModel> NavigationBarItems { get; set; }
        public Article Article { get; set; } = new Article();
    }

    /// <summary>
    /// The article of a page: its headline and body components.
    /// </summary>
    public class Article
    {
        public string Headline { get; set; }
        public List<ArticleComponentBase> ArticleBodyComponents { get; set; } = new List<ArticleComponentBase>();
        public bool isBackdrop { get; set; }
    }

    public class ArticleList
    {
        public string Headline { get; set; }
        public IEnumerable<ArticleListItem> Items { get; set; } = Enumerable.Empty<ArticleListItem>();
    }

    public class ArticleListExtension : ArticleList
    {
    }

    public class ArticleListItem
    {
        public string PostingGuid { get; set; }
        public string Headline { get; set; }
        public string Url { get; set; }
        public ImageInfo WideAspectImage { get; set; }
        public DateTime? Published { get; set; }
        public DateTime? BroadcastTime { get; set; }
        public List<MediaLink> MediaLinks { get; set; }
    }

    public class ImageInfo
    {
        public string ImageUrl { get; set; }
    }

    public class Link
    {
        public string LinkText { get; set; }
        public string AltText { get; set; }
        public string Url { get; set; }
    }

    public class MediaLink
    {
        public string Url { get; set; }
    }
}

namespace EVVEVAN.Web.UI.Model.ArticleComponents
{
    public abstract class ArticleComponentBase
    {
    }

    public class FactBox : ArticleComponentBase
    {
    }
}

namespace EVVEVAN.Web.UI.Model.Navigation
{
    public class NavigationBarItemModel
    {
        public string DisplayName { get; set; }
        public string Path { get; set; }
    }
}

namespace EVVEVAN.Web.UI.ViewConfig
{
    public class ItemViewConf
    {
        public int HeadingSize { get; set; }
        public bool ShowImage { get; set; }
        public int ImageSpan { get; set; }
        public bool ShowText { get; set; }
        public string Target { get; set; }
        public string LinkRelationship { get; set; }
    }

    public class ImageWrapViewConf
    {
    }

    public class ListViewConf
    {
    }
}

// Stand-in for the maker's content framework (EVVEVAN.WCMS.*): loading articles from the content
// system, the site's sections, binding an ArticleWrapper action parameter, linkifiers, and the
// extension methods the site calls on content and URL helpers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using DRCMSRedesign.Contracts;
using EVVEVAN.Common.RESTClient;
using EVVEVAN.WCMS.Web.Mvc.IO.Contract;

namespace EVVEVAN.WCMS.Web.Mvc.IO.Contract
{
    public interface IArticleWrapperService
    {
        ArticleWrapper GetArticleWrapper(string url);
    }

    /// <summary>
    /// Partial article loading; nothing in the site calls a member of it.
    /// </summary>
    public interface IPartialArticleWrapperService
    {
    }
}

namespace EVVEVAN.WCMS.Web.Mvc.IO
{
    /// <summary>
    /// Loads an article as JSON from the content system.
    /// </summary>
    public class ArticleWrapperService : IArticleWrapperService
    {
        private readonly IRESTClient _restClient;

        public ArticleWrapperService(IRESTClient restClient)
        {
            _restClient = restClient;
        }

        public ArticleWrapper GetArticleWrapper(string url)
        {
            return _restClient.Get<ArticleWrapper>(url, null, null, true);
        }
    }

    public class PartialArticleWrapperService : IPartialArticleWrapperService
    {
    }
}

namespace EVVEVAN.WCMS.Web.Mvc
{
    /// <summary>
    /// The content paths this site serves: a path belongs to a section when it is the section's
    /// path or lies below it.
    /// </summary>
    public class MetaSectionCollection
    {
        private readonly List<string> _sections = new List<string>();

        public void RegisterSection(string path)
        {
            _sections.Add(path.TrimEnd('/'));
        }

        public bool Contains(string path)
        {
            return path != null && _sections.Any(s => path.Equals(s, StringComparison.OrdinalIgnoreCase)
                                                      || path.StartsWith(s + "/", StringComparison.OrdinalIgnoreCase));
        }
    }

    /// <summary>
    /// Binds an ArticleWrapper action parameter to the article at ?path= in the content system (404
    /// outside the registered sections or when the content system has no such article), then runs
    /// the registered post-processors on it.
    /// </summary>
    public class ArticleWrapperModelBinder : IModelBinder
    {
        private readonly MetaSectionCollection _sections;
        private readonly IArticleWrapperService _articleWrapperService;
        private readonly string _contentBaseUrl;

        public ArticleWrapperModelBinder(MetaSectionCollection sections, IArticleWrapperService articleWrapperService, string contentBaseUrl)
        {
            _sections = sections;
            _articleWrapperService = articleWrapperService;
            _contentBaseUrl = contentBaseUrl;
            PostProcessors = new List<Action<RequestContext, ArticleWrapper>>();
        }

        public List<Action<RequestContext, ArticleWrapper>> PostProcessors { get; private set; }

        public object BindModel(ControllerContext controllerContext, ModelBindingContext bindingContext)
        {
            var path = controllerContext.HttpContext.Request.QueryString["path"];
            if (!_sections.Contains(path)) throw new HttpException(404, "No content section holds " + path);

            ArticleWrapper articleWrapper;
            try
            {
                articleWrapper = _articleWrapperService.GetArticleWrapper(_contentBaseUrl.TrimEnd('/') + path + "?getdata=json");
            }
            catch (RESTClientException exception) when (exception.StatusCode == HttpStatusCode.NotFound)
            {
                throw new HttpException(404, "The content system has no article at " + path, exception);
            }

            foreach (var postProcessor in PostProcessors)
                postProcessor(controllerContext.RequestContext, articleWrapper);
            return articleWrapper;
        }
    }
}

namespace EVVEVAN.WCMS.Web.Mvc.Linkifier
{
    /// <summary>
    /// Renders the link [text](type:id) of the type it is registered for.
    /// </summary>
    public interface ILinkifier
    {
        string Type { get; }
        string Linkify(string text, string id);
    }

    /// <summary>
    /// Turns the links [text](type:id) in a text into HTML through the linkifier registered for
    /// their type; the rest of the text is HTML-encoded, and a link of an unknown type stays text.
    /// </summary>
    public class LinkifierCollection
    {
        private static readonly Regex LinkPattern = new Regex(@"\[(?<text>[^\]]*)\]\((?<type>[^:)]*):(?<id>[^)]*)\)");
        private readonly Dictionary<string, ILinkifier> _linkifiers = new Dictionary<string, ILinkifier>(StringComparer.OrdinalIgnoreCase);

        public static LinkifierCollection Linkifiers { get; } = new LinkifierCollection();

        public void RegisterLinkifier<T>() where T : ILinkifier, new()
        {
            var linkifier = new T();
            _linkifiers[linkifier.Type] = linkifier;
        }

        public string Linkify(string text)
        {
            var html = new StringBuilder();
            var position = 0;
            foreach (Match match in LinkPattern.Matches(text ?? string.Empty))
            {
                html.Append(HttpUtility.HtmlEncode(text.Substring(position, match.Index - position)));
                ILinkifier linkifier;
                html.Append(_linkifiers.TryGetValue(match.Groups["type"].Value, out linkifier)
                    ? linkifier.Linkify(match.Groups["text"].Value, match.Groups["id"].Value)
                    : HttpUtility.HtmlEncode(match.Value));
                position = match.Index + match.Length;
            }
            return html.Append(HttpUtility.HtmlEncode((text ?? string.Empty).Substring(position))).ToString();
        }
    }
}

namespace EVVEVAN.WCMS.Web.UIBindings.Extensions
{
    public static class ContentExtensions
    {
        /// <summary>
        /// The agent of that name, or null.
        /// </summary>
        public static Agent GetAgent(this IEnumerable<Agent> agents, string name)
        {
            return agents.FirstOrDefault(a => a.Name == name);
        }

        /// <summary>
        /// A copy of the agent with at most count postings.
        /// </summary>
        public static Agent Limit(this Agent agent, int count)
        {
            if (agent == null) return null;
            return new Agent
            {
                AgentGuid = agent.AgentGuid,
                Headline = agent.Headline,
                Name = agent.Name,
                PriorityListGuid = agent.PriorityListGuid,
                Postings = agent.Postings.Take(count).ToList()
            };
        }

        /// <summary>
        /// The URL of an action through the site's routes.
        /// </summary>
        public static string ActionRemapped(this UrlHelper url, string actionName, string controllerName, object routeValues = null)
        {
            return url.Action(actionName, controllerName, routeValues);
        }
    }
}

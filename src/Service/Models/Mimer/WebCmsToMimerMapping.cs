using System;
using System.Collections.Generic;

namespace EVVEVAN.FV2016.Service.Models.Mimer
{
    /// <summary>
    /// The site paths and the content system postings that hold their articles.
    /// </summary>
    public static class WebCmsToMimerMappingCollection
    {
        private static readonly Dictionary<string, WebCmsToMimerMapping> Mappings = new Dictionary<string, WebCmsToMimerMapping>(StringComparer.OrdinalIgnoreCase);

        public static void RegisterMappings(WebCmsToMimerMapping mapping)
        {
            Mappings[mapping.Path] = mapping;
        }

        /// <summary>
        /// Throws KeyNotFoundException for a path that no mapping registers.
        /// </summary>
        public static WebCmsToMimerMapping GetMapping(string path)
        {
            return Mappings[path];
        }
    }

    /// <summary>
    /// A site path, the posting that holds its article, and the content lists the article carries.
    /// </summary>
    public class WebCmsToMimerMapping
    {
        public WebCmsToMimerMapping(string path, Guid mimerArticleId, Guid creatorId)
        {
            Path = path;
            MimerArticleId = mimerArticleId;
            CreatorId = creatorId;
        }

        public string Path { get; private set; }
        public Guid MimerArticleId { get; private set; }
        public Guid CreatorId { get; private set; }
        public string Title { get; set; }
        public string PostingGuid { get; set; }
        public string SiteUrl { get; set; }
        public List<ListMapping> ListMappings { get; set; }
    }

    /// <summary>
    /// A content list of an article, under the name the site reads it by.
    /// </summary>
    public abstract class ListMapping
    {
        protected ListMapping(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    /// <summary>
    /// The lists merged in the order given.
    /// </summary>
    public class CompoundList : ListMapping
    {
        public CompoundList(string name, List<ListMapping> lists) : base(name)
        {
            Lists = lists;
        }

        public List<ListMapping> Lists { get; private set; }
    }

    public class PriorityList : ListMapping
    {
        public PriorityList(string name, int priorityListId) : base(name)
        {
            PriorityListId = priorityListId;
        }

        public int PriorityListId { get; private set; }
    }

    /// <summary>
    /// The newest postings of a creator, of the given types only when types are given.
    /// </summary>
    public class AgentList : ListMapping
    {
        public AgentList(string name, Guid creatorId, string[] types = null) : base(name)
        {
            CreatorId = creatorId;
            Types = types;
        }

        public Guid CreatorId { get; private set; }
        public string[] Types { get; private set; }
    }
}

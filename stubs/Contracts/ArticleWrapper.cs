// Stand-in for the content system's article contracts (DRCMSRedesign.Contracts): an article as the
// content system sends it in JSON.
using System;
using System.Collections.Generic;
using EVVEVAN.Web.UI.Model.ArticleComponents;

namespace DRCMSRedesign.Contracts
{
    public class ArticleWrapper
    {
        public string Path { get; set; }
        public string PostingGuid { get; set; }
        public string Headline { get; set; }
        public List<ParagraphElement> Body { get; set; } = new List<ParagraphElement>();
        public List<Dictionary<string, string>> MetaTags { get; set; } = new List<Dictionary<string, string>>();
        public List<Agent> Agents { get; set; } = new List<Agent>();
        public List<ImageElement> Images { get; set; } = new List<ImageElement>();
        public SlideshowElement SlideShow { get; set; }
        public SchedulingInformation SchedulingInformation { get; set; }
        public List<ArticleComponentBase> ArticleComponentBases { get; set; } = new List<ArticleComponentBase>();
    }

    /// <summary>
    /// A paragraph of the article body; Text may hold links of the form [text](type:id).
    /// </summary>
    public class ParagraphElement : ArticleComponentBase
    {
        public string Text { get; set; }
    }

    public class ImageElement
    {
        public string Url { get; set; }
    }

    public class SlideshowElement
    {
        public List<Slide> Slides { get; set; } = new List<Slide>();
    }

    public class Slide
    {
        public string Headline { get; set; }
        public string ImageUrl { get; set; }
    }

    public class SchedulingInformation
    {
        public bool Published { get; set; }
        public DateTime? PublishStart { get; set; }
        public DateTime? PublishEnd { get; set; }
    }

    /// <summary>
    /// A named list of postings (an agent or priority list of the content system).
    /// </summary>
    public class Agent
    {
        public Guid AgentGuid { get; set; }
        public string Headline { get; set; }
        public string Name { get; set; }
        public Guid PriorityListGuid { get; set; }
        public List<Posting> Postings { get; set; } = new List<Posting>();
    }

    public class Posting
    {
        public string PostingGuid { get; set; }
        public string Headline { get; set; }
        public string Url { get; set; }
        public int Priority { get; set; }
    }
}

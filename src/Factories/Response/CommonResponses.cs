namespace EVVEVAN.FV2016.Web.Factories.Response.Common
{
    public static class EncodeParameters
    {
        /// <summary>
        /// Shown in place of a value that does not apply.
        /// </summary>
        public const string Dash = "-";
    }

    public class DeadlineResponse
    {
        public DeadlineResponse Deadline { get; set; }
        public string StartTime { get; set; }
        public string EndTime { get; set; }
    }

    public class TaxonomyNewsResponse
    {
        public TaxonomyListResponse[] NewsList { get; set; }
    }

    public class TaxonomyListResponse
    {
        public string Title { get; set; }
        public string Subtitle { get; set; }
        public string Image { get; set; }
    }

    /// <summary>
    /// Declares the nested type Parties, so ElectionCommentResponse can have a property of that name.
    /// </summary>
    public abstract class ElectionCommentResponseBase
    {
        public class Parties
        {
            public string Title { get; set; }
            public string Color { get; set; }
        }
    }

    public class ElectionCommentResponse : ElectionCommentResponseBase
    {
        public string Content { get; set; }
        public string PollStartTime { get; set; }
        public ElectionCommentResponseBase.Parties Parties { get; set; }
    }
}

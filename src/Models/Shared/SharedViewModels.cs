using EVVEVAN.FV2016.Service.Models;

namespace EVVEVAN.FV2016.Web.Models.Shared
{
    /// <summary>
    /// A candidate as a candidate test result shows it.
    /// </summary>
    public class AlgorithmResultViewModel
    {
    }

    /// <summary>
    /// A candidate as the candidate lists send it in JSON.
    /// </summary>
    public class CandidateJsonModel
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string PartyName { get; set; }
        public string PartyLetter { get; set; }
        public string PartyUrlFriendlyLetter { get; set; }
        public bool IsRerun { get; set; }
        public string CandidatePageUrl { get; set; }
        public string ImageUrl { get; set; }
    }

    public class ShortCandidateViewModel
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string FlickrUrl { get; set; }
        public string DRKandidatURL { get; set; }
        public string ImageUrl { get; set; }
    }

    public class AreaResultsViewModel
    {
        /// <summary>
        /// Whether the results are for a greater constituency or a larger area.
        /// </summary>
        public bool IsNationalLevel { get; set; }
    }

    public class MenuViewModel
    {
        public string CandidateTestTitle { get; set; }
        public string ResultTitle { get; set; }
        public string BallotTitle { get; set; }
    }

    public class StreetViewModel
    {
        public string Url { get; set; }
    }

    public class PostCodeViewModel
    {
        public string Url { get; set; }
    }

    public class QuestionViewModel
    {
        public Answer Answer { get; set; }
    }
}

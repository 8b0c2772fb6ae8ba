/*
 * Holds the data for one candidate in a listing: identity, image and page links, party and region
 * labels, and match and vote figures. Members marked with Newtonsoft's JsonIgnore are left out
 * when the item is serialized with Json.NET, so they stay in server code while the rest go into
 * the JSON.
 */
using Newtonsoft.Json;
using System;

namespace EVVEVAN.FV2016.Web.Models.Candidate
{
    public class CandidateListItem
    {
        // Properties
        #region Properties
        public int Id { get; set; }
        public String Name { get; set; }
        public String WinnerTitle { get; set; }
        public String ImageUrl { get; set; }
        public String CandidatePageUrl { get; set; }
        public Boolean IsTopCandidate { get; set; }
        /// <summary>
        /// JsonIgnore keeps this value out of Json.NET output; it can still be read in server code.
        /// </summary>
        [JsonIgnore]
        public int PartyListPriority { get; set; }
        public Boolean IsRerun { get; set; }
        public Boolean IsHeadOfPoliticalRegion { get; set; }
        /// <summary>
        /// Left out of Json.NET output like PartyListPriority and PartyId.
        /// </summary>
        [JsonIgnore]
        public DateTime LastModified { get; set; }
        [JsonIgnore]
        public int PartyId { get; set; }
        public String PartyLetter { get; set; }
        public String PartyName { get; set; }
        public String PoliticalRegionFullName { get; set; }
        public String PoliticalRegionSlug { get; set; }
        public String AnswerString { get; set; }
        /// <summary>
        /// Nullable, so a missing match result can be told apart from a score of zero; Votes09
        /// below works the same way.
        /// </summary>
        public int? MatchResult { get; set; }
        public int? Votes09 { get; set; }
        public Boolean IsElected13 { get; set; }
        public int Votes { get; set; }
        public decimal Share { get; set; }
        public Boolean IsPartyLetterHidden { get; set; }
        #endregion

        // Constructor
        #region Constructor
        public CandidateListItem()
        {

        }
        #endregion
    }
}

using System.Collections.Generic;
using DRCMSRedesign.Contracts;

namespace EVVEVAN.FV2016.Web.Components.Candidate.Model
{
    /// <summary>
    /// An area found by an area search.
    /// </summary>
    public class AreasSearch
    {
        /// <summary>
        /// The constituency the area lies in.
        /// </summary>
        public string Constituency { get; set; }
    }

    /// <summary>
    /// A voting section found by a voting section search.
    /// </summary>
    public class VotingSectionSearch
    {
    }

    /// <summary>
    /// The nominated candidates of the parties, party by party.
    /// </summary>
    public class NationalCandidate
    {
        public List<NationalCandidateComponent.Item> Items { get; set; }
    }

    public class PartyInformation
    {
        public string Name { get; set; }
        public string ShortName { get; set; }
        public string CSSColor { get; set; }
    }

    /// <summary>
    /// A party's votes in one area.
    /// </summary>
    public class PartyLocalVote
    {
        public QuotaTable QuotaTable { get; set; }
        public int ValidVotes { get; set; }
    }

    /// <summary>
    /// The area a vote count is for.
    /// </summary>
    public class QuotaTable
    {
        public string Code { get; set; }
    }

    /// <summary>
    /// A news item selected by taxonomy.
    /// </summary>
    public class TaxonomySelection
    {
        public string Title { get; set; }
        public List<ParagraphElement> Preamble { get; set; }
        public SelectionImage Image { get; set; }
    }

    public class SelectionImage
    {
        public ImageAsset PrimaryAsset { get; set; }
    }

    public class ImageAsset
    {
        public string Uri { get; set; }
    }
}

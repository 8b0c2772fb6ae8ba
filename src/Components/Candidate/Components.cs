using System.Collections.Generic;
using EVVEVAN.DRCMSRedesign.Presentation.Web.Models.Media;
using EVVEVAN.FV2016.Service.Models.Elections;
using EVVEVAN.FV2016.Web.Components.Candidate.Model;
using EVVEVAN.Web.UI.Model.ArticleComponents;

namespace EVVEVAN.FV2016.Web.Components.Candidate
{
    /// <summary>
    /// An article component that holds a list of items.
    /// </summary>
    public abstract class ItemListComponent<TItem> : ArticleComponentBase
    {
        public List<TItem> Items { get; set; } = new List<TItem>();
    }

    public class AreasSearchComponent : ItemListComponent<AreasSearch>
    {
    }

    public class VotingSectionSearchComponent : ItemListComponent<VotingSectionSearch>
    {
    }

    public class MunicipalitiesSearchComponent : ItemListComponent<MunicipalitySearch>
    {
    }

    public class NationalCandidateComponent : ItemListComponent<NationalCandidate>
    {
        /// <summary>
        /// A party with its local votes and its nominated candidates.
        /// </summary>
        public class Item
        {
            public PartyInformation PartyInformation { get; set; }
            public List<PartyLocalVote> PartyLocalVotes { get; set; }

            public List<PartyCandidateWrapper> PartyCandidates { get; set; }
        }
    }

    /// <summary>
    /// A component listing news selected by taxonomy.
    /// </summary>
    public class TaxonomyListComponent : ArticleComponentBase
    {
        public List<TaxonomySelection> Selections { get; set; }
    }
}

/*
 * Extends the shared item view config with display switches for a candidate item. The plain fields
 * have fixed defaults: the subheadline is shown and the party name, area, match bar and votes are
 * hidden, with a Medium party letter. The auto-properties start false.
 */
using EVVEVAN.Web.UI.ViewConfig;

namespace EVVEVAN.FV2016.Web.Models.Candidate.Configs
{
    public class CandidateItemViewConf : ItemViewConf
    {
        // Properties
        #region Properties
        public bool ShowWinners { get; set; }
        public bool IsPersonalVotesAvailable { get; set; }
        public bool ShowPartyName = false;
        public bool ShowArea = false;
        public bool ShowMatchResultBar = false;
        public PartyLetterSize PartyLetterSize = PartyLetterSize.Medium;
        public bool ShowSubheadline = true;
        public bool ShowVotes = false;
        public bool IsPartyLetterHidden { get; set; }
        #endregion
    }
}

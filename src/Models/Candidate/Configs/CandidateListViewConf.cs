/*
 * Extends the shared list view config with switches for a result header and party votes. It
 * creates its own per-item config, so each list starts with the compact row defaults.
 */
using EVVEVAN.Web.UI.ViewConfig;

namespace EVVEVAN.FV2016.Web.Models.Candidate.Configs
{
    public class CandidateListViewConf : ListViewConf
    {
        // Properties
        #region Properties
        public bool ShowResultHeader { get; set; }
        public bool ShowPartyVotes { get; set; }
        #endregion

        // Members
        public CandidateListItemViewConf ItemConfig = new CandidateListItemViewConf();
    }
}

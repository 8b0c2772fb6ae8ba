/*
 * Extends the shared image-wrap view config with party letter and party name fields for a
 * candidate image. The strings start empty rather than null, and the letter size starts at Medium.
 */
using EVVEVAN.Web.UI.ViewConfig;

namespace EVVEVAN.FV2016.Web.Models.Candidate.Configs
{
    public class CandidateImageWrapViewConf : ImageWrapViewConf
    {
        // Properties
        #region Properties
        public bool IsPartyLetterHidden { get; set; }
        public string PartyLetter = string.Empty;
        public string PartyLetterUrlFriendly = string.Empty;
        public string PartyName = string.Empty;

        public PartyLetterSize PartyLetterSize = PartyLetterSize.Medium;
        #endregion
    }
}

/*
 * Presets the inherited item config for a compact list row: the smallest heading, no image or
 * text, and no link target or rel value.
 */
namespace EVVEVAN.FV2016.Web.Models.Candidate.Configs
{
    public class CandidateListItemViewConf : CandidateItemViewConf
    {
        #region Constructor
        /// <summary>
        /// These assignments run after the field initializers in CandidateItemViewConf, so they
        /// replace any base defaults for these members.
        /// </summary>
        public CandidateListItemViewConf()
        {
            HeadingSize = 1;
            ShowImage = false;
            ImageSpan = 1;
            ShowText = false;
            Target = "";
            LinkRelationship = "";
            ShowWinners = false;
            IsPersonalVotesAvailable = false;
        }
        #endregion
    }
}

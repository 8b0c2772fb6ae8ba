/*
 * Holds a headline for a candidate list view; it is separate from the class of the same name in
 * the Configs namespace.
 */
namespace EVVEVAN.FV2016.Web.Models.Candidate
{
    public class CandidateListViewConf
    {
        // Properties
        #region Properties
        public string HeadLine { get; set; }
        #endregion

        // Constructor
        #region Constructor
        public CandidateListViewConf()
        {
        }
        #endregion
    }
}

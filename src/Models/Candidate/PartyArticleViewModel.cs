/*
 * Holds a party's letter and name for an article view. PartyHeadLine has the same type and is null
 * until set.
 */
namespace EVVEVAN.FV2016.Web.Models.Candidate
{
    public class PartyArticleViewModel
    {
        // Properties
        #region Properties
        public string PartyLetter { get; set; }
        public string PartyName { get; set; }
        public PartyArticleViewModel PartyHeadLine { get; set; }
        #endregion

        // Constructor
        #region Constructor
        public PartyArticleViewModel()
        {
        }
        #endregion
    }
}

/*
 * Holds a candidate's Facebook and Twitter links. SocialMediaSites has the same type and is null
 * until set.
 */
namespace EVVEVAN.FV2016.Web.Models.Candidate
{
    public class SocialMediaSitesViewModel
    {
        //Properties
        #region Properties
        public string Name { get; set; }
        public string FacebookUrl { get; set; }
        public string TwitterUrl { get; set; }
        public SocialMediaSitesViewModel SocialMediaSites { get; set; }
        #endregion

        //Constructor
        #region Constructor
        public SocialMediaSitesViewModel()
        {
        }
        #endregion
    }
}

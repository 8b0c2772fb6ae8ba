/*
 * Compact candidate record like NotSoTinyCandidate, but with s where that class has u.
 */
namespace EVVEVAN.FV2016.Web.Models.Candidate
{
    public class TinyCandidate
    {
        // Properties
        #region Properties
        public int id { get; set; }
        public string n { get; set; }
        public string s { get; set; }
        public string img { get; set; }
        public string l { get; set; }
        #endregion
    }
}

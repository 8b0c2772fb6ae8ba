/*
 * Compact candidate record whose short property names become equally short JSON keys when
 * serialized.
 */
namespace EVVEVAN.FV2016.Web.Models.Candidate
{
    public class NotSoTinyCandidate
    {
        // Properties
        #region Properties
        public int id { get; set; }
        public string n { get; set; }
        public string u { get; set; }
        public string img { get; set; }
        public string l { get; set; }
        #endregion
    }
}

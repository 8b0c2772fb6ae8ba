namespace EVVEVAN.FV2016.Web.Models.Results
{
    /// <summary>
    /// Functionality for displaying the "Elected in this area"-area.
    /// Some data is borrowed from PartyResult and "splashed" into this one,
    /// this is done so we only need to iterate the XML once. 
    /// And we can express this region of the output in a logical way.
    /// </summary>
    public class ElectedCandidate
    {
        /// <summary>
        /// Public fields rather than properties, filled directly from the results data. Share is a
        /// decimal, so it is 0 when no votes are set.
        /// </summary>
        public int CandidateID;
        public int AltingetID;
        public string Name;
        public string PartyLetter;
        /// <summary>
        /// Only ~2% with NULL votes. This is basically always populated. 
        /// </summary>
        public decimal Share;
        public string ImageUrl { get; set; }
    }
}

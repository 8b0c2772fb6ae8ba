namespace EVVEVAN.FV2016.Service.Models
{
    /// <summary>
    /// Before election day, election day until the polls close, party results in, and national
    /// results once the count is final.
    /// </summary>
    public enum ElectionState
    {
        Pre,
        Live,
        PartyResults,
        NationalResults
    }
}

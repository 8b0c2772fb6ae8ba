/*
 * Search kinds; Fv15Candidate, the only member, has the implicit value 0.
 */
namespace EVVEVAN.FV2016.Web.Models
{
    public enum SearchType
    {
        Fv15Candidate
    }
}

/*
 * Lists election kinds; FV is the only member and is pinned to 0, so it is also the default value
 * of the enum.
 */
namespace EVVEVAN.FV2016.Web.Models.Candidate
{
    public enum ElectionType
    {
        FV = 0
    }
}

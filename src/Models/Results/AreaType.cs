/*
 * Area levels with explicit values 0 to 5, so stored or sent numbers map to fixed members.
 */
namespace EVVEVAN.FV2016.Web.Models.Results
{
    public enum AreaType
    {
        Ukendt= 0,
        Landet = 1,
        Landsdel = 2,
        Storkreds = 3,
        Kreds = 4,
        Afstemningssted = 5
    }
}

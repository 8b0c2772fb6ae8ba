// Stand-in for the maker's presentation models (EVVEVAN.DRCMSRedesign.Presentation.Web.Models.Media).
namespace EVVEVAN.DRCMSRedesign.Presentation.Web.Models.Media
{
    /// <summary>
    /// A municipality found by a municipality search.
    /// </summary>
    public class MunicipalitySearch
    {
    }
}

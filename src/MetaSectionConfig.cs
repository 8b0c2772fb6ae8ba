/*
 * Registers two URL paths, the election section and its live subpage, as meta sections in the
 * collection the caller supplies.
 */
using EVVEVAN.WCMS.Web.Mvc;

namespace EVVEVAN.FV2016.Web
{
    public static class MetaSectionConfig
    {
        public static void RegisterMetaSections(MetaSectionCollection sections)
        {
            // Mark these url as used for FV2016
            sections.RegisterSection("/nyheder/politik/valg2016");
            sections.RegisterSection("/nyheder/politik/valg2016/live");
        }
    }
}

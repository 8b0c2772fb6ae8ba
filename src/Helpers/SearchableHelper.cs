using EVVEVAN.Web.UI.Model;

namespace EVVEVAN.FV2016.Web.Helpers
{
    public static class SearchableHelper
    {
        /// <summary>
        /// Gives the page this URN unless it has one already.
        /// </summary>
        public static void EnsureUrn(this ViewBase viewBase, string urn)
        {
            if (string.IsNullOrEmpty(viewBase.Urn)) viewBase.Urn = urn;
        }
    }
}

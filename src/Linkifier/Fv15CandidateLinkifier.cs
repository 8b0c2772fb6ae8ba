using System.Web;
using EVVEVAN.FV2016.Web.Mvc;
using EVVEVAN.WCMS.Web.Mvc.Linkifier;

namespace EVVEVAN.FV2016.Web.Linkifier
{
    /// <summary>
    /// Renders the tag [name](fv15candidate:id) that PoliticianLinkProcessor writes as a link to
    /// the candidate's page.
    /// </summary>
    public class Fv15CandidateLinkifier : ILinkifier
    {
        public string Type
        {
            get { return "fv15candidate"; }
        }

        public string Linkify(string text, string id)
        {
            var url = string.Format("/nyheder/politik/valg2016/kandidater/{0}/{1}", UrlHelpers.UrlFriendly(text), id);
            return string.Format("<a href=\"{0}\">{1}</a>", HttpUtility.HtmlAttributeEncode(url), HttpUtility.HtmlEncode(text));
        }
    }
}

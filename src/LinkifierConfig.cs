/*
 * Adds the Fv15CandidateLinkifier type to the linkifier collection that the caller passes in at
 * startup.
 */
using EVVEVAN.FV2016.Web.Linkifier;
using EVVEVAN.WCMS.Web.Mvc.Linkifier;

namespace EVVEVAN.FV2016.Web
{
    public class LinkifierConfig
    {
        public static void RegisterLinkifiers(LinkifierCollection linkifiers)
        {
            linkifiers.RegisterLinkifier<Fv15CandidateLinkifier>();
        }
    }
}

namespace EVVEVAN.FV2016.Service.Models.WebCMS
{
    /// <summary>
    /// A route of the content system to this site; the site needs none of its own so far.
    /// </summary>
    public class WebCmsMapping
    {
    }
}

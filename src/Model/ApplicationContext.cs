using System.Collections.Specialized;

namespace EVVEVAN.FV2016.Web.Model
{
    public interface IApplicationContext
    {
        NameValueCollection GetApplicationSettings();
    }

    public interface IGlobalCustomSettings
    {
        /// <summary>
        /// The id of the election in the API gateway.
        /// </summary>
        string ElectionId { get; set; }
    }
}

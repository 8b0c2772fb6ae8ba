using System;

namespace EVVEVAN.FV2016.Web.Models.Status
{
    /// <summary>
    /// Release status. Version is returned exactly as set and is not checked against the
    /// year.month.number form.
    /// </summary>
    public class Status
    {
        private string _version;

        /// <summary>
        /// gets or sets the version of the release
        /// </summary>
        /// <value>string in the form year.month.number</value>
        public string Version
        {
            get { return _version; }
            set { _version = value; }
        }
    }
}

/*
 * Settings for embedded content: a URL, an iframe flag and a full-width flag.
 */
using System;
using DRCMSRedesign.Contracts;

namespace EVVEVAN.FV2016.Web.Models
{
    public class SpecialContent
    {
        public bool ShowFullWidth { get; set; }
        public string Url { get; set; }
        public bool IsIframe { get; set; }

        /// <summary>
        /// Url starts empty rather than null.
        /// </summary>
        public SpecialContent()
        {
            this.Url = String.Empty;
        }
    }
}

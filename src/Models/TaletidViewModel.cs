/*
 * View model for a list of posts, each with a name, date, image, message, links, source and
 * resource. It also carries a flag for showing no image.
 */
using System;
using System.Collections.Generic;

namespace EVVEVAN.FV2016.Web.Models
{
    public class TaletidViewModel
    {
        public List<TaletidsPost> TaletidsPosts { get; set; }
        public bool NoImage { get; set; }
    }

    public class TaletidsPost
    {
        public string Name { get; set; }
        public DateTime Date { get; set; }
        public string ImgUrl { get; set; }
        public string Message { get; set; }
        public string PostUrl { get; set; }
        public string Source { get; set; }
        public string ProfileUrl { get; set; }
        public string Resource { get; set; }
    }

}

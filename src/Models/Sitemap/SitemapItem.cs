/*
 * Plain holder for one sitemap entry: a name, a URL, and created and modified values. All four are
 * kept as strings, so the code that fills them decides any date format.
 */
using System.Web;

namespace EVVEVAN.FV2016.Web.Models.Sitemap
{
    public class SitemapItem
    {
        private string name;
        private string url;
        private string created;
        private string modified;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string Url
        {
            get { return url; }
            set { url = value; }
        }

        public string Created
        {
            get { return created; }
            set { created = value; }
        }

        public string Modified
        {
            get { return modified; }
            set { modified = value; }
        }
    }
}

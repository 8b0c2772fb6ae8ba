using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace EVVEVAN.FV2016.Web.Mvc
{
    public static class UrlHelpers
    {
        /// <summary>
        /// Request path relative to the application root. With root "/app/" and path "/app/x",
        /// root.Length - 1 = 4 characters are removed, giving "/x".
        /// </summary>
        public static string GetCurrentRelativePath()
        {
            var root = System.Web.VirtualPathUtility.ToAbsolute("~/");
            return HttpContext.Current.Request.Url.AbsolutePath.Remove(0, root.Length - 1);
        }

        /// <summary>
        /// The text as a URL segment: lower case, æ, ø and å spelled ae, oe and aa, runs of other
        /// characters than letters a-z and digits turned into one hyphen. "Søren Ågård" gives
        /// "soeren-aagaard".
        /// </summary>
        public static string UrlFriendly(this string text)
        {
            if (text == null) return null;
            var spelled = new StringBuilder(text.Trim().ToLowerInvariant()).Replace("æ", "ae").Replace("ø", "oe").Replace("å", "aa").ToString();
            return Regex.Replace(spelled, "[^a-z0-9]+", "-").Trim('-');
        }

        /// <summary>
        /// A URL as typed by a candidate, trimmed and with http:// in front when it has no scheme;
        /// empty when blank.
        /// </summary>
        public static string CleanUrl(string url)
        {
            if (string.IsNullOrWhiteSpace(url)) return string.Empty;
            url = url.Trim();
            return Regex.IsMatch(url, "^[a-z][a-z0-9+.-]*://", RegexOptions.IgnoreCase) ? url : "http://" + url;
        }

        /// <summary>
        /// The embed URL of a YouTube video link (youtube.com/watch?v=ID or youtu.be/ID); any other
        /// URL as it is.
        /// </summary>
        public static string YoutubeEmbedify(string url)
        {
            var match = Regex.Match(url ?? string.Empty, @"(?:youtube\.com/watch\?(?:.*&)?v=|youtu\.be/)(?<id>[\w-]+)", RegexOptions.IgnoreCase);
            return match.Success ? "https://www.youtube.com/embed/" + match.Groups["id"].Value : url;
        }

    }

}

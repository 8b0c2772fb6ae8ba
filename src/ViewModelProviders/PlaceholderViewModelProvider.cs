/*
 * Serves candidate data from JSON files on disk, choosing the file by request index and reading it
 * fresh on every call.
 */
using Newtonsoft.Json;
using System.IO;
using System.Web;
using System;

namespace EVVEVAN.FV2016.Web.ViewModelProviders
{
    using Models.Candidate;

    public static class PlaceholderViewModelProvider
    {
        public static CandidateArticleList GetTopBandCandidates(int requestIndex)
        {
            const int maxIndex = 2;
            // Cycles through two pages: for non-negative input the result is 1 or 2, so 0 gives 1,
            // 1 gives 2 and 4 gives 1.
            int index = requestIndex % maxIndex + 1;
            string path = String.Format("/topbandcandidates-page-{0}.json", index);
            return DeserializeViewModelFromPath<CandidateArticleList>(path);
        }

        /// <summary>
        /// Needs a live HttpContext for MapPath, and relativePath must start with a slash because
        /// the format string adds none; a missing or unreadable file throws instead of returning
        /// null.
        /// </summary>
        private static T DeserializeViewModelFromPath<T>(string relativePath)
        {
            var physicalPath = HttpContext.Current.Server.MapPath(String.Format("~/placeholderviewmodelproviderdata{0}", relativePath));
            var content = File.ReadAllText(physicalPath);
            return JsonConvert.DeserializeObject<T>(content);
        }
    }
}

using System.Collections.Concurrent;

namespace EVVEVAN.FV2016.Service.App_Start
{
    public static class AutoMapperInit
    {
        /// <summary>
        /// The party leaders' names by candidate id; their image URLs are relative to the site host.
        /// The candidate service adds them as it reads the candidates.
        /// </summary>
        public static readonly ConcurrentDictionary<int, string> Topcandidates = new ConcurrentDictionary<int, string>();

        /// <summary>
        /// The service layer reads its models straight from its data files and registers no maps of
        /// its own.
        /// </summary>
        public static void Configure()
        {
        }
    }
}

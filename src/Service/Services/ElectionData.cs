using System;
using System.Configuration;
using System.IO;
using Newtonsoft.Json;

namespace EVVEVAN.FV2016.Service.Services
{
    /// <summary>
    /// Reads the election data files from the folder that the appSetting ElectionDataFolder names
    /// (relative to the site). Each call reads the file anew, so callers may change what they get.
    /// </summary>
    internal static class ElectionData
    {
        public static string PathOf(string fileName)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["ElectionDataFolder"], fileName);
        }

        public static T Read<T>(string fileName)
        {
            return JsonConvert.DeserializeObject<T>(File.ReadAllText(PathOf(fileName)));
        }
    }
}

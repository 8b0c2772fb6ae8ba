// Shared by the stand-ins of the maker's services that take an id or slug rather than a URL: they
// read the files under the folder that the appSetting StubsDataFolder names (relative to the site).
using System;
using System.Configuration;
using System.IO;
using Newtonsoft.Json;

namespace EVVEVAN.Stubs
{
    internal static class StubData
    {
        public static T Read<T>(params string[] pathParts)
        {
            var folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["StubsDataFolder"]);
            return JsonConvert.DeserializeObject<T>(File.ReadAllText(Path.Combine(folder, Path.Combine(pathParts))));
        }
    }
}

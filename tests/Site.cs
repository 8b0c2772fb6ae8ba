using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EVVEVAN.FV2016.Tests
{
    /// <summary>
    /// The site that test.sh starts (SITE_URL), and the files of this checkout that it serves.
    /// </summary>
    public static class Site
    {
        private static readonly string Url = (Environment.GetEnvironmentVariable("SITE_URL") ?? "http://127.0.0.1:8080").TrimEnd('/');
        private static readonly HttpClient Client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false }) { Timeout = TimeSpan.FromMinutes(2) };
        public static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", ".."));

        public static Response Get(string path)
        {
            return Send(new HttpRequestMessage(HttpMethod.Get, Url + path));
        }

        public static Response Send(HttpRequestMessage request)
        {
            using (var response = Client.SendAsync(request).Result)
            {
                return new Response(response.StatusCode, response.Content.ReadAsStringAsync().Result, response);
            }
        }

        /// <summary>
        /// Runs the test with an appSetting of src/Web.config changed (the site restarts with it)
        /// and puts the file back after.
        /// </summary>
        public static void WithSetting(string key, string value, Action test)
        {
            var pattern = "(<add key=\"" + Regex.Escape(key) + "\" value=\")[^\"]*\"";
            WithFile("src/Web.config", text => Regex.Replace(text, pattern, "${1}" + value + "\""), test);
        }

        /// <summary>
        /// Runs the test with a file of the checkout changed and puts it back after, waiting for the
        /// site to answer again.
        /// </summary>
        public static void WithFile(string relativePath, Func<string, string> change, Action test)
        {
            var path = Path.Combine(Root, relativePath);
            var original = File.ReadAllText(path);
            try
            {
                Replace(path, change(original));
                test();
            }
            finally
            {
                Replace(path, original);
                Eventually(() => Get("/services/status/index").Status == HttpStatusCode.OK);
            }
        }

        /// <summary>
        /// Waits until the condition holds, as the site restarts after a change of its files; fails
        /// after a minute.
        /// </summary>
        public static void Eventually(Func<bool> condition)
        {
            var deadline = DateTime.Now.AddMinutes(1);
            while (!condition())
            {
                Assert.True(DateTime.Now < deadline, "the site did not answer as expected within a minute");
                Thread.Sleep(500);
            }
        }

        /// <summary>
        /// Writes the file and gives the site the moment it takes to see the change and restart.
        /// </summary>
        private static void Replace(string path, string text)
        {
            File.WriteAllText(path, text);
            Thread.Sleep(3000);
        }
    }

    public class Response
    {
        public Response(HttpStatusCode status, string body, HttpResponseMessage message)
        {
            Status = status;
            Body = body;
            Location = message.Headers.Location == null ? null : message.Headers.Location.ToString();
            Message = message;
        }

        public HttpStatusCode Status { get; private set; }
        public string Body { get; private set; }

        /// <summary>
        /// The body with HTML entities decoded.
        /// </summary>
        public string Text
        {
            get { return WebUtility.HtmlDecode(Body); }
        }
        public string Location { get; private set; }
        public HttpResponseMessage Message { get; private set; }
    }
}

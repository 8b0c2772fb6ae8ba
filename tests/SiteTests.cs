/*
 * Checks the running site over HTTP through Site's helpers: the status version format, that the
 * public prefix mirrors the root pages, the disabled switch and posting a live Q&A comment. All
 * tests share one site and its files, and the assembly runs them one at a time. SiteDisabled edits
 * Web.config through Site.WithSetting, which restores the file and waits for the status page to
 * answer 200 again before the next test. The top-band test instead calls the provider inside this
 * process under a hand-built HTTP context.
 */
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Hosting;
using EVVEVAN.FV2016.Web.ViewModelProviders;
using Newtonsoft.Json.Linq;
using Xunit;

namespace EVVEVAN.FV2016.Tests
{
    /// <summary>
    /// Status, site disabled, live Q&A comment and placeholder top band; the public prefix.
    /// </summary>
    public class SiteTests
    {
        [Fact]
        public void StatusGivesTheFileAndProductVersion()
        {
            var version = (string)JObject.Parse(Site.Get("/services/status/index").Body)["Version"];

            Assert.Matches(@"^\d+\.\d+\.\d+\.\d+ \(\d+\.\d+\.\d+.*\)$", version);
        }

        [Fact]
        public void PublicPrefixGivesThePagesOfTheRoot()
        {
            var front = Site.Get("/nyheder/politik/valg2016");
            var candidate = Site.Get("/nyheder/politik/valg2016/kandidater/mette-hansen/101");

            Assert.Contains("<h1>Valg 2016: Følg valget her</h1>", front.Text);
            // Whole bodies are compared, so any difference in markup between the prefixed and root
            // pages fails the test.
            Assert.Equal(Site.Get("/").Body, front.Body);
            Assert.Equal(Site.Get("/kandidater/mette-hansen/101").Body, candidate.Body);
        }

        [Fact]
        public void SiteDisabledAnswersEveryUrlWith404()
        {
            Site.WithSetting("SiteDisabled", "true", () =>
            {
                // The site restarts after the Web.config edit, so this waits until the status page
                // itself gives 404 before checking other pages.
                Site.Eventually(() => Site.Get("/services/status/index").Status == HttpStatusCode.NotFound);
                Assert.Equal(HttpStatusCode.NotFound, Site.Get("/").Status);
                Assert.Equal(HttpStatusCode.NotFound, Site.Get("/kandidat-testen").Status);
            });
        }

        [Fact]
        public void LivePageCommentReachesTheEventServiceWithTheClientIp()
        {
            // The GUID makes the comment unique, so the Single below finds this run's line among
            // any lines left in the log by earlier runs.
            var comment = "hej-" + System.Guid.NewGuid().ToString("N");
            var response = Site.Send(new HttpRequestMessage(HttpMethod.Post, (System.Environment.GetEnvironmentVariable("SITE_URL") ?? "http://127.0.0.1:8080") + "/livepageqacomment/5/anne/" + comment));

            Assert.Equal(HttpStatusCode.OK, response.Status);
            Assert.Equal("", response.Body);
            Assert.Equal("*", response.Message.Headers.GetValues("Access-Control-Allow-Origin").Single());
            Assert.Equal("GET, POST, OPTIONS", response.Message.Headers.GetValues("Access-Control-Allow-Methods").Single());
            // Each log line is parsed as one JSON object.
            var kept = File.ReadAllLines(Path.Combine(Site.Root, "src/App_Data/livepage-comments.log")).Select(JObject.Parse).Single(c => (string)c["Comment"] == comment);
            Assert.Equal(5, (int)kept["EventId"]);
            Assert.Equal("anne", (string)kept["UserName"]);
            Assert.Equal("127.0.0.1", (string)kept["ClientIp"]);
        }

        [Fact]
        public void PlaceholderTopBandAlternatesBetweenItsTwoPages()
        {
            // As the host sets them for the site.
            var siteFolder = Path.Combine(Site.Root, "src") + Path.DirectorySeparatorChar;
            System.AppDomain.CurrentDomain.SetData(".appVPath", "/");
            System.AppDomain.CurrentDomain.SetData(".appPath", siteFolder);
            // The provider then runs in this test process, not in the site, under a request
            // context rooted at the src folder.
            HttpContext.Current = new HttpContext(new SimpleWorkerRequest("index", "", new StringWriter()));

            Assert.Equal("Mette Hansen", PlaceholderViewModelProvider.GetTopBandCandidates(0).Items.Single().CandidateName);
            Assert.Equal("Venstre", PlaceholderViewModelProvider.GetTopBandCandidates(5).PartyName);
        }
    }
}

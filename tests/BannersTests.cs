/*
 * Checks the election banner endpoints over HTTP. Each test fetches a route with Site.Get, parses
 * the JSON or reads the page text, and compares it with fixed expected data. The jumpTo query
 * selects the election state a banner renders, so the state tests need no setting changes. Tests
 * that do change a setting run inside Site.WithSetting: they hand one condition to Site.Eventually
 * and assert directly only after it passes.
 */
using System;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;
using Xunit;

namespace EVVEVAN.FV2016.Tests
{
    /// <summary>
    /// Banners, result data, live data and time.
    /// </summary>
    public class BannersTests
    {
        [Fact]
        public void TopBannerJsonHoldsTheVideoTheScribbleAndTheCandidates()
        {
            // The JSON combines three parts in one object: the video block, the scribble with a
            // numeric Id, and Candidates. Candidates is an array of candidate lists, and the first
            // list holds eight entries whose s field carries a slug-style value.
            var banner = JObject.Parse(Site.Get("/services/externalmodules/topbannerjson").Body);

            Assert.Equal("dr1", (string)banner["Video"]["SelectedStreamingChannel"]);
            Assert.Equal(819424, (int)banner["Scribble"]["Id"]);
            Assert.Equal(8, banner["Candidates"][0].Count());
            Assert.Equal("mette-hansen", (string)banner["Candidates"][0][0]["s"]);
        }

        [Fact]
        public void BannerCandidatesAreThePartyLeadersByLetterThenTheOthers()
        {
            var lists = JArray.Parse(Site.Get("/bannercandidates").Body);

            // The eight letters put Ø before Å, which matches Danish alphabetical order. An
            // ordinal sort would place Å (U+00C5) ahead of Ø (U+00D8), so a change of comparer
            // shows up here.
            Assert.Equal(new[] { "A", "B", "C", "F", "O", "V", "Ø", "Å" }, lists[0].Select(c => (string)c["l"]));
            // The second list holds the remaining candidates, expected in ascending id order from
            // 109 to 113.
            Assert.Equal(new[] { 109, 110, 111, 112, 113 }, lists[1].Select(c => (int)c["id"]));
        }

        [Fact]
        public void ScribbleDataGivesAtMostLimitPosts()
        {
            // limit=2 yields the first two of three posts, and the second post's Content is an
            // image URL, so content is not only text. Without limit all three come back, and
            // limit=0 gives an empty array rather than being ignored.
            var posts = JArray.Parse(Site.Get("/services/externalmodules/getfv15scribbledata?limit=2").Body);

            Assert.Equal(new[] { "Valgstederne er åbnet.", "http://127.0.0.1:8081/images/valgsted.jpg" }, posts.Select(p => (string)p["Content"]));
            Assert.Equal(3, JArray.Parse(Site.Get("/services/externalmodules/getfv15scribbledata").Body).Count);
            Assert.Empty(JArray.Parse(Site.Get("/services/externalmodules/getfv15scribbledata?limit=0").Body));
        }

        [Fact]
        public void LivePageConfigurationComesFromTheLivePageService()
        {
            var configuration = JObject.Parse(Site.Get("/services/externalmodules/livepageconfiguration").Body);

            Assert.Equal("e34b21ad-4f72-46f3-8704-1ecd9d070ea3", (string)configuration["Id"]);
            Assert.Equal("Valget minut for minut", (string)configuration["Title"]);
            Assert.Equal("http://127.0.0.1:8081/images/live.jpg", (string)configuration["SocialImages"][0]["ImageUrl"]);
        }

        [Fact]
        public void TimeStampGivesTheServerAndUtcTimeInMilliseconds()
        {
            var stamp = JObject.Parse(Site.Get("/services/externalmodules/timestamp").Body);
            // Milliseconds since the Unix epoch by the test machine's clock. The server's value
            // must fall within 60000 ms, one minute, either side of it.
            var now = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds;

            Assert.InRange((long)stamp["utcTime"], now - 60000, now + 60000);
            // A remainder of zero modulo 1000 means the value is whole seconds. For example,
            // 1000000 passes and 1000123 fails.
            Assert.Equal(0, (long)stamp["utcTime"] % 1000);
        }

        [Fact]
        public void TestTimeGivesTheElectionTimes()
        {
            // The expected strings use Danish month names and a 24-hour clock, so they depend on
            // the server formatting with Danish culture.
            var time = JObject.Parse(Site.Get("/testtime").Body);

            Assert.Equal("18. juni 2015 00:00:00", (string)time["ElectionDayFormatted"]);
            Assert.Equal("18. juni 2015 20:00:00", (string)time["PollsClosedFormatted"]);
            Assert.Equal("20. juni 2015 09:00:00", (string)time["ElectionClosedFormatted"]);
        }

        [Fact]
        public void ExternalBannerDisabledTurnsTheBannersInto404()
        {
            Site.WithSetting("ExternalBannerDisabled", "true", () =>
            {
                // The 404 on bannercandidates is the condition waited on. After it, every listed
                // banner route must answer 404 while timestamp still answers 200, so the switch
                // leaves the timestamp endpoint out.
                Site.Eventually(() => Site.Get("/bannercandidates").Status == HttpStatusCode.NotFound);
                foreach (var url in new[] { "banner", "bannerhtml", "topbandcandidates", "topbannerjson", "getfv15scribbledata" })
                    Assert.Equal(HttpStatusCode.NotFound, Site.Get("/services/externalmodules/" + url).Status);
                Assert.Equal(HttpStatusCode.OK, Site.Get("/services/externalmodules/timestamp").Status);
            });
        }

        [Fact]
        public void BannerOnElectionDayShowsTheStreamThePreElectionPostAndTenCandidates()
        {
            var banner = Site.Get("/services/externalmodules/banner?jumpTo=electionday").Text;

            Assert.Contains("<p class=\"election-state\">Live</p>", banner);
            Assert.Contains("Stream: //stream-capture.example/dr1.jpg", banner);
            Assert.Contains("<p class=\"scribble\">I morgen går Danmark til valg.</p>", banner);
            // Cuts out the text between the first <ul class="candidates"> and the next </ul> and
            // counts <li> in it. If the list is missing, indexing [1] throws instead of failing
            // the assertion. Ten items are expected here, against the eight leaders in the JSON
            // list.
            Assert.Equal(10, Regex.Matches(banner.Split(new[] { "<ul class=\"candidates\">" }, StringSplitOptions.None)[1].Split(new[] { "</ul>" }, StringSplitOptions.None)[0], "<li>").Count);
        }

        [Fact]
        public void BannerWhenResultsComeInShowsTheNationalPartyResults()
        {
            // On the bannermobile route, RESULTSIN renders only the national party results. It
            // shows no greater-constituency heading and none of the block markup that the closed
            // state adds.
            var banner = Site.Get("/services/externalmodules/bannermobile?jumpTo=RESULTSIN").Text;

            Assert.Contains("<p class=\"election-state\">PartyResults</p>", banner);
            Assert.Contains("<h2 class=\"area\">Hele landet</h2>", banner);
            Assert.DoesNotContain("Fyns Storkreds", banner);
            Assert.DoesNotContain("block-red", banner);
        }

        [Fact]
        public void BannerAfterTheElectionShowsEachAreasRedAndBlueBlocks()
        {
            var banner = Site.Get("/services/externalmodules/banner?jumpTo=ELECTIONCLOSED").Text;

            Assert.Contains("<p class=\"election-state\">NationalResults</p>", banner);
            // Two red-bloc lists and one blue-bloc list are matched by their text. Counting the
            // substring block-red over the whole page must give 3, so one more red list appears
            // beyond the two matched here.
            Assert.Contains("<li class=\"block-red\">F B Å Ø A</li>", banner);
            Assert.Contains("<li class=\"block-blue\">O V C</li>", banner);
            Assert.Contains("<li class=\"block-red\">Ø A</li>", banner);
            Assert.Equal(3, Regex.Matches(banner, "block-red").Count);
        }

        [Fact]
        public void BannerHtmlUsesTheElectionTimesAndShowsTheStreamWithTheNationalResults()
        {
            // bannerhtml follows the same jumpTo states as banner: NationalResults when closed and
            // PartyResults when results are in. It keeps the stream line in the closed state.
            var banner = Site.Get("/services/externalmodules/bannerhtml?jumpTo=ELECTIONCLOSED").Text;

            Assert.Contains("<p class=\"election-state\">NationalResults</p>", banner);
            Assert.Contains("Stream: //stream-capture.example/dr1.jpg", banner);
            Assert.Contains("<p class=\"election-state\">PartyResults</p>", Site.Get("/services/externalmodules/bannerhtml?jumpTo=RESULTSIN").Text);
        }

        [Fact]
        public void BannerBeforeElectionDayIsPre()
        {
            // Moving RealElectionDayStart to a far-future date makes the state Pre without any
            // jumpTo query. The stream line is still expected before election day.
            Site.WithSetting("RealElectionDayStart", "2099-01-01T00:00:00", () =>
            {
                Site.Eventually(() => Site.Get("/services/externalmodules/banner").Body.Contains(">Pre<"));
                Assert.Contains("Stream: //stream-capture.example/dr1.jpg", Site.Get("/services/externalmodules/banner").Text);
            });
        }

        [Fact]
        public void BannerWithoutItsConfigurationShowsTheDefaultStream()
        {
            Site.WithSetting("BannerConfigUrl", "http://127.0.0.1:8081/cms/", () =>
            {
                // Pointing BannerConfigUrl at another URL turns Video into null in the JSON. The
                // election-day banner still shows the same stream capture, so the stream line does
                // not depend on that configuration.
                Site.Eventually(() => Site.Get("/services/externalmodules/topbannerjson").Body.Contains("\"Video\":null"));
                Assert.Contains("Stream: //stream-capture.example/dr1.jpg", Site.Get("/services/externalmodules/banner?jumpTo=electionday").Text);
            });
        }

        [Fact]
        public void TopBandShowsThePartyLeadersAndTheScribbleWhenVideoIsOff()
        {
            // The band is HTML, but the third check finds a raw JSON pair with the s field inside
            // it, so candidate data is embedded as JSON as well as listed by name and letter.
            var band = Site.Get("/services/externalmodules/topbandcandidates").Text;

            Assert.Contains("<h2 class=\"scribble\">Valget live</h2>", band);
            Assert.Contains("<li>Mette Hansen (A)</li>", band);
            Assert.Contains("\"s\":\"uffe-elbaek-nielsen\"", band);
        }
    }
}

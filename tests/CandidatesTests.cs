/*
 * Covers the candidate routes: profile pages, the image redirect, the link-info and sitemap JSON
 * with paging and date filtering, and the ballot page for each constituency. Most tests fetch a
 * URL with Site.Get and compare parsed JSON or page text. The ballot tests read party order
 * through PartyLetters, which pulls the letter from each party heading. One ballot test rewrites
 * src/App_Data/parties.json through Site.WithFile and runs its checks inside that callback.
 */
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;
using Xunit;

namespace EVVEVAN.FV2016.Tests
{
    /// <summary>
    /// Candidate page, image, ballot, link info and sitemap.
    /// </summary>
    public class CandidatesTests
    {
        [Fact]
        public void ImageRedirectsPartyLeadersToTheSiteHostAndOthersToTheStoredUrl()
        {
            // Party leaders are redirected to an image path on the broadcaster's host built from
            // the slug. Other candidates go to the URL stored for them, and an unknown id gives
            // 404.
            Assert.Equal("http://www.broadcaster.example/images/valg2016/partiledere/mette-hansen.jpg", Site.Get("/kandidater/mette-hansen/101/billede").Location);
            Assert.Equal("http://www.altinget.dk/images/kandidater/jakob-brandt.jpg", Site.Get("/kandidater/jakob-brandt/110/billede").Location);
            Assert.Equal(HttpStatusCode.NotFound, Site.Get("/kandidater/nobody/999/billede").Status);
        }

        [Fact]
        public void LinkInfoListsEveryCandidateOnceByNameWithRouteUrls()
        {
            var all = JArray.Parse(Site.Get("/candidatelinkinfo").Body);
            var names = all.Select(c => (string)c["Name"]).ToList();

            // Thirteen candidates in all. Comparing with names.OrderBy(n => n) checks a name sort
            // under the test machine's current culture, since OrderBy on strings uses the default
            // comparer.
            Assert.Equal(13, names.Count);
            Assert.Equal(names.OrderBy(n => n).ToList(), names);
            var mette = all.Single(c => (int)c["Id"] == 101);
            // ProfileUrl and ImageUrl are relative route paths built from slug and id.
            Assert.Equal("/kandidater/mette-hansen/101", (string)mette["ProfileUrl"]);
            Assert.Equal("/kandidater/mette-hansen/101/billede", (string)mette["ImageUrl"]);
            Assert.Equal("A", (string)mette["PartyLetter"]);
        }

        [Fact]
        public void LinkInfoPagesOnlyWhenPageAndSizeArePositive()
        {
            var second = JArray.Parse(Site.Get("/candidatelinkinfo?page=2&size=5").Body);
            // page=0 turns paging off and returns all thirteen. Items 6 to 10 of that list (Skip
            // 5, Take 5) must equal page 2 at size 5.
            var all = JArray.Parse(Site.Get("/candidatelinkinfo?page=0&size=5").Body);

            Assert.Equal(all.Skip(5).Take(5).Select(c => (int)c["Id"]), second.Select(c => (int)c["Id"]));
            Assert.Equal(13, all.Count);
        }

        [Fact]
        public void SitemapListsTheMainPagesThenTheCandidateProfiles()
        {
            var items = JArray.Parse(Site.Get("/sitemap?page=1&size=100").Body);

            // Nine main pages come first, then the thirteen profiles, so index 9 is the first
            // profile.
            Assert.Equal(9 + 13, items.Count);
            Assert.Equal("FV forside | Valg 2015 | EVVEVAN", (string)items[0]["Name"]);
            Assert.Equal("Mette Hansen | Socialdemokratiet | Valg 2015 | EVVEVAN", (string)items[9]["Name"]);
            Assert.EndsWith("/kandidater/mette-hansen/101", (string)items[9]["Url"]);
        }

        [Fact]
        public void SitemapPagesAcrossMainPagesAndProfiles()
        {
            var items = JArray.Parse(Site.Get("/sitemap?page=2&size=5").Body);

            // Page 2 at size 5 skips five items and takes items 6 to 10: the last four of the nine
            // main pages, then the first profile at index 4. Page 9 would start at item 41, past
            // the 22 items, so it is empty.
            Assert.Equal(new[] { "Meningsmålinger | Valg 2015 | EVVEVAN", "Vælgervandringer | Valg 2015 | EVVEVAN", "Resultattilmelding | Valg 2015 | EVVEVAN", "Plakatgenerator | Valg 2015 | EVVEVAN" },
                items.Take(4).Select(i => (string)i["Name"]));
            Assert.Equal("Mette Hansen | Socialdemokratiet | Valg 2015 | EVVEVAN", (string)items[4]["Name"]);
            Assert.Empty(JArray.Parse(Site.Get("/sitemap?page=9&size=5").Body));
        }

        [Fact]
        public void SitemapFiltersProfilesByLastModifiedFromTheStartDate()
        {
            var june = JArray.Parse(Site.Get("/sitemap?page=1&size=100&startdate=2015-06-01&endDate=2015-07-01").Body);
            var beforeCreation = JArray.Parse(Site.Get("/sitemap?page=1&size=100&startdate=2009-01-01&endDate=2009-12-31").Body);

            // A one-month window keeps six of the thirteen profiles, and a window before any
            // profile existed keeps none. The nine main pages appear in both, so the date filter
            // applies to profiles only.
            Assert.Equal(9 + 6, june.Count);
            Assert.Equal(9, beforeCreation.Count);
        }

        [Fact]
        public void CandidatePageShowsTheProfileAndTheAnswersOfACompleteQuestionnaire()
        {
            var page = Site.Get("/kandidater/mette-hansen/101").Text;

            Assert.Contains("<h1>Mette Hansen</h1>", page);
            Assert.Contains("A - Socialdemokratiet", page);
            Assert.Contains("Hjemmeside: <a href=\"http://www.mette-hansen.dk\">", page);
            Assert.Contains("<a href=\"https://www.youtube.com/embed/vid101\">", page);
            Assert.Contains("<strong>Lokalt</strong>: Bedre busser i København", page);
            Assert.Contains("<a href=\"http://www.facebook.com/mette-hansen\">", page);
            // A complete questionnaire shows the local issue, the links and each question with its
            // answer value and answer text.
            Assert.Contains("<strong>EU</strong>: Danmark skal afskaffe forbeholdene over for EU.<br>Svar (5): Helt enig & uddybet", page);
        }

        [Fact]
        public void CandidatePageLeavesOutTheQuestionsOfAnIncompleteQuestionnaire()
        {
            var page = Site.Get("/kandidater/anne-holm/109").Text;

            // Candidate 109's questionnaire is incomplete, so the profile renders but no question
            // text appears.
            Assert.Contains("<h1>Anne Holm</h1>", page);
            Assert.DoesNotContain("Topskatten skal afskaffes.", page);
        }

        [Fact]
        public void CandidatePageOfIdZeroIs404()
        {
            // An id of zero must give 404 rather than a page or a server error.
            Assert.Equal(HttpStatusCode.NotFound, Site.Get("/kandidater/nobody/0").Status);
        }

        [Fact]
        public void BallotListsTheConstituencysCandidatesByPartyLetterWithTheDigitLetterPartyLast()
        {
            var page = Site.Get("/se-din-stemmeseddel/odense-oest").Text;

            // Letters sort so that Å follows V, as in Danish order. The party whose letter is the
            // digit 1 is placed last, not first where an ordinal sort would put it.
            Assert.Equal(new[] { "C", "O", "V", "Å", "1" }, PartyLetters(page));
            // Candidate links on the ballot use the full section path, not the short /kandidater
            // route. An unknown constituency slug gives 404.
            Assert.Contains("<a href=\"/nyheder/politik/valg2016/kandidater/pia-kirkegaard/103\">Pia Kirkegaard</a>", page);
            Assert.Equal(HttpStatusCode.NotFound, Site.Get("/se-din-stemmeseddel/atlantis").Status);
        }

        [Fact]
        public void BallotWithoutADigitLetterPartyListsEveryPartyWithCandidates()
        {
            Site.WithFile("src/App_Data/parties.json", text => text.Replace("\"Letter\": \"1\"", "\"Letter\": \"Z\""), () =>
            {
                // Renaming the digit letter to Z puts Z before Å, so without a digit letter the
                // ballot keeps plain letter order.
                Assert.Equal(new[] { "C", "O", "V", "Z", "Å" }, PartyLetters(Site.Get("/se-din-stemmeseddel/odense-oest").Text));
            });
            Site.WithFile("src/App_Data/parties.json", text => "[]", () =>
            {
                // With an empty party array the page still answers 200 and simply has no party
                // headings.
                var ballot = Site.Get("/se-din-stemmeseddel/odense-oest");
                Assert.Equal(HttpStatusCode.OK, ballot.Status);
                Assert.Empty(PartyLetters(ballot.Text));
            });
        }

        private static string[] PartyLetters(string page)
        {
            // Captures the run of non-space characters after <h2 class="party"> up to the next
            // space. For example, <h2 class="party">C Party gives C. A heading with no space after
            // the letter is not matched.
            return Regex.Matches(page, "<h2 class=\"party\">(\\S+) ").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
        }
    }
}

using System.Linq;
using System.Net;
using Newtonsoft.Json.Linq;
using Xunit;

namespace EVVEVAN.FV2016.Tests
{
    /// <summary>
    /// J10-J14: candidate page, image, ballot, link info and sitemap.
    /// </summary>
    public class CandidatesTests
    {
        [Fact]
        public void ImageRedirectsPartyLeadersToTheSiteHostAndOthersToTheStoredUrl()
        {
            Assert.Equal("http://www.broadcaster.example/images/valg2016/partiledere/mette-hansen.jpg", Site.Get("/kandidater/mette-hansen/101/billede").Location);
            Assert.Equal("http://www.altinget.dk/images/kandidater/jakob-brandt.jpg", Site.Get("/kandidater/jakob-brandt/110/billede").Location);
            Assert.Equal(HttpStatusCode.NotFound, Site.Get("/kandidater/nobody/999/billede").Status);
        }

        [Fact]
        public void LinkInfoListsEveryCandidateOnceByNameWithRouteUrls()
        {
            var all = JArray.Parse(Site.Get("/candidatelinkinfo").Body);
            var names = all.Select(c => (string)c["Name"]).ToList();

            Assert.Equal(13, names.Count);
            Assert.Equal(names.OrderBy(n => n).ToList(), names);
            var mette = all.Single(c => (int)c["Id"] == 101);
            Assert.Equal("/kandidater/Mette Hansen/101", (string)mette["ProfileUrl"]);
            Assert.Equal("/kandidater/Mette Hansen/101/billede", (string)mette["ImageUrl"]);
            Assert.Equal("A", (string)mette["PartyLetter"]);
        }

        [Fact]
        public void LinkInfoPagesOnlyWhenPageAndSizeArePositive()
        {
            var second = JArray.Parse(Site.Get("/candidatelinkinfo?page=2&size=5").Body);
            var all = JArray.Parse(Site.Get("/candidatelinkinfo?page=0&size=5").Body);

            Assert.Equal(all.Skip(5).Take(5).Select(c => (int)c["Id"]), second.Select(c => (int)c["Id"]));
            Assert.Equal(13, all.Count);
        }

        [Fact]
        public void SitemapListsTheMainPagesThenTheCandidateProfiles()
        {
            var items = JArray.Parse(Site.Get("/sitemap?page=1&size=100").Body);

            Assert.Equal(9 + 13, items.Count);
            Assert.Equal("FV forside | Valg 2015 | EVVEVAN", (string)items[0]["Name"]);
            Assert.Equal("Mette Hansen | Socialdemokratiet | Valg 2015 | EVVEVAN", (string)items[9]["Name"]);
            Assert.EndsWith("/kandidater/Mette Hansen/101", (string)items[9]["Url"]);
        }

        [Fact]
        public void SitemapPagesAcrossMainPagesAndProfiles()
        {
            var items = JArray.Parse(Site.Get("/sitemap?page=2&size=5").Body);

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

            Assert.Equal(9 + 6, june.Count);
            Assert.Equal(9, beforeCreation.Count);
        }
    }
}

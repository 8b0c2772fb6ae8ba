/*
 * Checks the constituency lookups. These are the constituencyinfo JSON by numeric id, the
 * house-number lookup from postcode, street and number to a street with its constituency, and the
 * pages that list greater constituencies. Each test fetches through Site.Get and checks parsed
 * JSON fields, status codes or page text.
 */
using System.Net;
using Newtonsoft.Json.Linq;
using Xunit;

namespace EVVEVAN.FV2016.Tests
{
    /// <summary>
    /// Constituency pages, constituency JSON, house numbers and result notification.
    /// </summary>
    public class ConstituenciesTests
    {
        [Fact]
        public void ConstituencyInfoGivesIdNameAndSlug()
        {
            // Constituency 3 has a display name with Ø and a slug spelled in ASCII with oe, the
            // same form used in ballot URLs.
            var constituency = JObject.Parse(Site.Get("/services/constituency/constituencyinfo?constituencyId=3").Body);

            Assert.Equal(3, (int)constituency["Id"]);
            Assert.Equal("Odense Øst", (string)constituency["Name"]);
            Assert.Equal("odense-oest", (string)constituency["Slug"]);
        }

        [Fact]
        public void ConstituencyInfoThrowsForIdsBelowOne()
        {
            // An id below one is expected to give 500, not 404.
            Assert.Equal(HttpStatusCode.InternalServerError, Site.Get("/services/constituency/constituencyinfo?constituencyId=0").Status);
        }

        [Fact]
        public void HouseNumbersGivesTheStreetWithItsConstituency()
        {
            // The street is requested in lower case and comes back with its stored capitalisation,
            // together with constituency 4 and its slug.
            var street = JObject.Parse(Site.Get("/housenumbers/5700/brogade/12").Body);

            Assert.Equal("Brogade", (string)street["Name"]);
            Assert.Equal(4, (int)street["Constituency"]["Id"]);
            Assert.Equal("svendborg", (string)street["Constituency"]["Slug"]);
        }

        [Fact]
        public void HouseNumbersAnswers404ForAnAddressNotInTheData()
        {
            // The same street name under postcode 5000 gives 404, so the lookup depends on the
            // postcode as well as the street.
            Assert.Equal(HttpStatusCode.NotFound, Site.Get("/housenumbers/5000/Brogade/12").Status);
        }

        [Fact]
        public void BallotSearchMobileAndNotificationPagesListTheGreaterConstituencies()
        {
            // All three pages must list greater constituencies and constituencies alike. Only the
            // ballot page is also checked for a link by slug, read from Body rather than Text.
            foreach (var url in new[] { "/se-din-stemmeseddel", "/find-din-valgkreds", "/resultattilmelding" })
            {
                var page = Site.Get(url).Text;
                Assert.Contains("Københavns Storkreds", page);
                Assert.Contains("Odense Øst", page);
                Assert.Contains("Svendborg", page);
            }
            Assert.Contains("<a href=\"/se-din-stemmeseddel/noerrebro\">", Site.Get("/se-din-stemmeseddel").Body);
        }
    }
}

/*
 * Checks pages whose content comes from the content system: the front page, live pages, articles
 * with candidate tagging, video and slideshow articles, the government pages, embed pages, result
 * pages and the poster page. Each test fetches a route with Site.Get and looks for fixed fragments
 * in the text or for a status code. Tests that depend on the election clock move ElectionDayStart
 * or ResultTestEnd with Site.WithSetting and wait through Site.Eventually before asserting.
 */
using System.Net;
using Xunit;

namespace EVVEVAN.FV2016.Tests
{
    /// <summary>
    /// Pages with an article from the content system.
    /// </summary>
    public class ContentPagesTests
    {
        /// <summary>
        /// Query prefix for the component routes. The article slug is appended to it, so every
        /// article here sits under the valg2016 politics path.
        /// </summary>
        private const string Comp = "?path=/nyheder/politik/valg2016/";

        [Fact]
        public void FrontPageShowsItsArticleWithCanonicalLinkAndUrn()
        {
            var page = Site.Get("/index").Text;

            Assert.Contains("<h1>Valg 2016: Følg valget her</h1>", page);
            // Besides the headline, the page carries a canonical link to the site root and an urn
            // meta tag.
            Assert.Contains("<link rel=\"canonical\" href=\"http://www.broadcaster.example/\">", page);
            Assert.Contains("<meta name=\"urn\" content=\"urn:dr:valg2015:forside\">", page);
            Assert.Contains("Valgplakaterne er hængt op", page);
        }

        [Fact]
        public void LivePageShowsTheLivePageOfItsPostingInTheElectionDayViewOnceElectionDayHasStarted()
        {
            // Under the default settings election day has started, so /live-valg renders with the
            // election-day body class and the content of its live page.
            var page = Site.Get("/live-valg").Text;

            Assert.Contains("<body class=\"live-valg\">", page);
            Assert.Contains("<h1>Valget live</h1>", page);
            Assert.Contains("Valgstederne er lukket.", page);
        }

        [Fact]
        public void LivePageBeforeElectionDayUsesItsOwnViewUnlessTested()
        {
            Site.WithSetting("ElectionDayStart", "2099-01-01T00:00:00", () =>
            {
                // With election day moved to a far-future date, /live loses the live-valg class
                // and shows its own view. Adding test=true brings back the election-day view.
                Site.Eventually(() => !Site.Get("/live").Body.Contains("live-valg"));
                Assert.Contains("Valget minut for minut", Site.Get("/live").Text);
                Assert.Contains("<body class=\"live-valg\">", Site.Get("/live?test=true").Body);
            });
        }

        [Fact]
        public void ArticleLinksTheCandidatesItNamesAndListsThoseItLinksByUrl()
        {
            var page = Site.Get("/comp/Article/Index" + Comp + "kandidater-i-debat").Text;

            // Named candidates become links to their profiles, with slug and id in the path.
            Assert.Contains("<p><a href=\"/nyheder/politik/valg2016/kandidater/mette-hansen/101\">Mette Hansen</a> og <a href=\"/nyheder/politik/valg2016/kandidater/lars-kjaer/102\">Lars Kjær</a> mødtes", page);
            // Carriage returns are stripped before matching, so the expected newline and
            // four-space indent hold under either line ending. The list holds the candidates the
            // article links by URL.
            Assert.Contains("<ul class=\"candidates\">\n    <li><a href=\"/nyheder/politik/valg2016/kandidater/signe-munk/113\">Signe Munk</a>", page.Replace("\r", ""));
        }

        [Fact]
        public void ArticleTagsEachCandidateOnceAndLeavesNamesAlreadyLinked()
        {
            var page = Site.Get("/comp/Article/Index" + Comp + "kandidater-i-debat").Text;

            // A later plain mention of a candidate linked earlier stays plain. In the third
            // fragment, the plain mention comes before an existing link to candidate 109, and that
            // link is kept as written.
            Assert.Contains("<p>Ifølge Mette Hansen skal", page);
            Assert.Contains("mens <a href=\"/nyheder/politik/valg2016/kandidater/pia-kirkegaard/103\">Pia Kirkegaard</a> vil have", page);
            Assert.Contains("<p>Anne Holm var ikke inviteret, men <a href=\"/nyheder/politik/valg2016/kandidater/anne-holm/109\">Anne Holm</a> kom", page);
        }

        [Fact]
        public void ArticleOutsideTheSiteSectionsOrMissingInTheContentSystemIs404()
        {
            // A path outside the valg2016 section gives 404 even for a slug that exists there, as
            // does a slug the content system lacks.
            Assert.Equal(HttpStatusCode.NotFound, Site.Get("/comp/Article/Index?path=/nyheder/sport/kandidater-i-debat").Status);
            Assert.Equal(HttpStatusCode.NotFound, Site.Get("/comp/Article/Index" + Comp + "findes-ikke").Status);
        }

        [Fact]
        public void VideoArticleShowsItsArticle()
        {
            var page = Site.Get("/comp/Article/Video" + Comp + "video-valgdebat").Text;

            Assert.Contains("<h1>Se valgdebatten igen</h1>", page);
            Assert.Contains("Hele debatten fra i aftes.", page);
        }

        [Fact]
        public void SlideShowShowsTheArticlesSlides()
        {
            var page = Site.Get("/comp/SlideShow/Index" + Comp + "billedserie-valgkamp").Text;

            // Each slide shows its caption and image URL, and the page links to the list of latest
            // slideshows.
            Assert.Contains("Partilederne på scenen (billede: http://127.0.0.1:8081/images/scene.jpg)", page);
            Assert.Contains("Vælgere i kø", page);
            Assert.Contains("<a href=\"/Nyheder/Billedserier\">Seneste billedserier</a>", page);
        }

        [Fact]
        public void MinRegeringShowsItsArticleAndTheIdAndTheMobilePageTheDefaultWrapper()
        {
            // The id query value is echoed on the page. The mobile route uses another wrapper with
            // its own title and still echoes its id.
            var page = Site.Get("/min-regering?id=7").Text;
            var mobile = Site.Get("/min-regering-mobil?id=8");

            Assert.Contains("<h1>Min regering</h1>", page);
            Assert.Contains("Regering: 7", page);
            Assert.Equal(HttpStatusCode.OK, mobile.Status);
            Assert.Contains("<title>Min Regering - Valg 2016</title>", mobile.Text);
            Assert.Contains("Regering: 8", mobile.Text);
        }

        [Fact]
        public void MobileMinRegeringShowsTheTopBarAndFooterOfTheBroadcaster()
        {
            var mobile = Site.Get("/min-regering-mobil?id=8").Text;

            // The mobile page places the broadcaster's top navigation inside the topbar div and
            // its footer inside the footer div.
            Assert.Contains("<div class=\"topbar\"><nav class=\"broadcaster-top\">", mobile);
            Assert.Contains("<div class=\"footer\"><p class=\"broadcaster-footer\">", mobile);
        }

        [Fact]
        public void EmbeddedPagesShowTheHtmlOfTheirEmbedUrls()
        {
            // Each page shows the HTML of its embed URL inside the embed div.
            Assert.Contains("<div class=\"embed\">Meningsmåling: A 26 %", Site.Get("/meningsmaalinger").Text);
            Assert.Contains("<div class=\"embed\">Vælgervandring: 40.000 fra V til O</div>", Site.Get("/vaelgervandringer").Text);
        }

        [Fact]
        public void ResultPagesShowTheGreaterConstituenciesOnceElectionDayHasStarted()
        {
            var result = Site.Get("/resultat").Text;

            // The Side: line names the result subpage shown. Once election day has started, the
            // main result page lists greater constituencies and constituencies.
            Assert.Contains("Side: resultat", result);
            Assert.Contains("Fyns Storkreds", result);
            Assert.Contains("Odense Øst", result);
            Assert.Contains("Side: valgte", Site.Get("/resultat/valgte").Text);
            Assert.Contains("Side: historik", Site.Get("/resultat/historik").Text);
        }

        [Fact]
        public void ResultPagesAre404BeforeElectionDay()
        {
            Site.WithSetting("ElectionDayStart", "2099-01-01T00:00:00", () =>
            {
                // Moving election day into the future turns all three result routes into 404.
                Site.Eventually(() => Site.Get("/resultat").Status == HttpStatusCode.NotFound);
                Assert.Equal(HttpStatusCode.NotFound, Site.Get("/resultat/valgte").Status);
                Assert.Equal(HttpStatusCode.NotFound, Site.Get("/resultat/historik").Status);
            });
        }

        [Fact]
        public void ResultTestPagesAreShownOnlyInsideTheTestWindow()
        {
            // Under the default settings the test window is closed, so /resultat-test gives 404.
            // Moving ResultTestEnd into the future opens it and its subpages.
            Assert.Equal(HttpStatusCode.NotFound, Site.Get("/resultat-test").Status);
            Site.WithSetting("ResultTestEnd", "2099-01-01T00:00:00", () =>
            {
                Site.Eventually(() => Site.Get("/resultat-test").Status == HttpStatusCode.OK);
                Assert.Contains("Side: valgte", Site.Get("/resultat-test/valgte").Text);
            });
        }

        [Fact]
        public void PosterShowsThePosterInfoOfTheId()
        {
            // The poster id from the query selects the slogan and party letter shown.
            var page = Site.Get("/plakat?id=plakat-42").Text;

            Assert.Contains("Slogan: Fællesskab før alt", page);
            Assert.Contains("Parti: Ø", page);
        }

        [Fact]
        public void PosterOfAnUnknownIdShowsTheNotFoundMessage()
        {
            // Only the text is checked: an unknown id yields a message naming the id and the
            // poster-info URL that was requested.
            Assert.Contains("Could not find posterinfo for id unknown. Please make sure the id is valid. url=http://127.0.0.1:8081/poster/posterinfo/unknown", Site.Get("/plakat?id=unknown").Text);
        }
    }
}
